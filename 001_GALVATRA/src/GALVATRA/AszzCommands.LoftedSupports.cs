/*
 * Builds a new uniquely named block definition that holds a ring of lofted support solids, with
 * sizes read from an XML file chosen through SupportInputForm. One transaction covers the whole
 * job. First the block record is added, then the XML is read and two cross-section profiles are
 * built and lofted into one solid. That solid is moved and copied count times into the block. The
 * block's ObjectId is returned after commit, while any early return or exception leaves the
 * transaction uncommitted, so disposing it discards the new block.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using System.Xml.Linq;
namespace GALVATRA
{
    public partial class AszzCommands
    {
        private ObjectId CreateSupport()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            using DocumentLock docLock = doc.LockDocument();
            Database db = doc.Database;
            Editor ed = doc.Editor;

            Transaction tr = doc.TransactionManager.StartTransaction();
            // The finally block disposes the transaction on every exit; since Commit is only
            // reached at the end, a return before it or an exception such as a missing XML element
            // or an unparsable number rolls back the block record added below.
            try
            {
                // Opened for write because bt.Add is called on it.
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;

                BlockTableRecord btr = new BlockTableRecord();
                btr.Origin = new Point3d(0, 0, 0);
                // The GUID suffix gives each call its own name, so the Has check only guards
                // against a clash.
                string bthName = ResourceStrings.StringTable.GetString(15678) + Guid.NewGuid().ToString();
                if (bt.Has(bthName))
                {
                    ed.WriteMessage(ResourceStrings.StringTable.GetString(15690));
                    return ObjectId.Null;
                }
                btr.Name = bthName;
                ObjectId btrId = bt.Add(btr);
                tr.AddNewlyCreatedDBObject(btr, true);

                SupportInputForm lscswindow = new SupportInputForm();
                lscswindow.ShowDialog();

                string xmlPath = ResourceStrings.StringTable.GetString(15716);
                // SupportInputForm.strPath is static and read after the modal dialog closes; an
                // empty value keeps the default path from the string table.
                if (SupportInputForm.strPath != "")
                {
                    xmlPath = SupportInputForm.strPath;
                }
                if (!File.Exists(xmlPath))
                {
                    return ObjectId.Null;
                }

                // 使用System.Xml.Linq加载XML
                XElement xmlDoc = XElement.Load(xmlPath);

                double bottomHeight = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15776)).Value);
                double offsetX = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15784)).Value);
                double offsetZ = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15794)).Value);
                // Convert.ToInt16 throws for values outside the short range; the result is then
                // widened to int.
                int count = Convert.ToInt16(xmlDoc.Element(ResourceStrings.StringTable.GetString(15804)).Value);
                bool alignEdge = xmlDoc.Element(ResourceStrings.StringTable.GetString(15812)).Value == ResourceStrings.StringTable.GetString(15820);

                double bottomDiameter = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15832)).Element(ResourceStrings.StringTable.GetString(15842)).Value);
                double bottomLength = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15854)).Element(ResourceStrings.StringTable.GetString(15864)).Value);
                double bottomWidth = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15876)).Element(ResourceStrings.StringTable.GetString(15886)).Value);
                string bottomShape = xmlDoc.Element(ResourceStrings.StringTable.GetString(15898)).Attribute(ResourceStrings.StringTable.GetString(15908)).Value;

                double topDiameter = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15916)).Element(ResourceStrings.StringTable.GetString(15926)).Value);
                double topLength = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15938)).Element(ResourceStrings.StringTable.GetString(15948)).Value);
                double topWidth = Convert.ToDouble(xmlDoc.Element(ResourceStrings.StringTable.GetString(15960)).Element(ResourceStrings.StringTable.GetString(15970)).Value);
                string topShape = xmlDoc.Element(ResourceStrings.StringTable.GetString(15982)).Attribute(ResourceStrings.StringTable.GetString(15992)).Value;

                // Holds half the bottom section's x extent so the solid can later be shifted to
                // put the bottom's left edge at -offsetX.
                double bottomHalfSize = 0;
                Entity bottomProfile;
                if (bottomShape == ResourceStrings.StringTable.GetString(16000))
                {
                    bottomProfile = new Circle(new Point3d(0, 0, bottomHeight), Vector3d.ZAxis, bottomDiameter / 2);
                    bottomHalfSize = bottomDiameter / 2;
                }
                else
                {
                    Polyline pl = new Polyline();
                    pl.AddVertexAt(0, new Point2d(-bottomLength / 2, bottomWidth / 2), 0, 0, 0);
                    pl.AddVertexAt(1, new Point2d(bottomLength / 2, bottomWidth / 2), 0, 0, 0);
                    pl.AddVertexAt(2, new Point2d(bottomLength / 2, -bottomWidth / 2), 0, 0, 0);
                    pl.AddVertexAt(3, new Point2d(-bottomLength / 2, -bottomWidth / 2), 0, 0, 0);
                    pl.Closed = true;
                    // The rectangle is built in the XY plane and then lifted to bottomHeight,
                    // matching the circle's centre height.
                    pl.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, bottomHeight)));
                    bottomProfile = pl;
                    bottomHalfSize = bottomLength / 2;
                }

                Entity topProfile;
                if (topShape == ResourceStrings.StringTable.GetString(16006))
                {
                    topProfile = new Circle(new Point3d(0, 0, 0), Vector3d.ZAxis, topDiameter / 2);
                    // With alignEdge the circle moves left so its left edge meets -topLength/2:
                    // for topLength 120 and topDiameter 40 the shift is -40 and the circle spans x
                    // from -60 to -20.
                    if (alignEdge)
                    {
                        topProfile.TransformBy(Matrix3d.Displacement(new Vector3d(-topLength / 2 + topDiameter / 2, 0, 0)));
                    }
                }
                else
                {
                    Polyline pl1 = new Polyline();
                    pl1.AddVertexAt(0, new Point2d(-topLength / 2, topWidth / 2), 0, 0, 0);
                    pl1.AddVertexAt(1, new Point2d(topLength / 2, topWidth / 2), 0, 0, 0);
                    pl1.AddVertexAt(2, new Point2d(topLength / 2, -topWidth / 2), 0, 0, 0);
                    pl1.AddVertexAt(3, new Point2d(-topLength / 2, -topWidth / 2), 0, 0, 0);
                    pl1.Closed = true;
                    topProfile = pl1;
                    // Here the shift goes the other way, topLength/2 - topDiameter/2, which is +40
                    // with the same numbers.
                    if (alignEdge)
                    {
                        topProfile.TransformBy(Matrix3d.Displacement(new Vector3d(topLength / 2 - topDiameter / 2, 0, 0)));
                    }
                }

                Entity[] mesh = new Entity[2];
                mesh[0] = bottomProfile;
                mesh[1] = topProfile;
                // With no guide curves and a null path, the loft runs straight from the bottom
                // profile at z = bottomHeight to the top profile at z = 0.
                Entity[] guides = new Entity[0];

                LoftOptions loftOption = new LoftOptions();

                Solid3d solid = new Solid3d();
                solid.CreateLoftedSolid(mesh, guides, null, loftOption);
                // Example: bottom length 200, offsetX 30, bottomHeight 50 and offsetZ 10 give a
                // shift of (70, 0, -60), so the bottom section ends at z = -10 with its left edge
                // at x = -30.
                solid.TransformBy(Matrix3d.Displacement(new Vector3d(-offsetX + bottomHalfSize, 0, -bottomHeight - offsetZ)));

                // Copies are taken about the origin over a full turn of 2π; the loop below assumes
                // the returned array holds at least count entities.
                Entity[] copies = CopyEntitiesAlongArray(solid, new Point3d(0, 0, 0), count, 2 * Math.PI);
                for (int i = 0; i < count; i++)
                {
                    // Each copy is appended to btr before AddNewlyCreatedDBObject registers it
                    // with the transaction.
                    btr.AppendEntity(copies[i]);
                    tr.AddNewlyCreatedDBObject(copies[i], true);
                }

                // Commit comes before the return so the returned btrId refers to a saved block
                // record.
                tr.Commit();

                return btrId;
            }
            finally
            {
                if (tr != null)
                {
                    tr.Dispose();
                }
            }
        }
    }
}
