/*
 * Lets the user drag a live preview of a block and returns the prompt result together with the
 * chosen point. DragMe stores the block id and starts Editor.Drag. While dragging, AutoCAD
 * repeatedly calls Sampler, which reads the cursor point into _point, and WorldDraw, which draws a
 * temporary block reference at that point.
 */
#region using
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
#endregion

namespace pt
{
    public class MyBlockJig : DrawJig
    {
        public Point3d _point;
        ObjectId BlockId;
        public MyBlockJig()
        {

            BlockId = ObjectId.Null;

        }

        public PromptResult DragMe(ObjectId i_blockId, out Point3d o_pnt)
        {
            // BlockId must be set before Drag starts, because WorldDraw reads it on every redraw.
            BlockId = i_blockId;
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            PromptResult pr = ed.Drag(this);

            o_pnt = _point;
            return pr;
        }

        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            var opts = new JigPromptPointOptions();
            opts.UserInputControls = UserInputControls.Accept3dCoordinates | UserInputControls.NullResponseAccepted;

            opts.Message = ((char)13) + "\nSpecify Internal Location: ";

            PromptPointResult res = prompts.AcquirePoint(opts);

            // A prompt that did not succeed cancels, and DragMe hands back the last accepted point.
            if (res.Status != PromptStatus.OK)
                return SamplerStatus.Cancel;

            Point3d pnt = res.Value;
            // An unchanged point returns NoChange so the preview is not redrawn.
            if (pnt == _point)
                return SamplerStatus.NoChange;

            _point = pnt;

            return SamplerStatus.OK;
        }

        protected override bool WorldDraw(WorldDraw draw)
        {
            // A fresh reference is built for each redraw, is never added to the database, and is
            // disposed right after drawing.
            BlockReference reference = new BlockReference(_point, BlockId);

            draw.Geometry.Draw(reference);
            reference.Dispose();

            return true;

        }

    }
}
