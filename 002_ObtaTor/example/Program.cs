// An example of ObtaTor as a library: it places and turns a block with
// ObtaTor.BlockMovingRotating.Jig from typed answers, then reports with coordTran whether two
// typed segments cross.
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using coordinatesUtil;

namespace ObtaTorExample
{
    internal static class Program
    {
        private static void Main()
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Database database = document.Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                BlockTable blocks = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForWrite);
                BlockTableRecord block = new BlockTableRecord { Name = "Example" };
                ObjectId blockId = blocks.Add(block);
                transaction.AddNewlyCreatedDBObject(block, true);
                Solid3d box = new Solid3d();
                box.CreateBox(100, 50, 20);
                block.AppendEntity(box);
                transaction.AddNewlyCreatedDBObject(box, true);

                BlockTableRecord space = (BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite);
                BlockReference reference = new BlockReference(Point3d.Origin, blockId);
                space.AppendEntity(reference);
                transaction.AddNewlyCreatedDBObject(reference, true);
                if (!ObtaTor.BlockMovingRotating.Jig(reference))
                {
                    Console.WriteLine("\nPlacing cancelled.");
                    return;
                }
                transaction.Commit();
                Console.WriteLine("\nBlock at {0}, turned {1:0.###} degrees, extents {2}", reference.Position, reference.Rotation * 180 / Math.PI, reference.GeometricExtents);
            }

            string[] names = { "First segment, start", "First segment, end", "Second segment, start", "Second segment, end" };
            Point3d[] ends = new Point3d[4];
            for (int i = 0; i < 4; i++)
            {
                PromptPointResult answer = document.Editor.GetPoint("\n" + names[i] + ": ");
                if (answer.Status != PromptStatus.OK)
                {
                    return;
                }
                ends[i] = answer.Value;
            }
            bool cross = coordTran.CheckTwoLineCrose(ends[0], ends[1], ends[2], ends[3]);
            Console.WriteLine(cross ? "\nThe segments cross." : "\nThe segments do not cross.");
        }
    }
}
