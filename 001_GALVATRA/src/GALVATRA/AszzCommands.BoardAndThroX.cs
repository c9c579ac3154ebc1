/*
 * Two AutoCAD commands that move selected entities along a single axis. CEBOARD raises or lowers
 * each selected entity so that the lowest Z of its geometric extents lands on a target elevation.
 * That elevation is either a distance the user enters or, after the S keyword, the Z of a picked
 * point. CETHROX first takes a reference entity, then shifts each selected entity along X so that
 * its GetMiddlePoint X matches the reference's. Both commands lock the document while prompting,
 * and move every entity inside one transaction that is committed after the loop.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace GALVATRA
{
    public partial class AszzCommands
    {



        //一键到支座平面 CEBOARD////////////////////////////////////
        [CommandMethod("CEBOARD")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OneKeyToBoard()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Database _db = doc.Database;
            Editor ed = doc.Editor;
            using (DocumentLock docLock = doc.LockDocument())
            {
                //选择需要选择的构件
                PromptSelectionResult psr = ed.GetSelection();
                if (psr.Status == PromptStatus.OK)
                {
                    // The distance prompt also accepts the S keyword, so one prompt offers both a
                    // typed or picked elevation and the switch to the point-pick mode.
                    PromptDistanceOptions pdo = new PromptDistanceOptions("\n请选择位于平面图上表面的高差标高");
                    pdo.Keywords.Add("S", "S", "手入标高(S)");
                    pdo.AppendKeywordsToMessage = true;
                    PromptDoubleResult DistPrompt = ed.GetDistance(pdo);
                    // The keyword is tested before Status, so entering S always leads to the point
                    // pick. A cancelled distance prompt falls through both branches and nothing
                    // moves.
                    if (DistPrompt.StringResult == "S")
                    {
                        var g_tag = ed.GetPoint("\n请点选要获取标高的构件");
                        if (g_tag.Status == PromptStatus.OK)
                        {
                            using (Transaction acTrans = _db.TransactionManager.StartTransaction())
                            {

                                var ss = psr.Value;
                                foreach (var id in ss.GetObjectIds())
                                {
                                    Extents3d extents = default;
                                    Entity entity = null;
                                    // The third argument true lets the transaction open an id even
                                    // if its object is erased.
                                    entity = (Entity)acTrans.GetObject(id, OpenMode.ForWrite, true);
                                    if (entity != null)
                                    {
                                        // Only the Z of the extents' minimum corner is used, so X
                                        // and Y stay unchanged. For example, a bottom at Z 2.5 and
                                        // a target of 10 give a move of +7.5.
                                        extents = entity.GeometricExtents;
                                        Autodesk.AutoCAD.Geometry.Point3d bottom = extents.MinPoint;
                                        // The target is the Z coordinate of the picked point
                                        // itself, not a value read from the entity under it.
                                        double z1 = g_tag.Value.Z;
                                        double z2 = bottom.Z;
                                        var z = z1 - z2;

                                        Vector3d displacement = new Vector3d(0, 0, z);
                                        Matrix3d matrix = Matrix3d.Displacement(displacement);
                                        entity.TransformBy(matrix);
                                    }
                                }
                                // All moves become visible together on commit. An exception before
                                // this line disposes the transaction uncommitted, so no entity
                                // moves.
                                acTrans.Commit();
                            }
                        }
                    }
                    else if (DistPrompt.Status == PromptStatus.OK)
                    {
                        //预先进行构件高差的设置
                        using (Transaction acTrans = _db.TransactionManager.StartTransaction())
                        {
                            var ss = psr.Value;
                            foreach (var id in ss.GetObjectIds())
                            {
                                Extents3d extents = default;
                                Entity entity = null;
                                entity = (Entity)acTrans.GetObject(id, OpenMode.ForWrite, true);
                                if (entity != null)
                                {
                                    extents = entity.GeometricExtents;
                                    Autodesk.AutoCAD.Geometry.Point3d bottom = extents.MinPoint;
                                    // The entered distance is an absolute elevation, not an
                                    // offset. For example, an entity whose bottom is already at Z
                                    // 3 stays put when 3 is entered.
                                    double z1 = DistPrompt.Value;
                                    double z2 = bottom.Z;
                                    var z = z1 - z2;

                                    Vector3d displacement = new Vector3d(0, 0, z);
                                    Matrix3d matrix = Matrix3d.Displacement(displacement);
                                    entity.TransformBy(matrix);
                                }
                            }
                            acTrans.Commit();
                        }
                    }
                }
            }
        }


        //一键到支座平面2,在指定的TAG点上面进行构件布置, 
        [CommandMethod("CETHROX")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThroX()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            Database _db = doc.Database;
            Editor ed = doc.Editor;

            Entity tg = null;
            using (DocumentLock docLock = doc.LockDocument())
            {
                PromptEntityOptions promptEntityOption = new PromptEntityOptions("请选择标高: ");

                //点选TAG点
                PromptEntityResult wxEntity = ed.GetEntity(promptEntityOption);
                // tg stays null if the pick is cancelled, and the command then ends below.
                if (wxEntity.Status == PromptStatus.OK)
                {
                    using (Transaction acTrans = _db.TransactionManager.StartTransaction())
                    {
                        // tg stays null if the pick is cancelled, and the command ends below.
                        tg = (Entity)acTrans.GetObject(wxEntity.ObjectId, OpenMode.ForRead);
                        // Committing here ends a read-only transaction. After this, tg is used
                        // only for its ObjectId, which the second transaction reopens.
                        acTrans.Commit();
                    }
                }
            }


            if (tg == null)
            {
                return;
            }
            // The reference pick and the component selection run under separate locks and
            // transactions, so the reference entity is opened again in the second one.
            using (DocumentLock docLock = doc.LockDocument())
            {
                ed.WriteMessage("\n请选择要移动到点所代表的位置上面的构件");
                //选择需要选择的构件
                PromptSelectionResult psr = ed.GetSelection();
                if (psr.Status == PromptStatus.OK)
                {
                    using (Transaction acTrans = _db.TransactionManager.StartTransaction())
                    {
                        var ss = psr.Value;
                        foreach (var id in ss.GetObjectIds())
                        {
                            Entity entity = null;
                            // Unlike CEBOARD, this opens without the erased flag and does not
                            // check for null before using the entity.
                            entity = (Entity)acTrans.GetObject(id, OpenMode.ForWrite);

                            Point3d state_Point;
                            Point3d end_Point;

                            // The reference is reopened on every pass. Its middle point gives the
                            // same X each time, as long as it has not already been moved in this
                            // loop.
                            state_Point = GetMiddlePoint((Entity)acTrans.GetObject(tg.ObjectId, OpenMode.ForRead));
                            end_Point = GetMiddlePoint(entity);

                            // Only X is aligned. For example, a reference middle X of 100 and an
                            // entity middle X of 40 give +60, while Y and Z stay. If the reference
                            // entity is also in the selection, its own shift comes out as zero.
                            double X = state_Point.X - end_Point.X;
                            Vector3d displacement = new Vector3d(X, 0, 0);
                            Matrix3d matrix = Matrix3d.Displacement(displacement);

                            entity.TransformBy(matrix);
                        }
                        // A single commit applies the whole batch of X shifts at once.
                        acTrans.Commit();
                    }
                }
            }
        }
    }
}
