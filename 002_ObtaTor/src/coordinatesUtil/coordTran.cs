/*
 * These are static AutoCAD helpers for coordinate conversion, midpoints, a user coordinate system
 * and segment-intersection tests. TranslateCoordinates passes a point and two integer
 * coordinate-system codes to the native acedTrans routine. Both NewUcs overloads create or reuse
 * the UCS record "regArrowUcs", copy an entity's position and axes into it, and make it current in
 * the active viewport. Each overload does this inside its own transaction on the active document
 * and writes any failure to the editor. The intersection tests work in X and Y only, using either
 * plain determinant arithmetic or temporary entities with IntersectWith.
 */
using System;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

using System.Runtime.InteropServices;

namespace coordinatesUtil
{
    /// <summary>
    /// 坐标转换功能类
    /// </summary>
    public class coordTran
    {
        /// <summary>
        /// 坐标转换辅助数据类型
        /// </summary>
        private const short RTSHORT = 5003;

        /// <summary>
        /// 通过非托管代码acedTrans，进行坐标系转换
        /// </summary>
        /// <param name="point"></param>
        /// <param name="fromRbp"></param>
        /// <param name="toRbp"></param>
        /// <param name="displacement"></param>
        /// <param name="newPoint"></param>
        /// <returns></returns>
        [DllImport("accore.dll", EntryPoint = "acedTrans", CallingConvention = CallingConvention.Cdecl)]
        static extern int acedTrans(
          double[] point,
          IntPtr fromRbp,
          IntPtr toRbp,
          int displacement,
          double[] newPoint
        );

        /// <summary>
        /// 坐标系转换公共方法
        /// </summary>
        /// <param name="originalPoint"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns></returns>
        public static Point3d TranslateCoordinates(
          Point3d originalPoint, int from, int to)
        {
            // acedTrans writes the converted X, Y and Z into this three-element array, and the
            // from and to codes travel as single Int16 result-buffer entries.
            double[] result = new double[3];
            using ResultBuffer rbf = new ResultBuffer(
              new TypedValue((int)LispDataType.Int16, from)
            );
            using ResultBuffer rbt = new ResultBuffer(
              new TypedValue((int)LispDataType.Int16, to)
            );
            // The using declarations keep both buffers alive until the method returns, so their
            // unmanaged pointers stay valid during the native call; a displacement flag of 0 makes
            // acedTrans treat the input as a point rather than a vector.
            acedTrans(originalPoint.ToArray(), rbf.UnmanagedObject, rbt.UnmanagedObject, 0, result);
            // Point3d builds the result from the first three array elements, which hold the X, Y
            // and Z that acedTrans wrote.
            return new Point3d(result);
        }

