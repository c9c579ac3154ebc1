using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace ObtaTor
{
	public partial class BlockMovingRotating : EntityJig
	{
		private Point3d currentPoint;
		private double currentRotateAngle;

		/// <summary>
		/// The step the next drag runs: 1 moves the block, 2 turns it.
		/// </summary>
		private int mCurJigFactorNumber = 1;

		public BlockMovingRotating(BlockReference ent) : base(ent)
			{
			currentPoint = ent.Position;
			currentRotateAngle = ent.Rotation;
		}
	}
}
