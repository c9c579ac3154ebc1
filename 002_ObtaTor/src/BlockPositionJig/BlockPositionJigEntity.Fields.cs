using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace BlockPositionJig
{
	internal partial class BlockPositionJigEntity : EntityJig
	{
		private Point3d currentPoint;
		private Point3d blockPosition;

		public BlockPositionJigEntity(BlockReference reference) : base(reference)
			{
			currentPoint = reference.Position;
			blockPosition = reference.Position;
		}
	}
}
