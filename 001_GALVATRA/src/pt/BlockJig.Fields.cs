using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace pt
{
    public partial class BlockJig
    {
        /// <summary>
        /// The point last sampled, and the point last given to the reference.
        /// </summary>
        private Point3d mCurrentPoint;
        private Point3d mUpdatePoint;

        public BlockJig(BlockReference reference) : base(reference)
        {
            this.mCurrentPoint = reference.Position;
        }
    }
}
