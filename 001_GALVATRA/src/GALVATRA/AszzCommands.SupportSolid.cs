/*
 * Builds a support assembly as a new block definition made of 3D solids, using dimensions read
 * from an XML parameter file, and returns the new block's id or ObjectId.Null. A settings dialog
 * first picks the file or cancels. Each dimension is then read from an attribute of a named child
 * of the file's root. With the active document locked, one transaction adds the block record and
 * its solids: a base plate, a support wall, a row of blocks spread along X, and a ring arc
 * revolved about the Y axis. A cylindrical pin is then subtracted from the ring, each block and
 * the wall, and any exception shows an alert and yields ObjectId.Null.
 */
using System.IO;
using System;
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using System.Xml.Linq;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Returns the committed block's id only after the transaction commits; every early exit
        /// and every caught exception gives ObjectId.Null, so callers must check for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectId CreateSupportSolid()
        {
            ObjectId id2 = ObjectId.Null;
            try
            {
                // The dialog reports its choice through the static BearingSettingsForm.strPath, so
                // that field must be read after ShowDialog returns.
                BearingSettingsForm fm = new BearingSettingsForm();
                fm.ShowDialog();
                string fileName = "3D动态块类别参数库.xml";
                // The sentinel "b1" ends the command with no file read and nothing drawn.
                if (BearingSettingsForm.strPath == "b1")
                {
                    return ObjectId.Null;
                }
                else if (BearingSettingsForm.strPath != "")
                {
                    // An empty path keeps the default file name, which File.Exists resolves
                    // against the process's current directory.
                    fileName = BearingSettingsForm.strPath;
                }
                XElement xm;
                if (File.Exists(fileName)) xm = XElement.Load(fileName);
                else return ObjectId.Null;

                double pinR = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15274)).Attribute(ResourceStrings.StringTable.GetString(15282))));
                // The value read is halved here and used from then on as the pin radius.
                pinR /= 2;
                double angle = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15290)).Attribute(ResourceStrings.StringTable.GetString(15298))));
                double ringT = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15306)).Attribute(ResourceStrings.StringTable.GetString(15314))));
                double ringW = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15322)).Attribute(ResourceStrings.StringTable.GetString(15330))));
                Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15338)).Attribute(ResourceStrings.StringTable.GetString(15346))));
                // Convert.ToInt16 throws if the text is out of range. The switch below places
                // blocks only for counts 1 to 6.
                int count = Convert.ToInt16((string)(xm.Element(ResourceStrings.StringTable.GetString(15354)).Attribute(ResourceStrings.StringTable.GetString(15362))));
                double blockL = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15370)).Attribute(ResourceStrings.StringTable.GetString(15378))));
                double blockW = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15386)).Attribute(ResourceStrings.StringTable.GetString(15394))));
                double supW = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15402)).Attribute(ResourceStrings.StringTable.GetString(15410))));
                double h = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15418)).Attribute(ResourceStrings.StringTable.GetString(15426))));
                string prq = (string)(xm.Element(ResourceStrings.StringTable.GetString(15434)).Attribute(ResourceStrings.StringTable.GetString(15442)));
                double w2 = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15450)).Attribute(ResourceStrings.StringTable.GetString(15458))));//L
                double baseH = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15466)).Attribute(ResourceStrings.StringTable.GetString(15474))));
                double baseW = Convert.ToDouble((string)(xm.Element(ResourceStrings.StringTable.GetString(15482)).Attribute(ResourceStrings.StringTable.GetString(15490))));

                Document acDoc = Application.DocumentManager.MdiActiveDocument;
                Editor acDocEd = acDoc.Editor;
                Database acCurDb = acDoc.Database;
                // The lock is released when this block is left, by a return or an exception too.
                using DocumentLock loc = acDoc.LockDocument();
                ObjectId blockId;
                using (Transaction acTrans = acCurDb.TransactionManager.StartTransaction())
                {
                    BlockTable acBlkTbl;
                    // The block table is opened for write because a new record is added to it.
                    acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForWrite) as BlockTable;

                    BlockTableRecord acBlkTblRec = new BlockTableRecord();
                    // The block's base point sits at height h + pinR, the height at which the ring
                    // is placed further down.
                    acBlkTblRec.Origin = new Point3d(0, 0, h + pinR);
                    // A fresh Guid suffix gives each call its own block name, so repeated runs add
                    // new definitions instead of reusing one.
                    string blockName = ResourceStrings.StringTable.GetString(15498) + Guid.NewGuid().ToString();
                    if (acBlkTbl.Has(blockName))
                    {
                        acDocEd.WriteMessage(ResourceStrings.StringTable.GetString(15508));
                        return ObjectId.Null;
                    }
                    acBlkTblRec.Name = blockName;
                    blockId = acBlkTbl.Add(acBlkTblRec);
                    acTrans.AddNewlyCreatedDBObject(acBlkTblRec, true);

                    Solid3d acSolBase = new Solid3d();
                    // CreateBox centres the box on the origin, so the base spans z from -baseH/2
                    // to baseH/2.
                    acSolBase.CreateBox(w2, baseW, baseH);
                    AppendEntity(acBlkTblRec, acSolBase);
                    acTrans.AddNewlyCreatedDBObject(acSolBase, true);

                    double offsetY = 0;
                    // prq moves the wall off-centre in Y. For baseW = 200, one keyword gives
                    // offsetY = 80 and the other gives -80, leaving 20 units between the wall and
                    // that edge; any other value keeps it centred.
                    if (prq == ResourceStrings.StringTable.GetString(15534))
                    {
                        offsetY = baseW / 2 - 20;
                    }
                    else if (prq == ResourceStrings.StringTable.GetString(15562))
                    {
                        offsetY = 20 - baseW / 2;
                    }

                    Solid3d acSolSup = new Solid3d();
                    acSolSup.CreateBox(w2, supW, h + pinR);
                    // Lifting a box of height h + pinR by h/2 + baseH/2 + pinR/2 puts its bottom
                    // at the base top, z = baseH/2. For baseH = 20, h = 100 and pinR = 10, it
                    // spans z 10 to 120.
                    acSolSup.TransformBy(Matrix3d.Displacement(new Point3d(0, offsetY, h / 2 + baseH / 2 + pinR / 2).GetAsVector()));
                    AppendEntity(acBlkTblRec, acSolSup);
                    acTrans.AddNewlyCreatedDBObject(acSolSup, true);

                    // ar[0] is the template block, stacked on the base like the wall. Up to five
                    // clones fill the rest of the array.
                    Solid3d[] ar = new Solid3d[6];
                    ar[0] = new Solid3d();
                    ar[0].CreateBox(blockL, blockW, h + pinR);
                    ar[0].TransformBy(Matrix3d.Displacement(new Point3d(0, 0, h / 2 + baseH / 2 + pinR / 2).GetAsVector()));
                    AppendEntity(acBlkTblRec, ar[0]);

                    switch (count)
                    {
                        case 1:
                            acTrans.AddNewlyCreatedDBObject(ar[0], true);
                            break;
                        case 2:
                            // Clones are taken before ar[0] moves, so every copy starts at the
                            // centre and needs only its own X shift.
                            ar[1] = ar[0].Clone() as Solid3d;
                            ar[0].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 6, 0, 0).GetAsVector()));
                            ar[1].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 6, 0, 0).GetAsVector()));
                            AppendEntity(acBlkTblRec, ar[1]);
                            acTrans.AddNewlyCreatedDBObject(ar[0], true);
                            acTrans.AddNewlyCreatedDBObject(ar[1], true);
                            break;
                        // With three blocks, ar[0] stays centred and the two clones go to ±w2/6,
                        // for example ±100 when w2 = 600.
                        case 3:
                            ar[1] = ar[0].Clone() as Solid3d;
                            ar[2] = ar[0].Clone() as Solid3d;
                            ar[1].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 6, 0, 0).GetAsVector()));
                            ar[2].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 6, 0, 0).GetAsVector()));
                            AppendEntity(acBlkTblRec, ar[1]);
                            AppendEntity(acBlkTblRec, ar[2]);
                            for (int i = 0; i < 3; i++)
                            {
                                acTrans.AddNewlyCreatedDBObject(ar[i], true);
                            }
                            break;
                        // With four blocks, two sit at ±w2/6 and two sit 20 units inside each end
                        // at ±(w2/2 - 20). For w2 = 600 these are ±100 and ±280.
                        case 4:
                            ar[1] = ar[0].Clone() as Solid3d;
                            ar[2] = ar[0].Clone() as Solid3d;
                            ar[3] = ar[0].Clone() as Solid3d;
                            ar[0].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 6, 0, 0).GetAsVector()));
                            ar[1].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 6, 0, 0).GetAsVector()));
                            ar[2].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 2 - 20, 0, 0).GetAsVector()));
                            ar[3].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 2 + 20, 0, 0).GetAsVector()));
                            AppendEntity(acBlkTblRec, ar[1]);
                            AppendEntity(acBlkTblRec, ar[2]);
                            AppendEntity(acBlkTblRec, ar[3]);
                            for (int i = 0; i < 4; i++)
                            {
                                acTrans.AddNewlyCreatedDBObject(ar[i], true);
                            }
                            break;
                        // With five blocks, ar[0] stays centred and the other four take the same
                        // ±w2/6 and ±(w2/2 - 20) positions as the four-block case.
                        case 5:
                            ar[1] = ar[0].Clone() as Solid3d;
                            ar[2] = ar[0].Clone() as Solid3d;
                            ar[3] = ar[0].Clone() as Solid3d;
                            ar[4] = ar[0].Clone() as Solid3d;
                            ar[2].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 6, 0, 0).GetAsVector()));
                            ar[1].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 6, 0, 0).GetAsVector()));
                            ar[4].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 2 - 20, 0, 0).GetAsVector()));
                            ar[3].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 2 + 20, 0, 0).GetAsVector()));
                            AppendEntity(acBlkTblRec, ar[1]);
                            AppendEntity(acBlkTblRec, ar[2]);
                            AppendEntity(acBlkTblRec, ar[3]);
                            AppendEntity(acBlkTblRec, ar[4]);
                            for (int i = 0; i < 5; i++)
                            {
                                acTrans.AddNewlyCreatedDBObject(ar[i], true);
                            }
                            break;
                        // With six blocks, the four-block positions are joined by ±w2/3, for
                        // example ±200 when w2 = 600.
                        case 6:
                            ar[1] = ar[0].Clone() as Solid3d;
                            ar[2] = ar[0].Clone() as Solid3d;
                            ar[3] = ar[0].Clone() as Solid3d;
                            ar[4] = ar[0].Clone() as Solid3d;
                            ar[5] = ar[0].Clone() as Solid3d;
                            ar[0].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 6, 0, 0).GetAsVector()));
                            ar[1].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 6, 0, 0).GetAsVector()));
                            ar[2].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 2 - 20, 0, 0).GetAsVector()));
                            ar[3].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 2 + 20, 0, 0).GetAsVector()));
                            ar[4].TransformBy(Matrix3d.Displacement(new Point3d(-w2 / 3, 0, 0).GetAsVector()));
                            ar[5].TransformBy(Matrix3d.Displacement(new Point3d(w2 / 3, 0, 0).GetAsVector()));
                            AppendEntity(acBlkTblRec, ar[1]);
                            AppendEntity(acBlkTblRec, ar[2]);
                            AppendEntity(acBlkTblRec, ar[3]);
                            AppendEntity(acBlkTblRec, ar[4]);
                            AppendEntity(acBlkTblRec, ar[5]);
                            for (int i = 0; i < 6; i++)
                            {
                                acTrans.AddNewlyCreatedDBObject(ar[i], true);
                            }
                            break;
                    }

                    Polyline acPoly1 = new Polyline();
                    // The closed profile is a rectangle in the XY plane, ringT wide from x = -pinR
                    // outwards and ringW tall centred on y = 0. Revolved about Y, it gives a band
                    // whose inner radius equals the pin radius.
                    AddPolylineVertex(acPoly1, 0, new Point2d(-pinR, -ringW / 2), 0.0, 0.0, 0.0);
                    AddPolylineVertex(acPoly1, 1, new Point2d(-pinR - ringT, -ringW / 2), 0.0, 0.0, 0.0);
                    AddPolylineVertex(acPoly1, 2, new Point2d(-pinR - ringT, ringW / 2), 0.0, 0.0, 0.0);
                    AddPolylineVertex(acPoly1, 3, new Point2d(-pinR, ringW / 2), 0.0, 0.0, 0.0);
                    acPoly1.Closed = true;
                    AppendEntity(acBlkTblRec, acPoly1);
                    acTrans.AddNewlyCreatedDBObject(acPoly1, true);

                    Solid3d acSolRing = new Solid3d();
                    RevolveOptionsBuilder rob = new RevolveOptionsBuilder();
                    rob.CloseToAxis = false;
                    rob.DraftAngle = 0;
                    rob.TwistAngle = 0;
                    // The band sweeps angle degrees, converted to radians, starting from -π about
                    // the Y axis through the origin. For angle = 120 the sweep is 2π/3.
                    acSolRing.CreateRevolvedSolid(acPoly1, new Point3d(0, 0, 0), new Vector3d(0, 1, 0), Math.PI * angle / 180, -Math.PI, rob.ToRevolveOptions());
                    AppendEntity(acBlkTblRec, acSolRing);
                    acTrans.AddNewlyCreatedDBObject(acSolRing, true);
                    // The profile is needed only as input to the revolve, so it is erased once the
                    // solid exists and does not stay in the block.
                    acPoly1.Erase();
                    // The arc is turned about Y by half of (180 - angle) degrees, 30° for angle =
                    // 120, and then raised to the base-point height h + pinR.
                    acSolRing.TransformBy(Matrix3d.Rotation(Math.PI * (180 - angle) / 360, Vector3d.YAxis, Point3d.Origin));
                    acSolRing.TransformBy(Matrix3d.Displacement(new Point3d(0, 0, pinR + h).GetAsVector()));

                    Solid3d acSolPin = new Solid3d();
                    // With equal radii the frustum is a cylinder of radius pinR, twice the ring
                    // width long, so it passes through the ring's full width.
                    acSolPin.CreateFrustum(ringW * 2, pinR, pinR, pinR);
                    // Turning 90° about X lines the cylinder's axis up with Y, the axis the ring
                    // was revolved about.
                    acSolPin.TransformBy(Matrix3d.Rotation(Math.PI / 2, Vector3d.XAxis, Point3d.Origin));
                    // The pin's axis is set 1 unit below the ring's height of h + pinR.
                    acSolPin.TransformBy(Matrix3d.Displacement(new Point3d(0, 0, pinR + h - 1).GetAsVector()));
                    // The copy is taken before the pin goes into the first subtraction, so an
                    // unchanged pin shape remains as the source for every later cut.
                    Solid3d acSolHole = acSolPin.Clone() as Solid3d;
                    ApplyBooleanOperation(acSolRing, BooleanOperationType.BoolSubtract, acSolPin);
                    // Each block gets its own clone of the hole, so the shared acSolHole stays
                    // intact for the wall cut that follows.
                    for (int i = 0; i < count; i++)
                    {
                        Solid3d acSolCut = acSolHole.Clone() as Solid3d;
                        ApplyBooleanOperation(ar[i], BooleanOperationType.BoolSubtract, acSolCut);
                    }
                    // acSolHole itself is used last, after all its clones have been made.
                    ApplyBooleanOperation(acSolSup, BooleanOperationType.BoolSubtract, acSolHole);

                    // Nothing is saved unless this commit is reached; an exception before it
                    // disposes the transaction, and the new block and solids do not remain.
                    acTrans.Commit();
                }
                // blockId was set when the record was added, but it is handed out only after a
                // successful commit.
                id2 = blockId;
            }
            catch (System.Exception ex)
            {
                // Every failure reaches this branch, including parse errors, missing elements and
                // geometry errors, and it is reported only as a generic alert, with the exception
                // details discarded.
                ShowAlert("生成错误！");
                id2 = ObjectId.Null;
            }
            return id2;
        }
    }
}
