/*
 * Two AutoCAD commands, CETHROY and CETHROZ, move selected entities along a single world axis so
 * that they line up with a picked reference entity. Each command first asks for one reference
 * entity under a document lock. It then takes a second lock and a new transaction, asks for a
 * selection set, and shifts each selected entity by the difference between the reference's and its
 * own GetMiddlePoint result on that axis. All the moves are committed together.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Only the Y coordinate changes. For example, a reference midpoint at Y=120 and a selected
        /// midpoint at Y=45 give dy=75, so the entity moves up 75 units while X and Z stay where
        /// they are.
        /// </summary>
        [CommandMethod("CETHROY")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThroY()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            Editor EDblank = Application.DocumentManager.MdiActiveDocument.Editor;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Entity entity1 = null;
            // The first lock covers only the reference pick and is released before the second
            // prompt.
            using (DocumentLock doclock = doc.LockDocument())
            {
                PromptEntityOptions pickop = new PromptEntityOptions("\n选择对齐面");
                PromptEntityResult pickres = EDblank.GetEntity(pickop);
                if (pickres.Status == PromptStatus.OK)
                {
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {

                        // The entity is kept after this transaction commits and is opened again in
                        // the second one for its midpoint. If the pick is cancelled it stays null,
                        // and the command ends.
                        entity1 = trans.GetObject(pickres.ObjectId, OpenMode.ForRead) as Entity;
                        trans.Commit();
                    }
                }
            }
            // This is reached when the pick is cancelled or when the picked object is not an
            // Entity, since the 'as' cast then gives null.
            if (entity1 == null)
            {
                return;
            }
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (DocumentLock doclock1 = doc.LockDocument())
            {
                Entity entity2 = null;
                ed.WriteMessage("\n选择移动模块: ");
                // If the selection is cancelled, the status is not OK, so no transaction starts
                // and nothing moves.
                PromptSelectionResult psr = ed.GetSelection();
                if (psr.Status == PromptStatus.OK)
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        SelectionSet sSet = psr.Value;
                        ObjectId[] ids = sSet.GetObjectIds();
                        for (int i = 0; i < ids.Length; i++)
                        {
                            ObjectId mId = ids[i];
                            // The entity is opened ForWrite so that TransformBy can change it in
                            // this transaction.
                            entity2 = (Entity)tr.GetObject(mId, OpenMode.ForWrite);
                            // The reference is opened again in this transaction on every pass. If
                            // the reference is itself in the selection, p1 and p2 are the same
                            // point, so it moves by zero.
                            Point3d p1 = GetMiddlePoint((Entity)tr.GetObject(entity1.ObjectId, OpenMode.ForRead));
                            Point3d p2 = GetMiddlePoint(entity2);
                            // The value is the reference minus the selected entity, so the move
                            // carries the entity onto the reference; a negative dy moves it down.
                            double dy = p1.Y - p2.Y;
                            Vector3d v = new Vector3d(0d, dy, 0d);
                            Matrix3d m3 = Matrix3d.Displacement(v);
                            entity2.TransformBy(m3);

                        }
                        // Without this commit, disposing the transaction would abort every move
                        // made in the loop.
                        tr.Commit();
                    }
                }
            }


        }

        /// <summary>
        /// This follows the same flow as CETHROY but changes only the Z coordinate.
        /// </summary>
        [CommandMethod("CETHROZ")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThroZ()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            Editor EDblank = Application.DocumentManager.MdiActiveDocument.Editor;
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Entity entity1 = null;
            using (DocumentLock doclock = doc.LockDocument())
            {
                PromptEntityOptions pickop = new PromptEntityOptions("\n选择对齐面");
                PromptEntityResult pickres = EDblank.GetEntity(pickop);
                if (pickres.Status == PromptStatus.OK)
                {
                    using (Transaction trans = db.TransactionManager.StartTransaction())
                    {

                        // If the picked object is not an Entity, this stays null, and the check
                        // below ends the command.
                        entity1 = trans.GetObject(pickres.ObjectId, OpenMode.ForRead) as Entity;
                        trans.Commit();
                    }
                }
            }
            if (entity1 == null)
            {
                return;
            }
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            using (DocumentLock doclock1 = doc.LockDocument())
            {
                Entity entity2 = null;
                ed.WriteMessage("\n选择移动模块: ");
                PromptSelectionResult psr = ed.GetSelection();
                if (psr.Status == PromptStatus.OK)
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        SelectionSet sSet = psr.Value;
                        ObjectId[] ids = sSet.GetObjectIds();
                        for (int i = 0; i < ids.Length; i++)
                        {
                            ObjectId mId = ids[i];
                            entity2 = (Entity)tr.GetObject(mId, OpenMode.ForWrite);
                            Point3d p1 = GetMiddlePoint((Entity)tr.GetObject(entity1.ObjectId, OpenMode.ForRead));
                            Point3d p2 = GetMiddlePoint(entity2);
                            // For example, a reference midpoint at Z=0 and a selected midpoint at
                            // Z=30 give dz=-30, which lowers the entity onto the reference's
                            // level.
                            double dz = p1.Z - p2.Z;
                            Vector3d v = new Vector3d(0d, 0d, dz);
                            Matrix3d m3 = Matrix3d.Displacement(v);
                            entity2.TransformBy(m3);

                        }
                        // One commit applies the Z shifts of the whole selection at once.
                        tr.Commit();
                    }
                }
            }


        }

    }
}
