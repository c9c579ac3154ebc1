using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A fresh active drawing, with boxes to work on and the editor's answers fed through
    /// standard input, in a folder of its own that is the working directory.
    /// </summary>
    public class Drawing
    {
        public Drawing()
        {
            Document = Application.DocumentManager.Add("");
            Application.DocumentManager.MdiActiveDocument = Document;
            Folder = Path.Combine(Path.GetTempPath(), "plugin-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Directory.SetCurrentDirectory(Folder);
            Console.SetIn(new StringReader(""));
            Console.SetOut(Output);
        }

        /// <summary>
        /// What the editor and the alerts wrote.
        /// </summary>
        public StringWriter Output { get; } = new StringWriter();

        private object remembered;

        public void Remember(object value) => remembered = value;

        public T Recalled<T>() => (T)remembered;

        public Document Document { get; }
        public string Folder { get; }
        public Database Database => Document.Database;

        public void Answer(string lines) => Console.SetIn(new StringReader(lines));

        public ObjectId Box(double x, double y, double z, double size)
        {
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)transaction.GetObject(Database.CurrentSpaceId, OpenMode.ForWrite);
                Solid3d box = new Solid3d();
                box.CreateBox(size, size, size);
                box.TransformBy(Matrix3d.Displacement(new Vector3d(x, y, z)));
                ObjectId id = space.AppendEntity(box);
                transaction.AddNewlyCreatedDBObject(box, true);
                transaction.Commit();
                return id;
            }
        }

        /// <summary>
        /// A reference at the origin to a block holding one 10 x 10 x 10 box, in model space.
        /// </summary>
        public BlockReference Reference()
        {
            using (Transaction transaction = Database.TransactionManager.StartTransaction())
            {
                BlockTable blocks = (BlockTable)transaction.GetObject(Database.BlockTableId, OpenMode.ForWrite);
                BlockTableRecord block = new BlockTableRecord { Name = "B" + Guid.NewGuid().ToString("N") };
                ObjectId blockId = blocks.Add(block);
                Solid3d box = new Solid3d();
                box.CreateBox(10, 10, 10);
                block.AppendEntity(box);
                BlockReference reference = new BlockReference(Point3d.Origin, blockId);
                ((BlockTableRecord)transaction.GetObject(Database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(reference);
                transaction.Commit();
                return reference;
            }
        }

        public Extents3d Extents(ObjectId id) => ((Entity)id.GetObject(OpenMode.ForRead)).GeometricExtents;

        public Entity[] ModelSpace() =>
            ((BlockTableRecord)Database.CurrentSpaceId.GetObject(OpenMode.ForRead)).Cast<ObjectId>().Select(id => (Entity)id.GetObject(OpenMode.ForRead)).ToArray();
    }

    [CollectionDefinition("Host", DisableParallelization = true)]
    public class HostCollection { }
}