        /// <summary>
        /// 计算两点间的中点
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static Point3d midPoint(Point3d p1, Point3d p2)
        {
            // Each coordinate is averaged on its own, so (0,0,0) and (2,4,6) give (1,2,3).
            return new Point3d((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
        }

        /// <summary>
        /// 创建新的坐标系
        /// </summary>
        /// <param name="oid"></param>
        public static void NewUcs(ObjectId oid)
        {
            //获取autocad当前文档
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;//文档对象

            Editor ed = doc.Editor;//编辑器对象

            Database db = doc.Database;//数据库对象
            // 启动事务
            try
            {
                // If any step throws, the transaction is disposed without Commit, so a
                // half-written UCS record or viewport change is rolled back and only the message
                // below remains.
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    //获取坐标系表
                    UcsTable ut = (acTrans.GetObject(db.UcsTableId, OpenMode.ForRead) as UcsTable);
                    // 判断坐标系表记录是否存在，不存在则创建新的坐标系表记录
                    UcsTableRecord utRecord;
                    // Looking the record up by name means repeated calls overwrite the same
                    // "regArrowUcs" instead of adding new records.
                    if (!ut.Has("regArrowUcs"))
                    {
                        utRecord = new UcsTableRecord();
                        utRecord.Name = "regArrowUcs";
                        // The table was opened for read, and Add needs write access, so it is
                        // upgraded only on this branch where a record is actually added.
                        ut.UpgradeOpen();//升级打开
                        ut.Add(utRecord);
                        // Registering the new record with the transaction lets it be committed or
                        // discarded together with the other changes.
                        acTrans.AddNewlyCreatedDBObject(utRecord, true);
                    }
                    else
                    {
                        utRecord = (acTrans.GetObject(ut["regArrowUcs"], OpenMode.ForWrite)) as UcsTableRecord;
                    }
                    //获取图形对象
                    Entity ent = (acTrans.GetObject(oid, OpenMode.ForRead)) as Entity;

                    // 将图形对象的位置、旋转参数传递给坐标系表记录

                    utRecord.Origin = ent.GeometricExtents.MaxPoint;
                    // The origin set just above is the maximum corner of the entity's bounding
                    // box, so extents from (0,0,0) to (10,5,0) put the origin at (10,5,0); the
                    // axes come from the entity's own coordinate system.
                    utRecord.XAxis = ent.Ecs.CoordinateSystem3d.Xaxis;
                    utRecord.YAxis = ent.Ecs.CoordinateSystem3d.Yaxis;

                    // The active viewport record must be open for write because the icon flags and
                    // the current UCS are set on it.
                    ViewportTableRecord vptr = (acTrans.GetObject(ed.ActiveViewportId, OpenMode.ForWrite)) as ViewportTableRecord;
                    vptr.IconAtOrigin = true;
                    vptr.IconEnabled = true;
                    vptr.SetUcs(utRecord.ObjectId);
                    // The viewport record was changed in the database, and this call pushes those
                    // changes to the tiled viewports on screen.
                    ed.UpdateTiledViewportsFromDatabase();

                    // 提交事务
                    acTrans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // The exception is reported in the command line rather than rethrown, so callers
                // get no sign of failure.
                ed.WriteMessage("坐标系创建失败，失败原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 创建坐标系
        /// </summary>
        /// <param name="ent"></param>
        public static void NewUcs(Entity ent)
        {
            //获取autocad当前文档
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;//文档对象

            Editor ed = doc.Editor;//编辑器对象

            Database db = doc.Database;//数据库对象
            // 启动事务
            try
            {
                // Unlike the ObjectId overload, the entity is passed in already open and is only
                // read here, not opened through this transaction.
                using (Transaction acTrans = db.TransactionManager.StartTransaction())
                {
                    //获取坐标系表
                    UcsTable ut = (acTrans.GetObject(db.UcsTableId, OpenMode.ForRead) as UcsTable);
                    // 判断坐标系表记录是否存在，不存在则创建新的坐标系表记录
                    UcsTableRecord utRecord;
                    if (!ut.Has("regArrowUcs"))
                    {
                        utRecord = new UcsTableRecord();
                        utRecord.Name = "regArrowUcs";
                        ut.UpgradeOpen();//升级打开
                        ut.Add(utRecord);
                        acTrans.AddNewlyCreatedDBObject(utRecord, true);
                    }
                    else
                    {
                        utRecord = (acTrans.GetObject(ut["regArrowUcs"], OpenMode.ForWrite)) as UcsTableRecord;
                    }

                    // Here the origin is the entity's coordinate-system origin rather than a
                    // bounding-box corner.
                    utRecord.Origin = ent.Ecs.CoordinateSystem3d.Origin;
                    utRecord.XAxis = ent.Ecs.CoordinateSystem3d.Xaxis;
                    utRecord.YAxis = ent.Ecs.CoordinateSystem3d.Yaxis;
                    try
                    {
                        // Any exception from switching to model space is swallowed, so the UCS is
                        // still applied when the switch fails.
                        ed.SwitchToModelSpace();
                    }
                    catch (System.Exception)
                    {
                    }

                    // Because the switch above may have run, this is the model-space viewport that
                    // is active at this moment.
                    ViewportTableRecord vptr = (acTrans.GetObject(ed.ActiveViewportId, OpenMode.ForWrite)) as ViewportTableRecord;
                    vptr.IconAtOrigin = true;
                    vptr.IconEnabled = true;
                    vptr.SetUcs(utRecord.ObjectId);
                    ed.UpdateTiledViewportsFromDatabase();

                    // 提交事务
                    acTrans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                ed.WriteMessage("坐标系创建失败，失败原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 计算行列式
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="v3"></param>
        /// <param name="v4"></param>
        /// <returns></returns>
        public static double determinant(double v1, double v2, double v3, double v4)
        {
            // Takes its arguments in the order (a, b, c, d) of the matrix [[a, b], [c, d]] read
            // row by row, so the result is v1*v4 - v2*v3; for (2, 1, 3, 4) it is 5.
            return (v1 * v4 - v2 * v3);
        }

        /// <summary>
        /// 判断两线段是否相交
        /// </summary>
        /// <param name="aa"></param>
        /// <param name="bb"></param>
        /// <param name="cc"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public static bool intersect3(Point3d aa, Point3d bb, Point3d cc, Point3d dd)
        {
            // The test solves λ(bb−aa) + μ(cc−dd) = cc−aa by Cramer's rule, and delta is the
            // determinant of the two direction vectors.
            double delta = determinant(bb.X - aa.X, cc.X - dd.X, bb.Y - aa.Y, cc.Y - dd.Y);
            // An absolute tolerance of 1e-6 treats parallel and collinear segments as not
            // intersecting, even when collinear segments overlap.
            if (delta <= (1e-6) && delta >= -(1e-6))
            {
                return false;
            }
            // λ is the position along aa→bb, so the crossing point is aa + λ(bb−aa); for aa=(0,0),
            // bb=(2,2), cc=(0,2), dd=(2,0), delta is 8 and λ is 4/8 = 0.5, which gives (1,1).
            double namenda = determinant(cc.X - aa.X, cc.X - dd.X, cc.Y - aa.Y, cc.Y - dd.Y) / delta;
            if (namenda > 1 || namenda < 0)
            {
                return false;
            }
            // μ is the position along cc→dd, and for the example above it is also 0.5; both values
            // must lie in [0,1], so the endpoints count as hits.
            double miu = determinant(bb.X - aa.X, cc.X - aa.X, bb.Y - aa.Y, cc.Y - aa.Y) / delta;
            if (miu > 1 || miu < 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断夹角
        /// </summary>
        /// <param name="p1Start"></param>
        /// <param name="p1End"></param>
        /// <param name="p2Start"></param>
        /// <param name="p2End"></param>
        /// <returns></returns>
        public static bool CheckCrose(Point3d p1Start, Point3d p1End, Point3d p2Start, Point3d p2End)
        {
            // All three vectors start at p1End; the Z values are filled in but crossProduct never
            // reads them.
            Point3d vector1 = new Point3d(p2Start.X - p1End.X, p2Start.Y - p1End.Y, p1End.Z);
            Point3d vector2 = new Point3d(p2End.X - p1End.X, p2End.Y - p1End.Y, p1End.Z);
            Point3d nVector = new Point3d(p1Start.X - p1End.X, p1Start.Y - p1End.Y, p1End.Z);
            // The product is at most zero when p2Start and p2End lie on opposite sides of the line
            // through segment 1, or on it.
            return (crossProduct(vector1, nVector) * crossProduct(vector2, nVector) <= 0);
        }

        /// <summary>
        /// 判断夹角(两线相交)
        /// </summary>
        /// <param name="p1Start"></param>
        /// <param name="p1End"></param>
        /// <param name="p2Start"></param>
        /// <param name="p2End"></param>
        /// <returns></returns>
        public static bool CheckTwoLineCrose(Point3d p1Start, Point3d p1End, Point3d p2Start, Point3d p2End)
        {
            // Each segment must straddle the other's line; for (0,0)-(2,2) against (0,2)-(2,0) the
            // first check gives cross products 4 and −4, so the result is true. For collinear
            // input every product is zero, so the result is true whether or not the segments
            // overlap.
            return CheckCrose(p1Start, p1End, p2Start, p2End) && CheckCrose(p2Start, p2End, p1Start, p1End);
        }

        private static double crossProduct(Point3d vector, Point3d nVector)
        {
            // Only X and Y are used: this is the Z part of the 3D cross product, whose sign tells
            // which side of nVector the vector points to.
            return vector.X * nVector.Y - vector.Y * nVector.X;
        }

        /// <summary>
        /// 判断线段是否相交
        /// </summary>
        /// <param name="aa"></param>
        /// <param name="bb"></param>
        /// <param name="cc"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public static bool lineCross(Point3d aa, Point3d bb, Point3d cc, Point3d dd)
        {
            // IntersectWith fills this collection, and any point at all counts as a crossing.
            Point3dCollection point3Ds = new Point3dCollection();
            using Line lineab = new Line(aa, bb);
            using Line linecd = new Line(cc, dd);
            // The lines are temporary and never added to the database, so they are disposed here;
            // OnBothOperands counts only points that lie on both segments.
            lineab.IntersectWith(linecd, Intersect.OnBothOperands, point3Ds, IntPtr.Zero, IntPtr.Zero);
            if (point3Ds.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得以直线为对角线的最小矩形边界框
        /// 并用此矩形的四个点来描述这条直线
        /// 直线相交判断方法为矩形碰撞检测
        /// </summary>
        /// <param name="aa"></param>
        /// <param name="bb"></param>
        /// <param name="cc"></param>
        /// <param name="dd"></param>
        /// <returns></returns>
        public static bool RectCross(Point3d aa, Point3d bb, Point3d cc, Point3d dd)
        {
            // Each point pair is used as opposite corners of an axis-aligned rectangle, so
            // aa=(0,0) and bb=(4,2) give the vertices (0,0), (4,0), (4,2), (0,2).
            Point3dCollection pc3d = new Point3dCollection();
            using Polyline polyLineOne = new Polyline();
            polyLineOne.AddVertexAt(0, new Point2d(aa.X, aa.Y), 0, 0, 0);
            polyLineOne.AddVertexAt(1, new Point2d(bb.X, aa.Y), 0, 0, 0);
            polyLineOne.AddVertexAt(2, new Point2d(bb.X, bb.Y), 0, 0, 0);
            polyLineOne.AddVertexAt(3, new Point2d(aa.X, bb.Y), 0, 0, 0);
            polyLineOne.Closed = true;

            using Polyline polyLineTwo = new Polyline();
            polyLineTwo.AddVertexAt(0, new Point2d(cc.X, cc.Y), 0, 0, 0);
            polyLineTwo.AddVertexAt(1, new Point2d(dd.X, cc.Y), 0, 0, 0);
            polyLineTwo.AddVertexAt(2, new Point2d(dd.X, dd.Y), 0, 0, 0);
            polyLineTwo.AddVertexAt(3, new Point2d(cc.X, dd.Y), 0, 0, 0);
            polyLineTwo.Closed = true;

            // Only the rectangle outlines are intersected, so one rectangle lying wholly inside
            // the other gives no points and the method returns false.
            polyLineOne.IntersectWith(polyLineTwo, Intersect.OnBothOperands, pc3d, IntPtr.Zero, IntPtr.Zero);
            if (pc3d.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断线段之间是否碰撞
        /// </summary>
        /// <param name="annoOid"></param>
        /// <param name="crossWindowPt1"></param>
        /// <param name="crossWindowPt2"></param>
        /// <returns></returns>
        public static bool Collision(ObjectId annoOid, Point3d crossWindowPt1, Point3d crossWindowPt2)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;//文档对象

            Editor ed = doc.Editor;//编辑器对象


            Point3dCollection point3ds = new Point3dCollection();
            SelectionSet sSet;
            // The crossing window picks up objects inside the window or touching its edges, and
            // the annotation itself can be among them.
            PromptSelectionResult ss = ed.SelectCrossingWindow(crossWindowPt1, crossWindowPt2);


            // Any other status, such as an empty selection or a cancel, returns false.
            if (ss.Status == PromptStatus.OK)
            {
                sSet = ss.Value;
                foreach (SelectedObject oId in sSet)
                {
                    ObjectId id = oId.ObjectId;
                    if (id == annoOid)
                    {
                        continue;
                    }
                    // ObjectId.GetObject opens through the database's top transaction, so callers
                    // must have a transaction running before they call Collision.
                    Entity eA = annoOid.GetObject(OpenMode.ForRead) as Entity;
                    Entity eB = id.GetObject(OpenMode.ForRead) as Entity;
                    // The points accumulate over the loop, so the first object that touches the
                    // annotation ends the search; the annotation itself is skipped above.
                    eA.IntersectWith(eB, Intersect.OnBothOperands, point3ds, IntPtr.Zero, IntPtr.Zero);
                    if (point3ds.Count > 0)
                    {
                        return true;
                    }
                }
                // The selection held objects, but none of the ones other than the annotation
                // touched it.
                return false;
            }
            return false;
        }
    }
}
