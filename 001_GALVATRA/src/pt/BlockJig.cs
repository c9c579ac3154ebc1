/*
 * Drags a block reference so it follows the cursor: Sampler reads a point and stores it, Update
 * moves the block's insertion point to it, and GetEntity hands back the jigged entity once the
 * drag is done.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using ResourceStrings;

namespace pt
{
    public partial class BlockJig : EntityJig
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            // Zero and negative responses are refused, and the drawing limits are not checked, so
            // the point may lie outside them.
            JigPromptPointOptions jigOptions = new JigPromptPointOptions();
            jigOptions.UserInputControls = (UserInputControls.NoZeroResponseAccepted |
                UserInputControls.NoNegativeResponseAccepted | UserInputControls.NoDwgLimitsChecking);
            jigOptions.Message = StringTable.GetString(732);
            PromptPointResult pointResult = prompts.AcquirePoint(jigOptions);
            Point3d point3d = pointResult.Value;
            // Exact comparison with the last sample; returning NoChange skips Update and the
            // redraw while the cursor stays still.
            if (point3d == this.mCurrentPoint)
            {
                return SamplerStatus.NoChange;
            }
            this.mCurrentPoint = pointResult.Value;
            return SamplerStatus.OK;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool Update()
        {
            // Records the point that was last applied to the block.
            this.mUpdatePoint = this.mCurrentPoint;
            try
            {
                ((BlockReference)this.Entity).Position = this.mUpdatePoint;
            }
            catch (Exception)
            {
                // A failed cast or position change is reported as false instead of escaping the
                // jig.
                return false;
            }
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Entity GetEntity()
        {
            return this.Entity;
        }
    }
}
