/*
 * Converts points between AutoCAD coordinate systems through the native acedTrans call, computes
 * midpoints, and makes a UCS aligned to an entity current in the active viewport. Both NewUcs
 * overloads follow one sequence inside a single transaction: open the UCS table, create or reuse a
 * named record, set its origin and axes from the entity, point the active viewport at it, refresh
 * the tiled viewports, then commit. Any exception is written to the command line, and with no
 * commit the transaction's changes are discarded when it is disposed.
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
    public class coordTran
    {
        /// <summary>
        /// Binds the unmanaged translation function, which reads the source and target systems from
        /// result-buffer pointers and writes the converted x, y and z into the result array.
        /// </summary>
        [DllImport("accore.dll", EntryPoint = "acedTrans", CallingConvention = CallingConvention.Cdecl)]
        private static extern int acedTrans(double[] point, IntPtr from, IntPtr to, int disp, double[] result);
        /// <summary>
        /// Type code that marks each result-buffer value as a short integer, the form in which
        /// acedTrans reads a coordinate-system code.
        /// </summary>
        private const short RTSHORT = 5003;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Point3d TranslateCoordinates(Point3d originalPoint, int from, int to)
        {
            // Each system code (for acedTrans, 0 is WCS, 1 the current UCS and 2 DCS) is wrapped
            // in a one-element result buffer so that its unmanaged pointer can be passed.
            TypedValue[] tvsFrom = new TypedValue[]
            {
                new TypedValue(RTSHORT, from)
            };

            TypedValue[] tvsTo = new TypedValue[]
            {
                new TypedValue(RTSHORT, to)
            };

            using ResultBuffer rbFrom = new ResultBuffer(tvsFrom);
            using ResultBuffer rbTo = new ResultBuffer(tvsTo);
            // Filled in place by the native call; translating from 1 to 0, for example, yields the
            // WCS position of a UCS point.
            double[] point = new double[3];

            // The disp argument 0 asks for the input to be treated as a point rather than a
            // displacement, so origin offsets are applied; the using declarations keep both
            // buffers alive until the method returns.
            acedTrans(originalPoint.ToArray(), rbFrom.UnmanagedObject, rbTo.UnmanagedObject, 0, point);

            return new Point3d(point);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Point3d midPoint(Point3d p1, Point3d p2)
        {
            // For example, (0,0,0) and (4,2,0) give (2,1,0), and (2,2,0) and (4,2,0) give (3,2,0).
            return new Point3d((p1.X + p2.X) * 0.5, (p1.Y + p2.Y) * 0.5, (p1.Z + p2.Z) * 0.5);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NewUcs(ObjectId oid)
        {
            var acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            Editor ed = acDoc.Editor;

            try
            {
                using (Transaction trans = acDB.TransactionManager.StartTransaction())
                {
                    //新建用户坐标系
                    UcsTable acUcsTbl;
                    // Opened for read first; UpgradeOpen switches the table to write only when a
                    // record has to be added.
                    acUcsTbl = trans.GetObject(acDB.UcsTableId, OpenMode.ForRead) as UcsTable;

                    UcsTableRecord acUcsTblRec;

                    if (!acUcsTbl.Has("块坐标系"))
                    {
                        acUcsTblRec = new UcsTableRecord();
                        acUcsTblRec.Name = "块坐标系";

                        acUcsTbl.UpgradeOpen();

                        acUcsTbl.Add(acUcsTblRec);
                        // Registers the new record with the transaction so it is saved on commit
                        // and discarded otherwise.
                        trans.AddNewlyCreatedDBObject(acUcsTblRec, true);
                    }
                    else
                    {
                        // Reusing the existing record means repeated calls overwrite the same UCS
                        // instead of adding duplicates.
                        acUcsTblRec = trans.GetObject(acUcsTbl["块坐标系"], OpenMode.ForWrite) as UcsTableRecord;
                    }

                    Entity ent = trans.GetObject(oid, OpenMode.ForRead) as Entity;
                    // The origin goes to the upper corner of the entity's bounding box, while the
                    // axes follow the entity's own coordinate system.
                    acUcsTblRec.Origin = ent.GeometricExtents.MaxPoint;
                    acUcsTblRec.XAxis = ent.Ecs.CoordinateSystem3d.Xaxis;
                    acUcsTblRec.YAxis = ent.Ecs.CoordinateSystem3d.Yaxis;

                    ViewportTableRecord acVPTblRec;
                    acVPTblRec = trans.GetObject(ed.ActiveViewportId, OpenMode.ForWrite) as ViewportTableRecord;

                    //更新当前视口UCS图标
                    acVPTblRec.IconAtOrigin = true;
                    acVPTblRec.IconEnabled = true;

                    //将用户坐标系设置为当前坐标系，并使其生效
                    acVPTblRec.SetUcs(acUcsTblRec.ObjectId);
                    // Pushes the changed viewport record to the display before commit.
                    ed.UpdateTiledViewportsFromDatabase();

                    //保存坐标系设置的修改
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                // An id that is not an entity leaves ent null and ends here, so neither the table
                // nor the viewport change is kept.
                ed.WriteMessage("\n错误：" + ex.Message);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NewUcs(Entity ent)
        {
            var acDoc = Application.DocumentManager.MdiActiveDocument;
            Database acDB = acDoc.Database;
            Editor acEd = acDoc.Editor;

            try
            {
                using (Transaction trans = acDB.TransactionManager.StartTransaction())
                {
                    //新建用户坐标系
                    UcsTable acUcsTbl;
                    acUcsTbl = trans.GetObject(acDB.UcsTableId, OpenMode.ForRead) as UcsTable;

                    UcsTableRecord acUcsTblRec;

                    if (!acUcsTbl.Has("BlockAlignedCS"))
                    {
                        acUcsTblRec = new UcsTableRecord();
                        acUcsTblRec.Name = "BlockAlignedCS";

                        acUcsTbl.UpgradeOpen();

                        acUcsTbl.Add(acUcsTblRec);
                        trans.AddNewlyCreatedDBObject(acUcsTblRec, true);
                    }
                    else
                    {
                        acUcsTblRec = trans.GetObject(acUcsTbl["BlockAlignedCS"], OpenMode.ForWrite) as UcsTableRecord;
                    }

                    // Unlike the ObjectId overload, the origin is the entity's ECS origin, and the
                    // entity is read as passed rather than opened in this transaction.
                    acUcsTblRec.Origin = ent.Ecs.CoordinateSystem3d.Origin;
                    acUcsTblRec.XAxis = ent.Ecs.CoordinateSystem3d.Xaxis;
                    acUcsTblRec.YAxis = ent.Ecs.CoordinateSystem3d.Yaxis;

                    try
                    {
                        // Tries to activate model space so that the active viewport id names a
                        // model-space viewport; a failure is ignored and the current viewport is
                        // used.
                        acEd.SwitchToModelSpace();
                    }
                    catch (System.Exception)
                    {}

                    ViewportTableRecord acVPTblRec;
                    acVPTblRec = trans.GetObject(acEd.ActiveViewportId, OpenMode.ForWrite) as ViewportTableRecord;

                    //更新当前视口UCS图标
                    acVPTblRec.IconAtOrigin = true;
                    acVPTblRec.IconEnabled = true;

                    //将用户坐标系设置为当前坐标系，并使其生效
                    acVPTblRec.SetUcs(acUcsTblRec.ObjectId);

                    acEd.UpdateTiledViewportsFromDatabase();

                    //保存坐标系设置的修改
                    trans.Commit();
                }
            }
            catch (System.Exception ex)
            {
                acEd.WriteMessage("\n错误：" + ex.Message);
            }
        }
    }
}
