using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using System.Security.Cryptography;
namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Moves the selected entities along Y so that a picked reference point ends up a typed
        /// distance past a picked target Y. The user picks the target point first, then selects
        /// entities, picks the reference point and enters the distance.
        /// </summary>
        [CommandMethod("CEACPOSY")]
        public void AcPosY()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Document mdi = Application.DocumentManager.MdiActiveDocument;
            Point3d position = new Point3d(0, 0, 0);
            // This first lock is held only while the target point is picked and is released in the
            // finally block, even when the pick is cancelled.
            DocumentLock docLock = mdi.LockDocument();
            PromptPointResult result = null;
            try
            {
                PromptPointOptions ppo = new PromptPointOptions("\n滑移桩横坐标");
                result = ed.GetPoint(ppo);
                if (result.Status == PromptStatus.OK)
                {
                    position = result.Value;
                }
                else
                {
                    // A cancelled pick ends the command; the lock is released below.
                    return;
                }
            }
            finally
            {
                if (docLock != null)
                {
                    docLock.Dispose();
                }
            }
            // A second lock covers the selection and the move. If the selection or the reference
            // pick is not OK, the method leaves without starting a transaction.
            DocumentLock docLock2 = mdi.LockDocument();
            try
            {
                Entity ent = null;
                ed.WriteMessage("\n请选择腋屏");
                PromptSelectionResult selected = ed.GetSelection();
                if (selected.Status == PromptStatus.OK)
                {
                    PromptPointResult sp = ed.GetPoint("\n选择参考点");
                    if (sp.Status == PromptStatus.OK)
                    {
                        Point3d position1 = sp.Value;
                        // A cancelled or empty distance ends the command before anything moves.
                        PromptDoubleResult pdr = ed.GetDistance("\n输入距离参考点距离");
                        if (pdr.Status != PromptStatus.OK)
                        {
                            return;
                        }
                        // All moves happen in one transaction, so no entity moves unless Commit is
                        // reached.
                        Transaction Trans = db.TransactionManager.StartTransaction();
                        try
                        {
                            SelectionSet objects = selected.Value;
                            double disY = 0;
                            Matrix3d m_transform = new Matrix3d();
                            ObjectId[] ids = objects.GetObjectIds();
                            for (int i = 0; i < ids.Length; i++)
                            {
                                ObjectId objId = ids[i];
                                ent = (Entity)Trans.GetObject(objId, OpenMode.ForWrite);
                                // The offset depends only on the three picked values, so every
                                // entity gets the same shift. For example, a target Y of 100, a
                                // reference Y of 40 and a distance of 5 give disY = 65, which puts
                                // the reference at Y 105.
                                disY = (position.Y - position1.Y + pdr.Value);
                                Vector3d moveVector = new Vector3d(0, disY, 0);
                                m_transform = Matrix3d.Displacement(moveVector);
                                ent.TransformBy(m_transform);
                            }
                            Trans.Commit();
                        }
                        finally
                        {
                            if (Trans != null)
                            {
                                Trans.Dispose();
                            }
                        }
                    }
                }
            }
            finally
            {
                if (docLock2 != null)
                {
                    docLock2.Dispose();
                }
            }
        }
        /// <summary>
        /// Moves the selected entities along Z so that the reference point ends at the design
        /// elevation plus a typed difference. The order is: select entities, pick the reference
        /// point, pick the design point, then enter the difference. Cancelling any step returns
        /// before anything changes.
        /// </summary>
        [CommandMethod("CEACPOSZ")]
        public void AcPosZ()
        {
            Database db = Application.DocumentManager.MdiActiveDocument.Database;
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Document mdi = Application.DocumentManager.MdiActiveDocument;
            Point3d position = new Point3d(0, 0, 0);
            double dis = 0;
            Entity ent = null;
            ed.WriteMessage("\n请选择钢支座中间滑移板");
            PromptSelectionResult selected = ed.GetSelection();
            if (selected.Status != PromptStatus.OK)
            {
                return;
            }
            PromptPointResult sp = ed.GetPoint("\n选择参考点");
            if (sp.Status != PromptStatus.OK)
            {
                return;
            }
            Point3d position1 = sp.Value;
            PromptPointResult result = ed.GetPoint("\n滑移底板-设计标高，东南原点");
            if (result.Status == PromptStatus.OK)
            {
                position = result.Value;
                PromptDistanceOptions pdo = new PromptDistanceOptions("输入参考点相对设计标高差");
                pdo.UseDefaultValue = true;
                // This default is the reference Z minus the design Z, so accepting it makes disZ
                // zero and leaves the entities where they are. For example, a reference Z of 12
                // and a design Z of 10 give a default of 2, and 10 - 12 + 2 = 0.
                pdo.DefaultValue = sp.Value.Z - result.Value.Z;
                PromptDoubleResult pdr = ed.GetDistance(pdo);
                if (pdr.Status != PromptStatus.OK)
                {
                    return;
                }
                dis = pdr.Value;
            }
            else
            {
                return;
            }
            // The transaction wraps every move so they commit together. It is disposed in the
            // finally block whether or not Commit runs.
            Transaction Trans = db.TransactionManager.StartTransaction();
            try
            {
                SelectionSet objSelected = selected.Value;
                ObjectId[] ids = objSelected.GetObjectIds();
                for (int i = 0; i < ids.Length; i++)
                {
                    ObjectId objId = ids[i];
                    ent = (Entity)Trans.GetObject(objId, OpenMode.ForWrite);
                    // Offset = design elevation Z minus reference Z plus entered difference.
                    double disZ = (position.Z - position1.Z + dis);
                    Vector3d moveVector = new Vector3d(0, 0, disZ);
                    Matrix3d m_transform = Matrix3d.Displacement(moveVector);
                    ent.TransformBy(m_transform);
                }
                Trans.Commit();
            }
            finally
            {
                if (Trans != null)
                {
                    Trans.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the centre of the entity's axis-aligned bounding box rather than a point on the
        /// geometry itself.
        /// </summary>
        public Point3d GetMiddlePoint(Entity ent)
        {
            Extents3d extent = ent.GeometricExtents;
            Point3d maxPoint = extent.MaxPoint;
            Point3d minPoint = extent.MinPoint;
            // Each coordinate is averaged independently. For example, extents from (0,0,0) to
            // (10,4,2) give (5,2,1).
            Point3d Midpoint = new Point3d((maxPoint.X + minPoint.X) / 2, (maxPoint.Y + minPoint.Y) / 2, (maxPoint.Z + minPoint.Z) / 2);
            return Midpoint;
        }
        /// <summary>
        /// Prompts for a positive integer or a keyword and reports the reply in an alert dialog.
        /// </summary>
        public void test()
        {
            Document docs = Application.DocumentManager.MdiActiveDocument;
            PromptIntegerOptions ipo = new PromptIntegerOptions("");
            ipo.Message = "\n1.选择(P)yq file";
            ipo.AllowZero = false;
            ipo.AllowNegative = false;
            ipo.Keywords.Add("Option1");
            ipo.Keywords.Add("Option2");
            ipo.Keywords.Add("pengyouquan");
            // With AllowNone set, pressing Enter selects this default keyword, so the prompt
            // returns a Keyword status and a StringResult of "pengyouquan".
            ipo.Keywords.Default = "pengyouquan";
            ipo.AllowNone = true;
            ipo.AppendKeywordsToMessage = true;
            PromptIntegerResult ipr = docs.Editor.GetInteger(ipo);
            // Only a keyword reply reaches this branch. Every other status, including a typed
            // integer, shows Value instead.
            if (ipr.Status == PromptStatus.Keyword)
            {
                Application.ShowAlertDialog("\n pamameter:" + ipr.StringResult);
            }
            else
            {
                Application.ShowAlertDialog("\n unkown " + ipr.Value.ToString());
            }
        }
    }
}
