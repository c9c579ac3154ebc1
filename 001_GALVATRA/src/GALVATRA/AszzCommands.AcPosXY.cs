/*
 * Moves the selected AutoCAD entities by offsets built from picked reference points and typed
 * distances. A keyword prompt picks one of three branches: TStep moves along both X and Y, SStep
 * only along X, and QStep only along Y. Each branch asks for a selection, a reference point and
 * one or two further points, then a distance whose default is the reference point's coordinate
 * minus the other point's coordinate. The move equals the typed distance minus that default. All
 * moves of one run share a single transaction, committed after the loop, under a document lock.
 */
using System.Runtime.CompilerServices;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;           //ApplicationServices 命名空间定义了用户可以创建，操作或查询对象的活动文档和添加应用程序。
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;        //DatabaseServices 命名空间定义了标准数据库对象，以及到用于 AutoCAD 应用程序的 DWG 和 DXF™ 文件的数据库连接。
using Autodesk.AutoCAD.EditorInput;


namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Registered as the CEACPOSXY command; the method reads the active document itself and
        /// works only with local variables.
        /// </summary>
        [CommandMethod("CEACPOSXY")]  //位置参照
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AcPosXY()
        {
            Database database = null;
            Editor editor = null;
            Autodesk.AutoCAD.ApplicationServices.Document doc = null;   //文档类

            // Placeholders only; every branch assigns the points it reads from prompts before it
            // computes any offset.
            Point3d point1 = new Point3d();
            Point3d point2 = new Point3d();
            Point3d point3 = new Point3d();
            double distX = 0.0;
            double distY = 0.0;

            database = Application.DocumentManager.MdiActiveDocument.Database;  //数据库Database类就是代表一个DWG文件。
            editor = Application.DocumentManager.MdiActiveDocument.Editor;
            doc = Application.DocumentManager.MdiActiveDocument;

            // These resets to the origin are overwritten by the prompted points before use in each
            // branch.
            point2 = new Point3d(0, 0, 0);
            point3 = new Point3d(0, 0, 0);

            // The lock is held for the whole command, so the prompts and the transaction that
            // edits entities both run inside it.
            using (DocumentLock docLock = doc.LockDocument())
            {
                PromptKeywordOptions pKey = new PromptKeywordOptions("");
                // With arbitrary input allowed, text that matches none of the three keywords falls
                // through every branch below, and the command ends without changes.
                pKey.AllowArbitraryInput = true;
                pKey.Keywords.Add("TStep", "TStep", "以同一轴向细化选择的块(图块)(T)");
                pKey.Keywords.Add("SStep", "SStep", "以相对轴向将选择的块(图块)拆分(S)");
                pKey.Keywords.Add("QStep", "QStep", "将选中的块(图块)拆分为四个在同轴型上重叠的块(图块)(Q)");
                pKey.Keywords.Default = "TStep";
                // TStep is the default keyword, and AllowNone lets the user answer with Enter
                // alone.
                pKey.AllowNone = true;


                // The branch is chosen by comparing StringResult exactly with the keyword global
                // names.
                PromptResult pkeyRes = editor.GetKeywords(pKey);
                if (pkeyRes.StringResult == "TStep")
                {
                    Entity blockEntity = null;
                    editor.WriteMessage("\n请选择要隔化的块/n");

                    // A cancelled or empty selection skips the rest of this branch, so nothing is
                    // prompted or moved.
                    PromptSelectionResult selRes = editor.GetSelection();
                    if (selRes.Status == PromptStatus.OK)
                    {
                        PromptPointOptions ptYq1 = new PromptPointOptions("\n请输入用于参照的点: ");
                        PromptPointResult pointYq1 = editor.GetPoint(ptYq1);
                        if (pointYq1.Status == PromptStatus.OK)
                        {
                            // point1 is the reference point that every later offset is measured
                            // from.
                            point1 = pointYq1.Value;

                            PromptPointOptions pointYq2 = new PromptPointOptions("\n请输入相同轴向距离致点: ");
                            PromptPointResult pointYq2Res = editor.GetPoint(pointYq2);
                            if (pointYq2Res.Status == PromptStatus.OK)
                            {
                                point2 = pointYq2Res.Value;
                                PromptDistanceOptions pDisOpt = new PromptDistanceOptions("\nX: 两个参照点之间的距离");

                                pDisOpt.UseDefaultValue = true;

                                // The default is the X gap from the second point to the reference
                                // point; for point1.X 10 and point2.X 4 it is 6.
                                pDisOpt.DefaultValue = point1.X - point2.X;

                                PromptDoubleResult pDisOptRes = editor.GetDistance(pDisOpt);
                                if (pDisOptRes.Status != PromptStatus.OK)
                                {
                                    return;
                                }

                                // Typed distance: with the example above, entering 8 gives an X
                                // move of 4 - 10 + 8 = 2, while accepting the default 6 gives 0.
                                distX = pDisOptRes.Value;
                            }
                            else
                            {
                                return;
                            }

                            // The third point supplies the Y side of the offset, in the same way
                            // the second point supplies the X side.
                            PromptPointOptions pointYqY = new PromptPointOptions("\n请输入向约向别好布迷好的点: ");
                            PromptPointResult pointYqYRes = editor.GetPoint(pointYqY);
                            if (pointYqYRes.Status == PromptStatus.OK)
                            {
                                point3 = pointYqYRes.Value;
                                PromptDistanceOptions pDisOpt = new PromptDistanceOptions("\nY: 两个参向点点之间的距离");

                                pDisOpt.UseDefaultValue = true;
                                // Same pattern on Y: for point1.Y 20 and point3.Y 5 the default is
                                // 15, and typing 18 later yields a Y move of 5 - 20 + 18 = 3.
                                pDisOpt.DefaultValue = point1.Y - point3.Y;

                                PromptDoubleResult pDisOptRes = editor.GetDistance(pDisOpt);
                                if (pDisOptRes.Status != PromptStatus.OK)
                                {
                                    return;
                                }

                                distY = pDisOptRes.Value;
                            }
                            else
                            {
                                return;
                            }

                            // A cancelled point or distance prompt above ends the command before
                            // anything moves.
                            Transaction blockTranc = database.TransactionManager.StartTransaction();
                            // Disposing the transaction without reaching Commit would discard
                            // every move, which is why the commit sits after the loop.
                            using (blockTranc)
                            {
                                SelectionSet blockSelSet = selRes.Value;

                                // Each selected object gets the same offsets, since they depend
                                // only on the prompted values.
                                foreach (ObjectId ssObjId in blockSelSet.GetObjectIds())
                                {
                                    // Opened for write because TransformBy modifies the entity;
                                    // the cast expects every selected object to be an Entity.
                                    blockEntity = (Entity)blockTranc.GetObject(ssObjId, OpenMode.ForWrite);
                                    {
                                        // The offset equals the typed distance minus (point1.X -
                                        // point2.X), which is the default that was offered.
                                        double offsetX = point2.X - point1.X + distX;
                                        double offsetY = point3.Y - point1.Y + distY;

                                        // X and Y are applied as two separate displacements; since
                                        // both are pure translations, the result equals one move
                                        // by (offsetX, offsetY).
                                        Vector3d moveVector = new Vector3d(offsetX, 0, 0);
                                        Vector3d moveVector2 = new Vector3d(0, offsetY, 0);
                                        Matrix3d moveM = Matrix3d.Displacement(moveVector);
                                        Matrix3d moveM2 = Matrix3d.Displacement(moveVector2);

                                        blockEntity.TransformBy(moveM);
                                        blockEntity.TransformBy(moveM2);
                                    }
                                }
                                // One commit covers the whole selection, so all entities move
                                // together, or none do if an exception escapes before this line.
                                blockTranc.Commit();
                            }
                        }
                    }
                }

                else if (pkeyRes.StringResult == "SStep")
                {
                    // SStep uses only the reference point and the second point, so the entities
                    // move along X only, and point3 and distY stay unused.
                    Entity blockEntity = null;
                    editor.WriteMessage("\n请选择要拆分的和参笛");

                    PromptSelectionResult selRes = editor.GetSelection();
                    if (selRes.Status == PromptStatus.OK)
                    {
                        PromptPointOptions ptYq1 = new PromptPointOptions("\n请输入用于参照的点: ");
                        PromptPointResult pointYq1 = editor.GetPoint(ptYq1);
                        if (pointYq1.Status == PromptStatus.OK)
                        {
                            point1 = pointYq1.Value;

                            PromptPointOptions pointYq2 = new PromptPointOptions("\n请输入相同轴向距离致点: ");
                            PromptPointResult pointYq2Res = editor.GetPoint(pointYq2);
                            if (pointYq2Res.Status == PromptStatus.OK)
                            {
                                point2 = pointYq2Res.Value;
                                PromptDistanceOptions pDisOpt = new PromptDistanceOptions("\nZ: 两个参照点之间的距离");
                                pDisOpt.UseDefaultValue = true;
                                // Same default as in TStep: the reference X minus the second
                                // point's X.
                                pDisOpt.DefaultValue = point1.X - point2.X;

                                PromptDoubleResult pDisOptRes = editor.GetDistance(pDisOpt);
                                if (pDisOptRes.Status != PromptStatus.OK)
                                {
                                    return;
                                }

                                // As in TStep, the X move below is this value minus the default,
                                // so accepting the default leaves the entities in place.
                                distX = pDisOptRes.Value;
                            }
                            else
                            {
                                return;
                            }

                            Transaction blockTranc = database.TransactionManager.StartTransaction();
                            using (blockTranc)
                            {
                                SelectionSet blockSelSet = selRes.Value;

                                foreach (ObjectId ssObjId in blockSelSet.GetObjectIds())
                                {
                                    blockEntity = (Entity)blockTranc.GetObject(ssObjId, OpenMode.ForWrite);
                                    {
                                        // Only the X offset is computed; the Y and Z positions of
                                        // each entity stay as they were.
                                        double offsetX = point2.X - point1.X + distX;
                                        Vector3d moveVector = new Vector3d(offsetX, 0, 0);
                                        Matrix3d moveM = Matrix3d.Displacement(moveVector);

                                        blockEntity.TransformBy(moveM);
                                    }
                                }
                                // Commits all X moves of this selection in one step.
                                blockTranc.Commit();
                            }
                        }
                    }
                }


                else if (pkeyRes.StringResult == "QStep")
                {
                    // QStep uses the reference point and one more point, stored in point3, and
                    // moves entities along Y only.
                    Entity blockEntity = null;
                    editor.WriteMessage("\n请选择要拆分的和参块");

                    PromptSelectionResult selRes = editor.GetSelection();
                    if (selRes.Status == PromptStatus.OK)
                    {
                        PromptPointOptions ptYq1 = new PromptPointOptions("\n请输入用于参照的点: ");
                        PromptPointResult pointYq1 = editor.GetPoint(ptYq1);
                        if (pointYq1.Status == PromptStatus.OK)
                        {
                            point1 = pointYq1.Value;

                            PromptPointOptions pointYq2 = new PromptPointOptions("\n请输入相同轴向距离点: ");
                            PromptPointResult pointYq2Res = editor.GetPoint(pointYq2);
                            if (pointYq2Res.Status == PromptStatus.OK)
                            {
                                point3 = pointYq2Res.Value;
                                PromptDistanceOptions pDisOpt = new PromptDistanceOptions("\nX: 两个参照点之间的距离");

                                pDisOpt.UseDefaultValue = true;
                                // The default here is the Y gap: the reference Y minus the picked
                                // point's Y.
                                pDisOpt.DefaultValue = point1.Y - point3.Y;

                                PromptDoubleResult pDisOptRes = editor.GetDistance(pDisOpt);
                                if (pDisOptRes.Status != PromptStatus.OK)
                                {
                                    return;
                                }

                                // The typed value feeds distY, so accepting the default gives a Y
                                // move of zero.
                                distY = pDisOptRes.Value;
                            }
                            else
                            {
                                return;
                            }

                            Transaction blockTranc = database.TransactionManager.StartTransaction();
                            using (blockTranc)
                            {
                                SelectionSet blockSelSet = selRes.Value;

                                foreach (ObjectId ssObjId in blockSelSet.GetObjectIds())
                                {
                                    blockEntity = (Entity)blockTranc.GetObject(ssObjId, OpenMode.ForWrite);
                                    {
                                        // The Y offset is distY minus (point1.Y - point3.Y); for
                                        // point1.Y 20, point3.Y 5 and 18 typed, it is 3.
                                        double offsetY = point3.Y - point1.Y + distY;
                                        Vector3d moveVector = new Vector3d(0, offsetY, 0);
                                        Matrix3d moveM = Matrix3d.Displacement(moveVector);

                                        blockEntity.TransformBy(moveM);
                                    }
                                }
                                // Commits the Y moves for every selected entity at once.
                                blockTranc.Commit();
                            }
                        }
                    }
                }
            }
        }
    }
}
