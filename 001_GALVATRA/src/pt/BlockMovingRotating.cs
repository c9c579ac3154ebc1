/*
 * Places a block reference in two dragged steps: first its insertion point, then its rotation
 * about that point. mCurJigFactorNumber selects the step, so Sampler reads a point or an angle for
 * it and Update writes that value to the block. Jig calls Editor.Drag once per step and advances
 * the number after each accepted drag. Cancelling, an error or a keyword ends the loop early, and
 * Jig reports success only when the last drag returned OK.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using ResourceStrings;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace pt
{
    public partial class BlockMovingRotating : EntityJig
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool Update()
        {
            // Step numbers other than 1 or 2 leave the block unchanged and report false.
            switch (this.mCurJigFactorNumber)
            {
                case 1:
                    (this.Entity as BlockReference).Position = this.ptPosition;
                    return true;
                case 2:
                    (this.Entity as BlockReference).Rotation = this.mAngle;
                    return true;
                default:
                    return false;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            switch (this.mCurJigFactorNumber)
            {
                case 1:
                    {
                        // Step 1 compares the point with the stored position, so an unmoved cursor
                        // returns NoChange and skips the redraw; Cancel is passed up so that Drag
                        // ends with Cancel.
                        JigPromptPointOptions pointOptions = new JigPromptPointOptions(StringTable.GetString(754));
                        PromptPointResult pointResult = prompts.AcquirePoint(pointOptions);
                        if (pointResult.Status == PromptStatus.Cancel)
                        {
                            return SamplerStatus.Cancel;
                        }
                        Point3d point3d = pointResult.Value;
                        if (point3d.Equals(this.ptPosition))
                        {
                            return SamplerStatus.NoChange;
                        }
                        this.ptPosition = pointResult.Value;
                        return SamplerStatus.OK;
                    }
                case 2:
                    {
                        JigPromptAngleOptions angleOptions = new JigPromptAngleOptions(StringTable.GetString(790));
                        // Basing the angle on the insertion point set in step 1 measures the
                        // rotation from where the block now sits; the value is in radians, as
                        // BlockReference.Rotation expects.
                        angleOptions.BasePoint = (this.Entity as BlockReference).Position;
                        angleOptions.UseBasePoint = true;
                        PromptDoubleResult angleResult = prompts.AcquireAngle(angleOptions);
                        if (angleResult.Status == PromptStatus.Cancel)
                        {
                            return SamplerStatus.Cancel;
                        }
                        double angle = angleResult.Value;
                        // Exact double equality, so any tiny change in the angle counts as new
                        // input.
                        if (angle.Equals(this.mAngle))
                        {
                            return SamplerStatus.NoChange;
                        }
                        this.mAngle = angleResult.Value;
                        return SamplerStatus.OK;
                    }
                default:
                    // Outside steps 1 and 2, the sample is accepted without prompting.
                    return SamplerStatus.OK;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Jig(BlockReference ent)
        {
            try
            {
                Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
                Editor editor = mdiActiveDocument.Editor;
                BlockMovingRotating blockMovingRotating = new BlockMovingRotating(ent);
                PromptResult promptResult;
                int factorNumber;
                do
                {
                    promptResult = editor.Drag(blockMovingRotating);
                    // These statuses stop the loop before the step number is advanced, so the
                    // result returned below is not OK.
                    if (promptResult.Status == PromptStatus.Cancel
                        || promptResult.Status == PromptStatus.Error
                        || promptResult.Status == PromptStatus.Keyword)
                    {
                        break;
                    }
                    // Post-increment: the loop tests the step number that has just run, then moves
                    // on while that number is below 2.
                    factorNumber = blockMovingRotating.mCurJigFactorNumber++;
                }
                while (factorNumber < 2);
                // Example: with the number at 1, the first OK drag yields 1 and the loop repeats;
                // the second yields 2 and the loop stops, so true means both steps were accepted.
                return promptResult.Status == PromptStatus.OK;
            }
            catch
            {
            }
            // Any exception ends as false, such as the one raised when there is no active
            // document.
            return false;
        }
    }
}
