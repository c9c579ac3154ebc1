/*
 * Builds a 3D assembly of swept and extruded solids inside a new, uniquely named block definition
 * in the active drawing. Its dimensions are read from an XML file after a modal dialog closes. Two
 * concentric helices share one rise and one total twist: solids are swept along them, and vertical
 * rods are repeated along the twist. At the top, a cuboid, a pair of three-point swept paths and a
 * pair of arcs carry further rods. All geometry is written in one transaction, optionally mirrored
 * across the YZ plane, and committed only after every piece is built; any exception rolls it back,
 * shows an alert and yields ObjectId.Null.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AcTcMgd = Autodesk.AutoCAD.ApplicationServices.Application;
namespace GALVATRA {
    public partial class AszzCommands {
        /// <summary>
        /// Returns the ObjectId of the new block table record; no block reference is inserted here,
        /// so the caller must insert one to see the geometry. Returns ObjectId.Null in four cases:
        /// the dialog status matches the compared string, the XML file is absent, the block name
        /// already exists, or anything throws.
        /// </summary>
        ObjectId BuildHelixSpring() {
            ObjectId result = new ObjectId();
            try {
                // The dialog runs modally, so the static strStatus is read only after it closes,
                // and the XML file is read only after that.
                pt.MainForm f = new pt.MainForm();
                f.ShowDialog();
                if (pt.MainForm.strStatus == "取消") {
                    return ObjectId.Null;
                }
                // This is a relative path, so File.Exists and XElement.Load resolve it against the
                // process's current working directory, not the assembly's folder.
                string sValue = "parameters.xml";
                XElement rptEntity;
                if (File.Exists(sValue)) {
                    rptEntity = XElement.Load(sValue);
                }
                else {
                    return ObjectId.Null;
                }
                double cankaoDiameter = Convert.ToDouble(rptEntity.Element("dongliubian").Element("cankao_diameter").Value);
                double cankaoHeight = Convert.ToDouble(rptEntity.Element("dongliubian").Element("cankao_height").Value);
                double dafangHeight = Convert.ToDouble(rptEntity.Element("dongliubian").Element("dafang_height").Value);
                double jinguandaoHeight = Convert.ToDouble(rptEntity.Element("dongliubian").Element("jinguandao_height").Value);
                double jinguandaoOutDiameter = Convert.ToDouble(rptEntity.Element("dongliubian").Element("jinguandao_outdiameter").Value);
                double jinguandaoinDiameter = Convert.ToDouble(rptEntity.Element("dongliubian").Element("jinguandao_indiameter").Value);
                double baohudanHeight = Convert.ToDouble(rptEntity.Element("dongliubian").Element("baohudan_height").Value);
                bool isFangshenDaofenliu = false;
                // Only the exact text "1" turns on the mirror step at the end; any other value,
                // including "true", leaves it off.
                if (rptEntity.Element("dongliubian").Element("isFangshenDaofenliu").Value == "1") {
                    isFangshenDaofenliu = true;
                }
                double guandaoshengduKuandu = Convert.ToDouble(rptEntity.Element("dongliubian").Element("gshd_kuandu").Value);
                double guandaoshengduChang = Convert.ToDouble(rptEntity.Element("dongliubian").Element("gshd_chang").Value);
                double guandaoshengduGao = Convert.ToDouble(rptEntity.Element("dongliubian").Element("gshd_gao").Value);
                double guandaoshengduPa = Convert.ToDouble(rptEntity.Element("dongliubian").Element("gshd_pa").Value);
                double guandaofenliuChang = Convert.ToDouble(rptEntity.Element("dongliubian").Element("guandao_fenliu_chang").Value);
                double guandaofenliuKuandu = Convert.ToDouble(rptEntity.Element("dongliubian").Element("guandao_fenliu_kuandu").Value);
                double guandaofenliuGao = Convert.ToDouble(rptEntity.Element("dongliubian").Element("guandao_fenliu_gao").Value);

                // Everything after this point works on the active document, which is locked here
                // for the writes below until this block is left, by a return or an exception too.
                Document doc = AcTcMgd.DocumentManager.MdiActiveDocument;
                using DocumentLock docLock = doc.LockDocument();
                Database dbx = doc.Database;
                Editor ed = doc.Editor;
                using (Transaction trans = dbx.TransactionManager.StartTransaction()) {
                    // The table is opened for write because Add below inserts the new record into
                    // it. The record's origin at 0,0,0 is the base point for all geometry, which
                    // is placed around the Z axis.
                    BlockTable blktb = trans.GetObject(dbx.BlockTableId, OpenMode.ForWrite) as BlockTable;
                    BlockTableRecord acBlkTblRec = new BlockTableRecord();                  
                    acBlkTblRec.Origin = new Point3d(0, 0, 0);                  
                    // A fresh GUID suffix gives each call its own name. If the table already holds
                    // that name, a message is written and the method returns Null before anything
                    // is added, and the transaction is disposed without a commit.
                    String blkName = "动力变CADE支座" + Guid.NewGuid().ToString();                 
                    while (blktb.Has(blkName)) {
                        ed.WriteMessage("动力变CADE支座块名已存在，请重新设置块名。");
                        return ObjectId.Null;
                    }
                    acBlkTblRec.Name = blkName;                  
                    // From here on, result holds the record's id, but the record survives only if
                    // the Commit below is reached; a later exception aborts the transaction and
                    // the catch returns Null instead.
                    result = blktb.Add(acBlkTblRec);                    
                    trans.AddNewlyCreatedDBObject(acBlkTblRec, true);
                    #region 参考底座

                    // Inner helix of radius D/2 + jinguandaoHeight, rising dafangHeight from z 0.
                    // cankaoHeight is used as a total twist in degrees: 720 gives Turns = 2, and
                    // the loops below convert the same value to radians with π/180.
                    Helix cankaoHelix = new Helix();
                    cankaoHelix.StartPoint = new Point3d(0, 0, 0);
                    cankaoHelix.BaseRadius = cankaoDiameter / 2 + jinguandaoHeight;
                    cankaoHelix.TopRadius = cankaoDiameter / 2 + jinguandaoHeight;
                    cankaoHelix.Constrain = ConstrainType.Height;
                    cankaoHelix.Height = dafangHeight;
                    cankaoHelix.Turns = cankaoHeight / 360;
                    cankaoHelix.CreateHelix();

                    acBlkTblRec.AppendEntity(cankaoHelix);
                    trans.AddNewlyCreatedDBObject(cankaoHelix, true);

                    // Outer helix, jinguandaoOutDiameter further out and lifted by
                    // guandaofenliuKuandu. It is only a sweep path and is never appended to the
                    // block.
                    Helix cankaoHelix1 = new Helix();
                    cankaoHelix1.BaseRadius = cankaoDiameter / 2 + jinguandaoHeight + jinguandaoOutDiameter;
                    cankaoHelix1.StartPoint = new Point3d(cankaoHelix1.BaseRadius, 0, 0);
                    cankaoHelix1.TopRadius = cankaoHelix1.BaseRadius;
                    cankaoHelix1.Constrain = ConstrainType.Height;
                    cankaoHelix1.Height = dafangHeight;
                    cankaoHelix1.Turns = cankaoHeight / 360;
                    cankaoHelix1.CreateHelix();
                    cankaoHelix1.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, guandaofenliuKuandu)));

                    // Second outer helix at the same radius. pHelix2 is cloned before the 0.618
                    // lift, so it keeps an unshifted copy at z 0; the connecting line, the second
                    // rectangle sweep and the top cuboid's placement all read that copy later.
                    Helix cankaoHelix2 = new Helix();
                    cankaoHelix2.BaseRadius = cankaoDiameter / 2 + jinguandaoHeight + jinguandaoOutDiameter;
                    cankaoHelix2.StartPoint = new Point3d(cankaoHelix2.BaseRadius, 0, 0);
                    cankaoHelix2.TopRadius = cankaoHelix2.BaseRadius;
                    cankaoHelix2.Constrain = ConstrainType.Height;
                    cankaoHelix2.Height = dafangHeight;
                    cankaoHelix2.Turns = cankaoHeight / 360;
                    cankaoHelix2.CreateHelix();
                    Helix pHelix2 = cankaoHelix2.Clone() as Helix;
                    cankaoHelix2.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, guandaofenliuKuandu * 0.618)));

                    // The profile circle lies in the XY plane at the origin, matching the
                    // builder's BasePoint. With AlignSweepEntityToPath and Bank, the profile is
                    // turned to stay normal to the path and roll with the helix. The same builder
                    // is reused for every later sweep.
                    Circle cankaoCircle = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), guandaoshengduGao / 2);
                    Solid3d cankaoSolid3d = new Solid3d();
                    SweepOptionsBuilder cankaoSweepOptionsBuilder = new SweepOptionsBuilder();
                    cankaoSweepOptionsBuilder.Align = SweepOptionsAlignOption.AlignSweepEntityToPath;
                    cankaoSweepOptionsBuilder.BasePoint = new Point3d(0, 0, 0);
                    cankaoSweepOptionsBuilder.Bank = true;
                    cankaoSolid3d.CreateSweptSolid(cankaoCircle, cankaoHelix1, cankaoSweepOptionsBuilder.ToSweepOptions());
                    acBlkTblRec.AppendEntity(cankaoSolid3d);
                    trans.AddNewlyCreatedDBObject(cankaoSolid3d, true);

                    Circle cankaoCircle1 = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), guandaoshengduGao / 2);
                    Solid3d cankaoSolid3d1 = new Solid3d();
                    cankaoSolid3d1.CreateSweptSolid(cankaoCircle1, cankaoHelix2, cankaoSweepOptionsBuilder.ToSweepOptions());
                    acBlkTblRec.AppendEntity(cankaoSolid3d1);
                    trans.AddNewlyCreatedDBObject(cankaoSolid3d1, true);

                    // Let R be the outer radius. Both end points sit at (R, 0): pHelix2's start at
                    // z 0 and cankaoHelix1's start at z guandaofenliuKuandu. The segment is
                    // therefore vertical, and the swept solid is a rod of diameter
                    // guandaoshengduPa joining the two helix starts; it is the template cloned
                    // below.
                    Line cankaoLine = new Line(new Point3d(pHelix2.StartPoint.X, pHelix2.StartPoint.Y, pHelix2.StartPoint.Z), new Point3d(cankaoHelix1.StartPoint.X, cankaoHelix1.StartPoint.Y, cankaoHelix1.StartPoint.Z));
                    Circle cankaoCircle2 = new Circle(new Point3d(0, 0, 0), new Vector3d(0, 0, 1), guandaoshengduPa / 2);
                    Solid3d cankaoSolid3d2 = new Solid3d();
                    cankaoSolid3d2.CreateSweptSolid(cankaoCircle2, cankaoLine, cankaoSweepOptionsBuilder.ToSweepOptions());
                    acBlkTblRec.AppendEntity(cankaoSolid3d2);
                    trans.AddNewlyCreatedDBObject(cankaoSolid3d2, true);

                    // This is the angle subtended by a chord of length guandaofenliuChang on a
                    // circle of diameter cankaoDiameter, used as the spacing between rods.
                    // Example: chord 100 and diameter 2000 give 2·asin(0.05) ≈ 0.1000 rad; a 720°
                    // twist (12.566 rad) then gives 125.6, which Convert.ToInt32 rounds to 126. A
                    // chord longer than the diameter makes Asin return NaN, so Convert.ToInt32
                    // throws into the catch.
                    double cankaoPa = 2 * Math.Asin(guandaofenliuChang / cankaoDiameter);
                    int cankaoCount = Convert.ToInt32(cankaoHeight * Math.PI / 180 / cankaoPa);
                    for (int k = 0; k < cankaoCount; k++) {
                        Solid3d cankaoSolid3d3 = cankaoSolid3d2.Clone() as Solid3d;
                        // Height and angle grow in step: lv is the fraction k/count of the rise,
                        // and jiaodu is the same fraction of the total twist, so each rod copy
                        // lands where the helices pass at that height. Rotating about the Z axis
                        // through (0,0,lv) swings the copy around the central axis from (R,0) onto
                        // the helix.
                        double lv = dafangHeight * k / (double)cankaoCount;
                        double jiaodu = lv * cankaoHeight * Math.PI / (180 * dafangHeight);
                        cankaoSolid3d3.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, lv)));
                        cankaoSolid3d3.TransformBy(Matrix3d.Rotation(jiaodu, Vector3d.ZAxis, new Point3d(0, 0, lv)));
                        acBlkTblRec.AppendEntity(cankaoSolid3d3);
                        trans.AddNewlyCreatedDBObject(cankaoSolid3d3, true);
                    }
                    // The loop stops one step short of the top, so one more copy is placed at the
                    // full rise and full twist, where the helices end.
                    Solid3d cankaoSolid3d4 = cankaoSolid3d2.Clone() as Solid3d;
                    cankaoSolid3d4.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight)));
                    cankaoSolid3d4.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, dafangHeight)));
                    acBlkTblRec.AppendEntity(cankaoSolid3d4);
                    trans.AddNewlyCreatedDBObject(cankaoSolid3d4, true);

                    #endregion
                    #region 大方

                    // A fixed 100 by 80 rectangle centred on the origin, independent of the XML
                    // values. It is swept along the inner helix and along pHelix2, the unshifted
                    // outer copy.
                    Polyline polyLine = new Polyline();
                    polyLine.AddVertexAt(0, new Point2d(-50, -40), 0, 0, 0);
                    polyLine.AddVertexAt(1, new Point2d(50, -40), 0, 0, 0);
                    polyLine.AddVertexAt(2, new Point2d(50, 40), 0, 0, 0);
                    polyLine.AddVertexAt(3, new Point2d(-50, 40), 0, 0, 0);
                    polyLine.Closed = true;

                    Solid3d dafangSolid3d = new Solid3d();
                    dafangSolid3d.CreateSweptSolid(polyLine, cankaoHelix, cankaoSweepOptionsBuilder.ToSweepOptions());
                    acBlkTblRec.AppendEntity(dafangSolid3d);
                    trans.AddNewlyCreatedDBObject(dafangSolid3d, true);
                    Solid3d dafangSolid3d1 = new Solid3d();
                    dafangSolid3d1.CreateSweptSolid(polyLine, pHelix2, cankaoSweepOptionsBuilder.ToSweepOptions());
                    acBlkTblRec.AppendEntity(dafangSolid3d1);
                    trans.AddNewlyCreatedDBObject(dafangSolid3d1, true);
                    // A trapezoid centred on the origin and jinguandaoOutDiameter wide in X. Its
                    // left edge has half-height guandaoshengduKuandu/2 and its right edge
                    // half-height guandaoshengduChang/2. It is extruded jinguandaoinDiameter up Z;
                    // the extruded solid is only a template and is never appended itself.
                    Polyline polyline1 = new Polyline();
                    polyline1.AddVertexAt(0, new Point2d(-jinguandaoOutDiameter / 2, -guandaoshengduKuandu / 2), 0, 0, 0);
                    polyline1.AddVertexAt(1, new Point2d(jinguandaoOutDiameter / 2, -0.5 * guandaoshengduChang), 0, 0, 0);
                    polyline1.AddVertexAt(2, new Point2d(jinguandaoOutDiameter / 2, 0.5 * guandaoshengduChang), 0, 0, 0);
                    polyline1.AddVertexAt(3, new Point2d(-jinguandaoOutDiameter / 2, guandaoshengduKuandu / 2), 0, 0, 0);
                    polyline1.Closed = true;

                    Solid3d guandaofenliu = new Solid3d();
                    guandaofenliu.CreateExtrudedSolid(polyline1, new Vector3d(0, 0, jinguandaoinDiameter), new SweepOptions());

                    // Copies are placed at every baohudanHeight step strictly between z 0 and the
                    // rise. Example: a rise of 3000 and a step of 500 give a bound of 6, so i runs
                    // 1 to 5 at z 500 to 2500. A step of 0 makes Convert.ToInt32 throw on the
                    // non-finite quotient, ending in the catch.
                    for (int i = 1; i < Convert.ToInt32(dafangHeight / baohudanHeight); i++) {
                        Solid3d guandaofenliu1 = guandaofenliu.Clone() as Solid3d;
                        double lv = baohudanHeight * i;
                        double jiaodu = lv * cankaoHeight * Math.PI / (180 * dafangHeight);
                        // Each copy is moved to the radius midway between the two helices, at the
                        // helix angle for its height. It is then rotated by that angle about a
                        // vertical axis through its own new centre, so it turns in place to follow
                        // the helix instead of orbiting the origin again.
                        double guandaofenliux = (cankaoDiameter / 2 + jinguandaoHeight + jinguandaoOutDiameter / 2) * Math.Cos(jiaodu);
                        double guandaofenliuy = (cankaoDiameter / 2 + jinguandaoHeight + jinguandaoOutDiameter / 2) * Math.Sin(jiaodu);
                        guandaofenliu1.TransformBy(Matrix3d.Displacement(new Vector3d(guandaofenliux, guandaofenliuy, lv)));
                        guandaofenliu1.TransformBy(Matrix3d.Rotation(jiaodu, Vector3d.ZAxis, new Point3d(guandaofenliux, guandaofenliuy, lv)));
                        acBlkTblRec.AppendEntity(guandaofenliu1);
                        trans.AddNewlyCreatedDBObject(guandaofenliu1, true);
                    }
                    #endregion

                    #region 关盾升顶

                    // CreateBox centres the box on the origin. The shift of -(Out/2 + jh) in X and
                    // 500 in Y puts its +X face on x = 0 and makes it span y 0 to 1000. The box is
                    // then turned by the full twist about the Z axis and moved to pHelix2's end
                    // point in XY. Its height is set so its base, jinguandaoinDiameter/2 below its
                    // centre, sits at the top of the rise.
                    Solid3d cuboid = new Solid3d();
                    cuboid.CreateBox(jinguandaoOutDiameter + 2 * jinguandaoHeight, 1000, jinguandaoinDiameter);
                    double gshdJ = pHelix2.EndPoint.X;
                    double gshdW = pHelix2.EndPoint.Y;
                    cuboid.TransformBy(Matrix3d.Displacement(new Vector3d(-(jinguandaoOutDiameter / 2 + jinguandaoHeight), 500, 0)));
                    cuboid.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                    cuboid.TransformBy(Matrix3d.Displacement(new Vector3d(gshdJ, gshdW, dafangHeight + jinguandaoinDiameter / 2)));
                    acBlkTblRec.AppendEntity(cuboid);
                    trans.AddNewlyCreatedDBObject(cuboid, true);

                    // These four solids are copies of the vertical rod template. Each is offset
                    // from (R,0) by its own X and Y, turned by the full twist about the Z axis,
                    // then lifted to the same height as the box centre.
                    Solid3d cuboid1 = (Solid3d)cankaoSolid3d2.Clone();
                    cuboid1.TransformBy(Matrix3d.Displacement(new Vector3d(-guandaoshengduPa, 20, 0)));
                    cuboid1.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                    cuboid1.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight + jinguandaoinDiameter / 2)));
                    acBlkTblRec.AppendEntity(cuboid1);
                    trans.AddNewlyCreatedDBObject(cuboid1, true);

                    Solid3d cuboid2 = (Solid3d)cankaoSolid3d2.Clone();
                    cuboid2.TransformBy(Matrix3d.Displacement(new Vector3d(-guandaoshengduPa, 1000, 0)));
                    cuboid2.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                    cuboid2.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight + jinguandaoinDiameter / 2)));
                    acBlkTblRec.AppendEntity(cuboid2);
                    trans.AddNewlyCreatedDBObject(cuboid2, true);

                    Solid3d cuboid21 = (Solid3d)cankaoSolid3d2.Clone();
                    cuboid21.TransformBy(Matrix3d.Displacement(new Vector3d(-guandaoshengduPa - jinguandaoOutDiameter / 2 - jinguandaoHeight, 1000, 0)));
                    cuboid21.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                    cuboid21.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight + jinguandaoinDiameter / 2)));
                    acBlkTblRec.AppendEntity(cuboid21);
                    trans.AddNewlyCreatedDBObject(cuboid21, true);

                    Solid3d cuboid22 = (Solid3d)cankaoSolid3d2.Clone();
                    cuboid22.TransformBy(Matrix3d.Displacement(new Vector3d(guandaoshengduPa - jinguandaoOutDiameter - 2 * jinguandaoHeight, 1000, 0)));
                    cuboid22.TransformBy(Matrix3d.Rotation(cankaoHeight * Math.PI / 180, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                    cuboid22.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight + jinguandaoinDiameter / 2)));
                    acBlkTblRec.AppendEntity(cuboid22);
                    trans.AddNewlyCreatedDBObject(cuboid22, true);

                    // Max + (Min − Max)/2 is the centre of each bounding box. The centres of
                    // cuboid1, cuboid2 and cuboid22 give the XY of the three path points; cuboid21
                    // contributes none.
                    Extents3d curve = cuboid1.GeometricExtents;
                    Point3d pPoint4 = curve.MaxPoint + (curve.MinPoint - curve.MaxPoint) / 2;
                    Extents3d curve1 = cuboid2.GeometricExtents;
                    Extents3d curve2 = cuboid22.GeometricExtents;
                    Point3d pPoint1 = curve1.MaxPoint + (curve1.MinPoint - curve1.MaxPoint) / 2;
                    Point3d pPoint2 = curve2.MaxPoint + (curve2.MinPoint - curve2.MaxPoint) / 2;

                    Point3dCollection pPoint3d = new Point3dCollection();

                    // All three points share one height, guandaofenliuKuandu above the box centre.
                    // The open polyline is therefore a flat path of two straight segments, along
                    // which the circle of diameter guandaoshengduGao is swept.
                    pPoint3d.Add(new Point3d(pPoint4.X, pPoint4.Y, dafangHeight + guandaofenliuKuandu + jinguandaoinDiameter / 2));
                    pPoint3d.Add(new Point3d(pPoint1.X, pPoint1.Y, dafangHeight + guandaofenliuKuandu + jinguandaoinDiameter / 2));
                    pPoint3d.Add(new Point3d(pPoint2.X, pPoint2.Y, dafangHeight + guandaofenliuKuandu + jinguandaoinDiameter / 2));
                    Polyline3d polyLine3d = new Polyline3d(Poly3dType.SimplePoly, pPoint3d, false);
                    Solid3d guandunshengdingsolid = new Solid3d();
                    guandunshengdingsolid.CreateSweptSolid(cankaoCircle, polyLine3d, cankaoSweepOptionsBuilder.ToSweepOptions());

                    acBlkTblRec.AppendEntity(guandunshengdingsolid);
                    trans.AddNewlyCreatedDBObject(guandunshengdingsolid, true);
                    // The copy is lowered by 0.382 of guandaofenliuKuandu, the same offset used
                    // for the arc pair below.
                    Solid3d guandunshengdingsolid1 = guandunshengdingsolid.Clone() as Solid3d;
                    guandunshengdingsolid1.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, -guandaofenliuKuandu * 0.382)));
                    acBlkTblRec.AppendEntity(guandunshengdingsolid1);
                    trans.AddNewlyCreatedDBObject(guandunshengdingsolid1, true);

                    #endregion
                    #region 关盾

                    // Angle of a 1000-long chord on the reference circle, in radians; a diameter
                    // under 1000 makes Asin return NaN. The arc below starts this far past the
                    // full twist angle.
                    double guandunPa = 2 * Math.Asin(1000 / cankaoDiameter);//弧度
                    double guandunRawPa = cankaoHeight * Math.PI / 180 + guandunPa;
                    double guandunxuanZhuanPa;
                    // The arc spans guandaofenliuGao degrees, unless that span plus the chord
                    // angle would exceed a full circle; then it is cut to 2π minus the chord
                    // angle. Example with a chord angle of 0.5 rad: 90° gives 2π − 1.571 = 4.71 >
                    // 0.5, so the span is 1.571 rad; 350° gives 2π − 6.109 = 0.175 < 0.5, so the
                    // span becomes 5.783 rad. With a NaN chord angle the comparison is false and
                    // the second branch runs.
                    if (2 * Math.PI - guandaofenliuGao * Math.PI / 180 > guandunPa) {
                        guandunxuanZhuanPa = guandunRawPa + guandaofenliuGao * Math.PI / 180;
                    }
                    else {
                        guandunxuanZhuanPa = guandunRawPa + 2 * Math.PI - guandunPa;
                    }
                    // Arc angles are in radians, counter-clockwise from +X. The arc's radius is
                    // guandaoshengduGao inside the reference circle, and it is raised to the same
                    // height as the upper three-point path.
                    Arc arc = new Arc(new Point3d(0, 0, 0), cankaoDiameter / 2 - guandaoshengduGao, guandunRawPa, guandunxuanZhuanPa);
                    arc.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, dafangHeight + guandaofenliuKuandu)));
                    Solid3d guandun = new Solid3d();
                    guandun.CreateSweptSolid(cankaoCircle, arc, cankaoSweepOptionsBuilder.ToSweepOptions());

                    acBlkTblRec.AppendEntity(guandun);
                    trans.AddNewlyCreatedDBObject(guandun, true);

                    Solid3d guandun1 = guandun.Clone() as Solid3d;
                    guandun1.TransformBy(Matrix3d.Displacement(new Vector3d(0, 0, -0.382 * guandaofenliuKuandu)));
                    acBlkTblRec.AppendEntity(guandun1);
                    trans.AddNewlyCreatedDBObject(guandun1, true);

                    // Equal radii make the frustum a cylinder of height guandaofenliuKuandu
                    // centred on the origin. Raising its centre by dafangHeight +
                    // 0.5·guandaofenliuKuandu makes it span dafangHeight to dafangHeight +
                    // guandaofenliuKuandu.
                    Solid3d guandunZhu = new Solid3d();
                    guandunZhu.CreateFrustum(guandaofenliuKuandu, guandaoshengduPa / 2, guandaoshengduPa / 2, guandaoshengduPa / 2);
                    // The count is the arc span divided by the rod spacing, rounded. Each copy is
                    // placed at the arc's start point in XY, then turned j·cankaoPa about the Z
                    // axis through the origin, stepping it along the arc. Example: a span of 1.571
                    // rad with a spacing of 0.1 rad gives 16 copies, the last at 1.5 rad.
                    for (int j = 0; j < Convert.ToInt32((guandunxuanZhuanPa - guandunRawPa) / cankaoPa); j++) {
                        Solid3d guandunZhu1 = (Solid3d)guandunZhu.Clone();
                        double jiao = cankaoPa * j;
                        double lv = arc.StartPoint.X;
                        double W = arc.StartPoint.Y;
                        double h = dafangHeight + 0.5 * guandaofenliuKuandu;
                        guandunZhu1.TransformBy(Matrix3d.Displacement(new Vector3d(lv, W, h)));
                        guandunZhu1.TransformBy(Matrix3d.Rotation(jiao, Vector3d.ZAxis, new Point3d(0, 0, 0)));
                        acBlkTblRec.AppendEntity(guandunZhu1);
                        trans.AddNewlyCreatedDBObject(guandunZhu1, true);
                    }

                    // The template itself becomes the rod at the arc's far end, since rounding the
                    // count keeps the last loop copy short of the full span.
                    guandunZhu.TransformBy(Matrix3d.Displacement(new Vector3d(arc.EndPoint.X, arc.EndPoint.Y, dafangHeight + 0.5 * guandaofenliuKuandu)));
                    acBlkTblRec.AppendEntity(guandunZhu);
                    trans.AddNewlyCreatedDBObject(guandunZhu, true);

                    #endregion

                    // Mirroring runs last, after every entity is appended, so it reflects the
                    // whole assembly across the YZ plane (x becomes −x). Enumerating the record
                    // yields every appended id, and each entity is opened for write.
                    if (isFangshenDaofenliu) {
                        foreach (ObjectId id in acBlkTblRec) {
                            Entity ent = trans.GetObject(id, OpenMode.ForWrite) as Entity;
                            ent.TransformBy(Matrix3d.Mirroring(new Plane(new Point3d(0, 0, 0), Vector3d.XAxis)));
                        }
                    }
                    // Only this Commit makes the block and its contents permanent. Leaving the
                    // using block any other way, including through the exception path, disposes
                    // the transaction and discards them.
                    trans.Commit();
                }
                return result;
            }
            catch (Exception) {
                // This catches every exception type, from XML lookup and number parsing to
                // geometry creation, and reports all of them with the same alert.
                AcTcMgd.ShowAlertDialog("危险数据请重新配置。。。。。。");
                return ObjectId.Null;
            }
        }
    }
}
