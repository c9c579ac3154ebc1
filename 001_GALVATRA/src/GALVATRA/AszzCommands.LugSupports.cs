/*
 * Builds a new block definition in the active AutoCAD drawing from 3D solids: one assembly of
 * plates, copied around a common center. It returns the block's ObjectId, or ObjectId.Null on a
 * name clash or when the dialog gives a count of zero. The method locks the document, opens one
 * transaction and adds an empty block record under a GUID-suffixed name. It then shows
 * SupportSettingsForm modally and reads its static settings: a nominal diameter, a copy count, a
 * size number and a type string. Type and size pick a row of fixed dimensions, from which it
 * models a flat box with one or two round holes, two mirrored five-sided plates, a curved shell
 * segment and, for some sizes, a small top box. Each part is copied with CopyEntitiesAlongArray,
 * and all of it is committed at the end, so an early return writes nothing.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace GALVATRA
{
	public partial class AszzCommands
	{
		/// <summary>
		/// The entities go only into the new block record; no reference to the block is inserted
		/// here.
		/// </summary>
		private ObjectId CreateLugSupports()
		{
			Document acDoc = Application.DocumentManager.MdiActiveDocument;
			// Held until the method is left, by a return or an exception too.
			using DocumentLock ws = acDoc.LockDocument();
			Database acCurDb = acDoc.Database;
			Editor acCurEd = acDoc.Editor;
			ObjectId esId = ObjectId.Null;
			// checked turns integer overflow into an OverflowException; it has no effect on the
			// double arithmetic that makes up most of the geometry.
			checked
			{
				using (Transaction acTrans = acDoc.TransactionManager.StartTransaction())
				{
					// Opened for write because a new record is added to it.
					BlockTable acBlkTbl = acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForWrite) as BlockTable;
					BlockTableRecord acBlkTblRec = new BlockTableRecord();
					acBlkTblRec.Origin = new Point3d(0.0, 0.0, 0.0);
					// The GUID suffix gives each call a new name, so the Has check below only
					// fires if a record of that exact name is already present.
					string es_name = ResourceStrings.StringTable.GetString(15606) + Guid.NewGuid().ToString();
					if (acBlkTbl.Has(es_name))
					{
						acCurEd.WriteMessage(ResourceStrings.StringTable.GetString(15616));
						// Returning inside the using block disposes the transaction without
						// Commit, which aborts it, so nothing is written.
						return ObjectId.Null;
					}
					else
					{
						acBlkTblRec.Name = es_name;
						// The record is added to the table first, and its ObjectId is kept as the
						// method's result.
						esId = acBlkTbl.Add(acBlkTblRec);
						acTrans.AddNewlyCreatedDBObject(acBlkTblRec, true);
						// The modal dialog blocks until it is closed; its settings are then read
						// from static members of SupportSettingsForm, not from the dlgEszz
						// instance.
						SupportSettingsForm dlgEszz = new SupportSettingsForm();
						Application.ShowModalDialog(dlgEszz);
						double Dn = SupportSettingsForm.NominalDiameter;
						int ez_number = SupportSettingsForm.intEzNumber;
						// A count of zero is taken as a cancelled dialog.
						if (SupportSettingsForm.intEzNumber == 0)
						{
							// Leaving here disposes the uncommitted transaction, so the block
							// record already added to the table is rolled back.
							return ObjectId.Null;
						}
						else
						{
							int es_number = SupportSettingsForm.intEsNumber;
							string es_type = SupportSettingsForm.strEsType;
							// All sixteen dimensions start at zero, and any value a table case
							// does not set stays zero: hbj is set only in cases 4 to 8 of the
							// third table, h4 only in cases 6 to 8 of the first two and in every
							// case of the third. If es_type matches no table or es_number is
							// outside 1 to 8, every dimension stays zero.
							double h = 0.0;
							double D = 0.0;
							double H = 0.0;
							double b = 0.0;
							double hsj = 0.0;
							double h2 = 0.0;
							double d = 0.0;
							double c = 0.0;
							double N = 0.0;
							double b2 = 0.0;
							double t = 0.0;
							double l = 0.0;
							double l2 = 0.0;
							double h3 = 0.0;
							double h4 = 0.0;
							double hbj = 0.0;
							// Each of the three tables, chosen by comparing es_type with a
							// resource string, holds eight sizes picked by es_number. The first
							// two share most values and differ in h2, c, l2, in h4 for cases 6 to
							// 8 and in d for case 7, while the third has its own larger sizes.
							if (es_type == ResourceStrings.StringTable.GetString(15642))
							{
								switch (es_number)
								{
								case 1:
									h = 125.0;
									D = 100.0;
									H = 60.0;
									b = 6.0;
									hsj = 30.0;
									h2 = 80.0;
									d = 70.0;
									c = 4.0;
									N = 160.0;
									b2 = 125.0;
									t = 6.0;
									l = 20.0;
									l2 = 30.0;
									h3 = 24.0;
									break;
								case 2:
									h = 160.0;
									D = 125.0;
									H = 80.0;
									b = 8.0;
									hsj = 40.0;
									h2 = 100.0;
									d = 90.0;
									c = 5.0;
									N = 200.0;
									b2 = 160.0;
									t = 6.0;
									l = 24.0;
									l2 = 30.0;
									h3 = 24.0;
									break;
								case 3:
									h = 200.0;
									D = 160.0;
									H = 105.0;
									b = 10.0;
									hsj = 50.0;
									h2 = 125.0;
									d = 110.0;
									c = 6.0;
									N = 250.0;
									b2 = 200.0;
									t = 8.0;
									l = 30.0;
									l2 = 30.0;
									h3 = 30.0;
									break;
								case 4:
									h = 250.0;
									D = 200.0;
									H = 140.0;
									b = 14.0;
									hsj = 70.0;
									h2 = 160.0;
									d = 140.0;
									c = 8.0;
									N = 315.0;
									b2 = 250.0;
									t = 8.0;
									l = 40.0;
									l2 = 30.0;
									h3 = 30.0;
									break;
								case 5:
									h = 320.0;
									D = 250.0;
									H = 180.0;
									b = 16.0;
									hsj = 90.0;
									h2 = 200.0;
									d = 180.0;
									c = 10.0;
									N = 400.0;
									b2 = 320.0;
									t = 10.0;
									l = 48.0;
									l2 = 30.0;
									h3 = 30.0;
									break;
								case 6:
									h = 400.0;
									D = 320.0;
									H = 230.0;
									b = 20.0;
									hsj = 115.0;
									h2 = 250.0;
									d = 230.0;
									c = 12.0;
									N = 500.0;
									b2 = 400.0;
									t = 12.0;
									l = 60.0;
									l2 = 50.0;
									h3 = 36.0;
									h4 = 12.0;
									break;
								case 7:
									h = 480.0;
									D = 375.0;
									H = 280.0;
									b = 22.0;
									hsj = 130.0;
									h2 = 300.0;
									d = 280.0;
									c = 14.0;
									N = 600.0;
									b2 = 480.0;
									t = 14.0;
									l = 70.0;
									l2 = 50.0;
									h3 = 36.0;
									h4 = 14.0;
									break;
								case 8:
									h = 600.0;
									D = 480.0;
									H = 360.0;
									b = 26.0;
									hsj = 145.0;
									h2 = 380.0;
									d = 350.0;
									c = 16.0;
									N = 720.0;
									b2 = 600.0;
									t = 16.0;
									l = 72.0;
									l2 = 50.0;
									h3 = 36.0;
									h4 = 16.0;
									break;
								}
							}
							if (es_type == ResourceStrings.StringTable.GetString(15648))
							{
								switch (es_number)
								{
								case 1:
									h = 125.0;
									D = 100.0;
									H = 60.0;
									b = 6.0;
									hsj = 30.0;
									h2 = 160.0;
									d = 70.0;
									c = 5.0;
									N = 160.0;
									b2 = 125.0;
									t = 6.0;
									l = 20.0;
									l2 = 50.0;
									h3 = 24.0;
									break;
								case 2:
									h = 160.0;
									D = 125.0;
									H = 80.0;
									b = 8.0;
									hsj = 40.0;
									h2 = 180.0;
									d = 90.0;
									c = 6.0;
									N = 200.0;
									b2 = 160.0;
									t = 6.0;
									l = 24.0;
									l2 = 50.0;
									h3 = 24.0;
									break;
								case 3:
									h = 200.0;
									D = 160.0;
									H = 105.0;
									b = 10.0;
									hsj = 50.0;
									h2 = 205.0;
									d = 110.0;
									c = 8.0;
									N = 250.0;
									b2 = 200.0;
									t = 8.0;
									l = 30.0;
									l2 = 50.0;
									h3 = 30.0;
									break;
								case 4:
									h = 250.0;
									D = 200.0;
									H = 140.0;
									b = 14.0;
									hsj = 70.0;
									h2 = 290.0;
									d = 140.0;
									c = 10.0;
									N = 315.0;
									b2 = 250.0;
									t = 8.0;
									l = 40.0;
									l2 = 70.0;
									h3 = 30.0;
									break;
								case 5:
									h = 320.0;
									D = 250.0;
									H = 180.0;
									b = 16.0;
									hsj = 90.0;
									h2 = 330.0;
									d = 180.0;
									c = 12.0;
									N = 400.0;
									b2 = 320.0;
									t = 10.0;
									l = 48.0;
									l2 = 70.0;
									h3 = 30.0;
									break;
								case 6:
									h = 400.0;
									D = 320.0;
									H = 230.0;
									b = 20.0;
									hsj = 115.0;
									h2 = 380.0;
									d = 230.0;
									c = 14.0;
									N = 500.0;
									b2 = 400.0;
									t = 12.0;
									l = 60.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 14.0;
									break;
								case 7:
									h = 480.0;
									D = 375.0;
									H = 280.0;
									b = 22.0;
									hsj = 130.0;
									h2 = 430.0;
									d = 270.0;
									c = 16.0;
									N = 600.0;
									b2 = 480.0;
									t = 14.0;
									l = 70.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 16.0;
									break;
								case 8:
									h = 600.0;
									D = 480.0;
									H = 360.0;
									b = 26.0;
									hsj = 145.0;
									h2 = 510.0;
									d = 350.0;
									c = 18.0;
									N = 720.0;
									b2 = 600.0;
									t = 16.0;
									l = 72.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 18.0;
									break;
								}
							}
							if (es_type == ResourceStrings.StringTable.GetString(15654))
							{
								switch (es_number)
								{
								case 1:
									h = 200.0;
									D = 130.0;
									H = 80.0;
									b = 8.0;
									hsj = 40.0;
									h2 = 250.0;
									d = 80.0;
									c = 6.0;
									N = 260.0;
									b2 = 170.0;
									t = 6.0;
									l = 30.0;
									l2 = 50.0;
									h3 = 24.0;
									h4 = 8.0;
									break;
								case 2:
									h = 250.0;
									D = 160.0;
									H = 80.0;
									b = 12.0;
									hsj = 40.0;
									h2 = 280.0;
									d = 100.0;
									c = 6.0;
									N = 310.0;
									b2 = 210.0;
									t = 6.0;
									l = 30.0;
									l2 = 50.0;
									h3 = 24.0;
									h4 = 10.0;
									break;
								case 3:
									h = 300.0;
									D = 200.0;
									H = 105.0;
									b = 14.0;
									hsj = 50.0;
									h2 = 300.0;
									d = 130.0;
									c = 8.0;
									N = 370.0;
									b2 = 260.0;
									t = 8.0;
									l = 35.0;
									l2 = 50.0;
									h3 = 30.0;
									h4 = 12.0;
									break;
								case 4:
									h = 360.0;
									D = 250.0;
									H = 140.0;
									b = 18.0;
									hsj = 70.0;
									hbj = 90.0;
									h2 = 390.0;
									d = 170.0;
									c = 10.0;
									N = 430.0;
									b2 = 320.0;
									t = 8.0;
									l = 35.0;
									l2 = 70.0;
									h3 = 30.0;
									h4 = 12.0;
									break;
								case 5:
									h = 430.0;
									D = 300.0;
									H = 180.0;
									b = 22.0;
									hsj = 90.0;
									hbj = 120.0;
									h2 = 430.0;
									d = 210.0;
									c = 12.0;
									N = 510.0;
									b2 = 380.0;
									t = 10.0;
									l = 40.0;
									l2 = 70.0;
									h3 = 30.0;
									h4 = 14.0;
									break;
								case 6:
									h = 480.0;
									D = 360.0;
									H = 230.0;
									b = 24.0;
									hsj = 115.0;
									hbj = 160.0;
									h2 = 480.0;
									d = 260.0;
									c = 14.0;
									N = 570.0;
									b2 = 450.0;
									t = 12.0;
									l = 45.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 14.0;
									break;
								case 7:
									h = 540.0;
									D = 440.0;
									H = 280.0;
									b = 28.0;
									hsj = 130.0;
									hbj = 200.0;
									h2 = 530.0;
									d = 310.0;
									c = 16.0;
									N = 630.0;
									b2 = 540.0;
									t = 14.0;
									l = 45.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 16.0;
									break;
								case 8:
									h = 650.0;
									D = 540.0;
									H = 360.0;
									b = 30.0;
									hsj = 140.0;
									hbj = 280.0;
									h2 = 600.0;
									d = 400.0;
									c = 18.0;
									N = 750.0;
									b2 = 650.0;
									t = 16.0;
									l = 50.0;
									l2 = 100.0;
									h3 = 36.0;
									h4 = 18.0;
									break;
								}
							}
							// CreateBox centers the box on the origin, so it spans ±H/2 in X, ±D/2
							// in Y and ±b/2 in Z.
							Solid3d jcBig = new Solid3d();
							jcBig.CreateBox(H, D, b);
							Solid3d jcJs = new Solid3d();
							// With equal radii this is a cylinder of radius h3/2 and height 3b
							// centered on the origin; after the move below it runs from z = −2.5b
							// to 0.5b and so cuts through the whole plate thickness.
							jcJs.CreateFrustum(3.0 * b, 0.5 * h3, 0.5 * h3, 0.5 * h3);
							if (es_type == ResourceStrings.StringTable.GetString(15660) && es_number > 3)
							{
								// Gives two holes hbj apart, both at x = 0.5H − hsj: this one at y
								// = +hbj/2, and the clone, moved by −hbj in Y, at y = −hbj/2. For
								// example, hbj = 90 puts them at ±45.
								jcJs.TransformBy(Matrix3d.Displacement(new Point3d(0.5 * H - hsj, 0.5 * hbj, -b) - Point3d.Origin));
								Solid3d jcjs3 = jcJs.Clone() as Solid3d;
								jcjs3.TransformBy(Matrix3d.Displacement(new Point3d(0.5 * H - hsj, -hbj, -b) - new Point3d(0.5 * H - hsj, 0.0, -b)));
								jcBig.BooleanOperation(BooleanOperationType.BoolSubtract, jcJs);
								jcBig.BooleanOperation(BooleanOperationType.BoolSubtract, jcjs3);
								jcjs3.Dispose();
							}
							else
							{
								// Gives one hole on the plate's centerline y = 0; with the first
								// table, size 1 (H = 60, hsj = 30), it lands at x = 0.
								jcJs.TransformBy(Matrix3d.Displacement(new Point3d(0.5 * H - hsj, 0.0, -b) - Point3d.Origin));
								jcBig.BooleanOperation(BooleanOperationType.BoolSubtract, jcJs);
							}
							// The hole tools are never added to the database.
							jcJs.Dispose();
							acBlkTblRec.AppendEntity(jcBig);
							acTrans.AddNewlyCreatedDBObject(jcBig, true);
							// A closed 3D polyline traces the outline of one side plate; it only
							// serves to build a region and is erased once the region exists.
							Polyline3d lj = new Polyline3d();
							lj.SetDatabaseDefaults();
							acBlkTblRec.AppendEntity(lj);
							lj.Closed = true;
							acTrans.AddNewlyCreatedDBObject(lj, true);
							Point3dCollection lj_Points = new Point3dCollection();
							// Five points are stored as x, y, z triples; the loop sets every y to
							// −d/2, so the outline lies in the plane y = −d/2.
							double[] ribCoordinates = new double[15];
							for (int j = 1; j <= 13; j += 3)
							{
								ribCoordinates[j] = -0.5 * d;
							}
							ribCoordinates[0] = 0.5 * H;
							// Only for this type does the first point's height follow l2;
							// otherwise it is fixed at 30 above the plate's top face at 0.5b.
							if (es_type == ResourceStrings.StringTable.GetString(15666))
							{
								ribCoordinates[2] = 0.5 * b + l2;
							}
							else
							{
								ribCoordinates[2] = 0.5 * b + 30.0;
							}
							ribCoordinates[3] = 0.5 * H;
							ribCoordinates[5] = 0.5 * b;
							ribCoordinates[6] = 0.5 * H - h2;
							ribCoordinates[8] = 0.5 * b;
							ribCoordinates[9] = 0.5 * H - h2;
							ribCoordinates[11] = h - 0.5 * b;
							ribCoordinates[12] = 0.5 * H - h2 + l2;
							ribCoordinates[14] = h - 0.5 * b;
							// Traced for the first table, size 1, with the other type, the points
							// are (30, −35, 33), (30, −35, 3), (−50, −35, 3), (−50, −35, 122) and
							// (−20, −35, 122); closing the polyline adds the slanted edge back to
							// the first point.
							for (int i = 1; i <= 13; i += 3)
							{
								lj_Points.Add(new Point3d(ribCoordinates[i - 1], ribCoordinates[i], ribCoordinates[i + 1]));
							}
							foreach (Point3d Pt in lj_Points)
							{
								PolylineVertex3d Pol3dVet = new PolylineVertex3d(Pt);
								lj.AppendVertex(Pol3dVet);
								acTrans.AddNewlyCreatedDBObject(Pol3dVet, true);
							}
							DBObjectCollection lj_Dbs = new DBObjectCollection();
							lj_Dbs.Add(lj);
							// Only the first region returned is used, and erasing the polyline
							// right after leaves just the extruded solid in the block.
							DBObjectCollection lj_Dbs2 = Region.CreateFromCurves(lj_Dbs);
							lj.Erase();
							Region regGBlj = lj_Dbs2[0] as Region;
							Solid3d jcGBlj = new Solid3d();
							jcGBlj.SetDatabaseDefaults();
							// Extruded by the thickness c with no taper.
							jcGBlj.Extrude(regGBlj, c, 0.0);
							DisposeAll(lj_Dbs2);
							acBlkTblRec.AppendEntity(jcGBlj);
							acTrans.AddNewlyCreatedDBObject(jcGBlj, true);
							Solid3d jcGBlj2 = jcGBlj.Clone() as Solid3d;
							// The plane through the origin, the X axis and the Z axis is y = 0, so
							// the mirrored copy lies at y = +d/2 and the pair is symmetric about
							// the plate's centerline.
							Plane mirrorPlane = new Plane(new Point3d(0.0, 0.0, 0.0), new Point3d(1.0, 0.0, 0.0), new Point3d(0.0, 0.0, 1.0));
							jcGBlj2.TransformBy(Matrix3d.Mirroring(mirrorPlane));
							acBlkTblRec.AppendEntity(jcGBlj2);
							acTrans.AddNewlyCreatedDBObject(jcGBlj2, true);
							double x = 0.0;
							double y = 0.0;
							double z = 0.0;
							// Places the center of the circle of radius Dn/2 so that the circle
							// crosses x = 0.5H − h2 at y = ±(0.5d + c). For example, the first
							// table, size 1, with Dn = 300 gives asin(39/150), cos ≈ 0.966 and x ≈
							// 30 − 80 − 144.8 ≈ −194.8. Asin needs 0.5d + c ≤ 0.5Dn; otherwise it
							// yields NaN, and so does x.
							x = 0.5 * H - h2 - 0.5 * Dn * Math.Cos(Math.Asin((0.5 * d + c) / (0.5 * Dn)));
							y = 0.0;
							// Chosen so that z + N = h + l − 0.5b, which is l past the side
							// plates' top edge at h − 0.5b; the first table, size 1, gives z =
							// −18.
							z = -(0.5 * b + N - h - l);
							Point3d cir = new Point3d(x, y, z);
							double bhj1 = 0.0;
							double bhj2 = 0.0;
							// Simplifies to −b2/Dn radians, so the outer arc spans 2·b2/Dn radians
							// and its length at radius Dn/2 is exactly b2; for example, b2 = 125
							// and Dn = 300 give ±0.417 rad.
							bhj1 = -90.0 * b2 / (Math.PI / 2.0 * Dn) * Math.PI / 180.0;
							bhj2 = -bhj1;
							Arc Arc1 = new Arc(cir, 0.5 * Dn, bhj1, bhj2);
							Arc1.SetDatabaseDefaults();
							// The inner arc is t smaller in radius, and the two joining lines
							// close the ring segment so that CreateFromCurves can form one region.
							Arc Arc2 = new Arc(cir, 0.5 * Dn - t, bhj1, bhj2);
							Arc2.SetDatabaseDefaults();
							Line lineup = new Line(Arc1.StartPoint, Arc2.StartPoint);
							lineup.SetDatabaseDefaults();
							Line linedown = new Line(Arc1.EndPoint, Arc2.EndPoint);
							linedown.SetDatabaseDefaults();
							DBObjectCollection lj_Dbs3 = new DBObjectCollection();
							lj_Dbs3.Add(lineup);
							lj_Dbs3.Add(linedown);
							lj_Dbs3.Add(Arc1);
							lj_Dbs3.Add(Arc2);
							DBObjectCollection lj_Dbs4 = Region.CreateFromCurves(lj_Dbs3);
							Region regGBhj = lj_Dbs4[0] as Region;
							Solid3d jcGBhj = new Solid3d();
							jcGBhj.SetDatabaseDefaults();
							// Extruded by N; the arcs, the lines and the regions are then passed
							// to DisposeAll, since none of them is added to the database.
							jcGBhj.Extrude(regGBhj, N, 0.0);
							DisposeAll(lj_Dbs3);
							DisposeAll(lj_Dbs4);
							acBlkTblRec.AppendEntity(jcGBhj);
							acTrans.AddNewlyCreatedDBObject(jcGBhj, true);
							// The block's base point is the shell's center moved by −t in X, and
							// the same point is the center for every CopyEntitiesAlongArray call
							// below.
							acBlkTblRec.Origin = new Point3d(x - t, y, z);
							Solid3d jcbhj = new Solid3d();
							// The top box is built for sizes above 5 of any type, and for sizes 4
							// and 5 only when es_type matches this string. It is l2 long, D wide
							// and h4 thick, sits on the side plates' top edge at z = h − 0.5b and
							// spans x from 0.5H − h2 to 0.5H − h2 + l2.
							if (es_number > 5 || (es_number > 3 && es_type == ResourceStrings.StringTable.GetString(15672)))
							{
								jcbhj.SetDatabaseDefaults();
								jcbhj.CreateBox(l2, D, h4);
								jcbhj.TransformBy(Matrix3d.Displacement(new Point3d(0.5 * H - h2 + 0.5 * l2, 0.0, h - 0.5 * b + 0.5 * h4) - Point3d.Origin));
								acBlkTblRec.AppendEntity(jcbhj);
								acTrans.AddNewlyCreatedDBObject(jcbhj, true);
								// Only indexes 1 to ez_number − 1 of the returned array are
								// appended, since the source solid was already appended above.
								Entity[] jcbhj2s = CopyEntitiesAlongArray(jcbhj, acBlkTblRec.Origin, ez_number, 2.0 * Math.PI);
								for (int k = 1; k < ez_number; k++)
								{
									acBlkTblRec.AppendEntity(jcbhj2s[k]);
									acTrans.AddNewlyCreatedDBObject(jcbhj2s[k], true);
								}
							}
							// Each set is rotated about the same origin, so all the parts of one
							// support stay together.
							Entity[] jcBigs = CopyEntitiesAlongArray(jcBig, acBlkTblRec.Origin, ez_number, 2.0 * Math.PI);
							Entity[] jcGBljs = CopyEntitiesAlongArray(jcGBlj, acBlkTblRec.Origin, ez_number, 2.0 * Math.PI);
							Entity[] jcGBlj2s = CopyEntitiesAlongArray(jcGBlj2, acBlkTblRec.Origin, ez_number, 2.0 * Math.PI);
							Entity[] jcGBhjs = CopyEntitiesAlongArray(jcGBhj, acBlkTblRec.Origin, ez_number, 2.0 * Math.PI);
							// Index 0 is skipped here too, since jcBig, jcGBlj, jcGBlj2 and jcGBhj
							// were each appended when built; with ez_number = 1 the loop does not
							// run and only the single set remains.
							for (int m = 1; m < ez_number; m++)
							{
								acBlkTblRec.AppendEntity(jcBigs[m]);
								acBlkTblRec.AppendEntity(jcGBljs[m]);
								acBlkTblRec.AppendEntity(jcGBlj2s[m]);
								acTrans.AddNewlyCreatedDBObject(jcBigs[m], true);
								acTrans.AddNewlyCreatedDBObject(jcGBljs[m], true);
								acTrans.AddNewlyCreatedDBObject(jcGBlj2s[m], true);
								acBlkTblRec.AppendEntity(jcGBhjs[m]);
								acTrans.AddNewlyCreatedDBObject(jcGBhjs[m], true);
							}
							// Commit writes the block record and every appended entity at once; an
							// exception before this line leaves the transaction uncommitted, so
							// nothing from this call remains.
							acTrans.Commit();
						}
					}
				}
			}
			// esId is set only after the name check, so on this path it holds the committed
			// block's id.
			return esId;
		}
	}
}
