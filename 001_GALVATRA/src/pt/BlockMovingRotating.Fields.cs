using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace pt
{
    public partial class BlockMovingRotating
    {
        private Point3d ptPosition;
        private double mAngle;

        /// <summary>
        /// The step the next drag runs: 1 moves the block, 2 turns it.
        /// </summary>
        private int mCurJigFactorNumber = 1;

        public BlockMovingRotating(BlockReference reference) : base(reference)
        {
            this.ptPosition = reference.Position;
            this.mAngle = reference.Rotation;
        }
    }
}
