/*
 * Shows a live preview of a block following the cursor and returns the point the user picks.
 * DragMe records the block id, then Editor.Drag repeatedly calls Sampler to read the cursor point
 * and WorldDraw to draw the block there. Both methods share _point, which holds the latest
 * accepted position. DragMe must set _blockID before Drag runs, because WorldDraw draws whatever
 * id is stored.
 */
using Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

namespace ObtaTor
{
    public class MyBlockJig : DrawJig
    {
        /// <summary>
        /// Block definition drawn by WorldDraw; it stays Null until DragMe assigns it.
        /// </summary>
        ObjectId _blockID;


        /// <summary>
        /// Starts at the origin, so a first sample of (0,0,0) returns NoChange.
        /// </summary>
        public Point3d _point;

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PromptResult DragMe(ObjectId i_blockId, out Point3d o_pnt)
        {
            Editor ed = null;
            PromptResult pr = null;

            _blockID = i_blockId;

            ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;

            // Drag blocks until the user picks a point or cancels, and the prompt status is
            // returned unchanged.
            pr = ed.Drag(this);

            // The point is output even when pr is not OK, so callers must check the status first.
            o_pnt = _point;

            return pr;
        }


        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jppo = null;
            PromptPointResult prp = null;
            Point3d tmpPoint;

            jppo = new JigPromptPointOptions();
            jppo.UserInputControls = (UserInputControls.Accept3dCoordinates |
                        UserInputControls.NullResponseAccepted);
            jppo.Message = "\nSelect base point: ";

            prp = prompts.AcquirePoint(jppo);

            // Any status other than OK, including a null response, ends the drag as Cancel, and
            // the caller of DragMe keeps the last accepted point.
            if (prp.Status != PromptStatus.OK)
            {
                return SamplerStatus.Cancel;
            }

            tmpPoint = prp.Value;

            // An unchanged point returns NoChange, so the preview is not redrawn for repeated
            // samples.
            if (tmpPoint == _point)
            {
                return SamplerStatus.NoChange;
            }

            _point = tmpPoint;

            return SamplerStatus.OK;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool WorldDraw(WorldDraw draw)
        {
            // A temporary reference is built, drawn and disposed on each redraw, and it is never
            // added to the database.
            using (BlockReference br = new BlockReference(_point, _blockID))
            {
                draw.Geometry.Draw(br);

                return true;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MyBlockJig()
        {
            _blockID = ObjectId.Null;
        }

    }
}
