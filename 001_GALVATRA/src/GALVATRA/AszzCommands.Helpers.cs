/*
 * Thin static wrappers that take loosely typed object arguments, cast each one to the concrete
 * AutoCAD, XML, WinForms or system type it needs, and forward a single call, property access or
 * operator. Callers in the same partial class pass these opaque values back in as a chain. For
 * example, GetTransactionManager feeds StartTransaction, whose transaction then feeds GetDbObject,
 * RegisterNewObject, CommitTransaction and finally DisposeObject. A wrong runtime type makes the
 * cast throw InvalidCastException before the wrapped member runs. Casting null succeeds for
 * reference types, so a null instance argument fails only at the member access, with
 * NullReferenceException. No helper keeps state between calls.
 */
using System;
using System.Xml.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;


namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Returns the document's command-line Editor, the object that WriteEditorMessage and
        /// GetUserSelection cast back.
        /// </summary>
        internal static object GetEditor(object document)
        {
            return ((Document)document).Editor;
        }

        /// <summary>
        /// Relies on XName's implicit conversion from string, so a null string yields a null XName
        /// instead of throwing.
        /// </summary>
        internal static object ToXName(object name)
        {
            return (XName)(string)name;
        }

        /// <summary>
        /// Returns null when the element has no attribute of that name, so callers must check the
        /// result before passing it to GetAttributeValue, where reading Value on null throws.
        /// </summary>
        internal static object GetAttribute(object element, object name)
        {
            return ((XElement)element).Attribute((XName)name);
        }

        internal static object GetAttributeValue(object attribute)
        {
            return ((XAttribute)attribute).Value;
        }

        /// <summary>
        /// Both this document-level manager and the database one from GetDatabaseTransactionManager
        /// derive from the DatabaseServices TransactionManager, so StartTransaction's cast accepts
        /// either.
        /// </summary>
        internal static object GetTransactionManager(object document)
        {
            return ((Document)document).TransactionManager;
        }

        /// <summary>
        /// The returned transaction must be committed with CommitTransaction before DisposeObject
        /// ends it, because disposing an uncommitted transaction aborts it and discards every
        /// change made through it.
        /// </summary>
        internal static object StartTransaction(object transactionManager)
        {
            return ((Autodesk.AutoCAD.DatabaseServices.TransactionManager)transactionManager).StartTransaction();
        }

        internal static ObjectId GetBlockTableId(object database)
        {
            return ((Database)database).BlockTableId;
        }

        /// <summary>
        /// Objects opened here are closed when the transaction ends. Setters such as SetSymbolName,
        /// AddSymbolRecord, AppendEntity or EraseObject need the object opened with
        /// OpenMode.ForWrite.
        /// </summary>
        internal static object GetDbObject(object transaction, ObjectId id, OpenMode mode)
        {
            return ((Transaction)transaction).GetObject(id, mode);
        }

        /// <summary>
        /// Sets the block definition's base point, which inserted references of the block use as
        /// their anchor.
        /// </summary>
        internal static void SetBlockOrigin(object blockRecord, Point3d origin)
        {
            ((BlockTableRecord)blockRecord).Origin = origin;
        }

        internal static Guid NewGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so ("A", null) yields "A" rather than
        /// throwing.
        /// </summary>
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Lets callers test for an existing record name before AddSymbolRecord, since adding a
        /// duplicate name fails.
        /// </summary>
        internal static bool HasSymbol(object table, object name)
        {
            return ((SymbolTable)table).Has((string)name);
        }

        internal static void WriteEditorMessage(object editor, object message)
        {
            ((Editor)editor).WriteMessage((string)message);
        }

        internal static void SetSymbolName(object record, object name)
        {
            ((SymbolTableRecord)record).Name = (string)name;
        }

        /// <summary>
        /// The table must be open for write, and the new record still has to go through
        /// RegisterNewObject with add set to true in the same transaction.
        /// </summary>
        internal static ObjectId AddSymbolRecord(object table, object record)
        {
            return ((SymbolTable)table).Add((SymbolTableRecord)record);
        }

        /// <summary>
        /// Order matters: the object is first added to the database, through AddSymbolRecord or
        /// AppendEntity, and then registered here so the transaction takes ownership of it and
        /// closes it on commit or abort.
        /// </summary>
        internal static void RegisterNewObject(object transaction, object dbObject, bool add)
        {
            ((Transaction)transaction).AddNewlyCreatedDBObject((DBObject)dbObject, add);
        }

        /// <summary>
        /// Like GetAttribute, this returns null when no child of that name exists, and
        /// GetElementValue would then throw.
        /// </summary>
        internal static object GetChildElement(object container, object name)
        {
            return ((XContainer)container).Element((XName)name);
        }

        internal static double ParseDouble(object text)
        {
            return Convert.ToDouble((string)text);
        }

        /// <summary>
        /// Follows the same rules as ParseDouble and also throws OverflowException outside
        /// -32768..32767. For example, "40000" fails.
        /// </summary>
        internal static short ParseInt16(object text)
        {
            return Convert.ToInt16((string)text);
        }

        /// <summary>
        /// CreateBox builds the box centered on the origin, so callers move it afterwards with
        /// TransformEntity and CreateDisplacement.
        /// </summary>
        internal static void CreateSolidBox(object solid, double length, double width, double height)
        {
            ((Solid3d)solid).CreateBox(length, width, height);
        }

        internal static ObjectId AppendEntity(object blockRecord, object entity)
        {
            return ((BlockTableRecord)blockRecord).AppendEntity((Entity)entity);
        }

        internal static int AddToCollection(object collection, object dbObject)
        {
            return ((DBObjectCollection)collection).Add((DBObject)dbObject);
        }

        /// <summary>
        /// Builds regions from the closed loops formed by the curves and returns them as a new
        /// collection. Callers pick one region with GetCollectionItem.
        /// </summary>
        internal static object CreateRegionFromCurves(object curves)
        {
            return Region.CreateFromCurves((DBObjectCollection)curves);
        }

        internal static object GetCollectionItem(object collection, int index)
        {
            return ((DBObjectCollection)collection)[index];
        }

        /// <summary>
        /// taperAngle is in radians, and 0 gives straight side walls.
        /// </summary>
        internal static void ExtrudeRegion(object solid, object region, double height, double taperAngle)
        {
            ((Solid3d)solid).Extrude((Region)region, height, taperAngle);
        }

        /// <summary>
        /// Pure translation: a vector of (10,0,0) moves every point 10 units along X.
        /// </summary>
        internal static Matrix3d CreateDisplacement(Vector3d vector)
        {
            return Matrix3d.Displacement(vector);
        }

        internal static void TransformEntity(object entity, Matrix3d transform)
        {
            ((Entity)entity).TransformBy(transform);
        }

        internal static object CloneObject(object source)
        {
            return ((Autodesk.AutoCAD.Runtime.RXObject)source).Clone();
        }

        internal static void CommitTransaction(object transaction)
        {
            ((Transaction)transaction).Commit();
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// With topXRadius set to 0 the frustum becomes a cone, and with topXRadius equal to
        /// xRadius it becomes a cylinder.
        /// </summary>
        internal static void CreateFrustumSolid(object solid, double height, double xRadius, double yRadius, double topXRadius)
        {
            ((Solid3d)solid).CreateFrustum(height, xRadius, yRadius, topXRadius);
        }

        /// <summary>
        /// Math.Sqrt returns NaN for negative input instead of throwing.
        /// </summary>
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Disposing the lock releases the document so that other code can modify it again.
        /// </summary>
        internal static void ReleaseDocumentLock(object documentLock)
        {
            ((DocumentLock)documentLock).Dispose();
        }

        internal static void ShowAlert(object message)
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog((string)message);
        }

        /// <summary>
        /// Blocks until the form closes and returns the form's result, such as DialogResult.OK.
        /// </summary>
        internal static DialogResult ShowModalForm(object form)
        {
            return Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog((Form)form);
        }

        internal static object GetExceptionMessage(object exception)
        {
            return ((System.Exception)exception).Message;
        }

        internal static object GetElementValue(object element)
        {
            return ((XElement)element).Value;
        }

        internal static object GetDatabaseTransactionManager(object database)
        {
            return ((Database)database).TransactionManager;
        }

        internal static void SetCurveStartPoint(object curve, Point3d point)
        {
            ((Curve)curve).StartPoint = point;
        }

        internal static void SetHelixBaseRadius(object helix, double radius)
        {
            ((Helix)helix).BaseRadius = radius;
        }

        internal static void SetHelixTopRadius(object helix, double radius)
        {
            ((Helix)helix).TopRadius = radius;
        }

        /// <summary>
        /// Constrain decides which of height, turns or turn height stays fixed when another
        /// changes. It therefore affects how the values set by SetHelixHeight and SetHelixTurns
        /// resolve.
        /// </summary>
        internal static void SetHelixConstraint(object helix, ConstrainType constraint)
        {
            ((Helix)helix).Constrain = constraint;
        }

        internal static void SetHelixHeight(object helix, double height)
        {
            ((Helix)helix).Height = height;
        }

        internal static void SetHelixTurns(object helix, double turns)
        {
            ((Helix)helix).Turns = turns;
        }

        /// <summary>
        /// CreateHelix generates the curve from the radii, constraint, height and turns already
        /// set, so those setters must run first.
        /// </summary>
        internal static void BuildHelix(object helix)
        {
            ((Helix)helix).CreateHelix();
        }

        internal static double GetHelixBaseRadius(object helix)
        {
            return ((Helix)helix).BaseRadius;
        }

        internal static void SetSweepAlign(object builder, SweepOptionsAlignOption align)
        {
            ((SweepOptionsBuilder)builder).Align = align;
        }

        internal static void SetSweepBasePoint(object builder, Point3d basePoint)
        {
            ((SweepOptionsBuilder)builder).BasePoint = basePoint;
        }

        internal static void SetSweepBank(object builder, bool bank)
        {
            ((SweepOptionsBuilder)builder).Bank = bank;
        }

        /// <summary>
        /// Produces the SweepOptions from whatever align, base point and bank settings the builder
        /// holds when this is called.
        /// </summary>
        internal static object BuildSweepOptions(object builder)
        {
            return ((SweepOptionsBuilder)builder).ToSweepOptions();
        }

        internal static void CreateSweptSolid(object solid, object profile, object path, object options)
        {
            ((Solid3d)solid).CreateSweptSolid((Entity)profile, (Entity)path, (SweepOptions)options);
        }

        internal static Point3d GetCurveStartPoint(object curve)
        {
            return ((Curve)curve).StartPoint;
        }

        /// <summary>
        /// Math.Asin returns radians in -π/2..π/2 and returns NaN for input outside -1..1, such as
        /// 1.0001.
        /// </summary>
        internal static double ArcSine(double value)
        {
            return Math.Asin(value);
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4. Values beyond the
        /// Int32 range throw OverflowException.
        /// </summary>
        internal static int RoundToInt32(double value)
        {
            return Convert.ToInt32(value);
        }

        internal static double IntToDouble(int value)
        {
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// bulge is the tangent of a quarter of the segment's arc angle. A bulge of 0 gives a
        /// straight segment, 1 gives a semicircle, and negative values arc clockwise.
        /// </summary>
        internal static void AddPolylineVertex(object polyline, int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            ((Polyline)polyline).AddVertexAt(index, point, bulge, startWidth, endWidth);
        }

        /// <summary>
        /// Closing the polyline adds the segment from the last vertex back to the first, which a
        /// profile for extrusion or sweeping needs.
        /// </summary>
        internal static void SetPolylineClosed(object polyline, bool closed)
        {
            ((Polyline)polyline).Closed = closed;
        }

        /// <summary>
        /// The direction vector sets both the direction and the length of the extrusion. For
        /// example, (0,0,25) extrudes 25 units along Z.
        /// </summary>
        internal static void ExtrudeProfileSolid(object solid, object profile, Vector3d direction, object options)
        {
            ((Solid3d)solid).CreateExtrudedSolid((Entity)profile, direction, (SweepOptions)options);
        }

        /// <summary>
        /// Math.Cos and Math.Sin take radians, so Cosine(Math.PI / 3) is 0.5.
        /// </summary>
        internal static double Cosine(double angle)
        {
            return Math.Cos(angle);
        }

        internal static double Sine(double angle)
        {
            return Math.Sin(angle);
        }

        internal static Point3d GetCurveEndPoint(object curve)
        {
            return ((Curve)curve).EndPoint;
        }

        internal static Extents3d GetGeometricExtents(object entity)
        {
            return ((Entity)entity).GeometricExtents;
        }

        internal static Point3d MidPoint(Point3d p1, Point3d p2)
        {
            return coordinatesUtil.coordTran.midPoint(p1, p2);
        }

        internal static int AddPointToCollection(object points, Point3d point)
        {
            return ((Point3dCollection)points).Add(point);
        }

        internal static object GetBlockEnumerator(object blockRecord)
        {
            return ((BlockTableRecord)blockRecord).GetEnumerator();
        }

        /// <summary>
        /// Current is valid only after MoveToNextBlock has returned true, because the enumerator
        /// starts before the first entity.
        /// </summary>
        internal static ObjectId GetCurrentBlockId(object enumerator)
        {
            return ((BlockTableRecordEnumerator)enumerator).Current;
        }

        internal static Vector3d GetXAxis()
        {
            return Vector3d.XAxis;
        }

        internal static Matrix3d CreateMirrorMatrix(object plane)
        {
            // Builds a reflection across the given plane, for use with TransformEntity.
            return Matrix3d.Mirroring((Plane)plane);
        }

        internal static bool MoveToNextBlock(object enumerator)
        {
            return ((BlockTableRecordEnumerator)enumerator).MoveNext();
        }

        internal static ObjectId InvokeBlockCreator(object creator)
        {
            // Calls the cadeBlock through Invoke and passes back the ObjectId it returns.
            return ((AszzCommands.cadeBlock)creator).Invoke();
        }

        internal static PromptStatus GetPromptStatus(object result)
        {
            // Callers compare this with PromptStatus.OK, and any other value means the prompt
            // produced no usable result.
            return ((PromptResult)result).Status;
        }

        internal static ObjectId GetCurrentSpaceId(object database)
        {
            // Gives the block record of the space currently being drawn in, either model space or
            // the active layout.
            return ((Database)database).CurrentSpaceId;
        }

        internal static bool IsStringDifferent(object first, object second)
        {
            // String inequality is ordinal and case-sensitive, so "a" differs from "A" and two
            // nulls compare equal.
            return (string)first != (string)second;
        }

        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        internal static Point3d GetOriginPoint()
        {
            return Point3d.Origin;
        }

        internal static Vector3d SubtractPoints(Point3d first, Point3d second)
        {
            // Gives the vector from second to first. For example, (5,2,0) minus (1,1,0) is
            // (4,1,0).
            return first - second;
        }

        internal static void SetRevolveCloseToAxis(object builder, bool closeToAxis)
        {
            ((RevolveOptionsBuilder)builder).CloseToAxis = closeToAxis;
        }

        internal static void SetRevolveDraftAngle(object builder, double angle)
        {
            ((RevolveOptionsBuilder)builder).DraftAngle = angle;
        }

        internal static void SetRevolveTwistAngle(object builder, double angle)
        {
            ((RevolveOptionsBuilder)builder).TwistAngle = angle;
        }

        internal static object BuildRevolveOptions(object builder)
        {
            return ((RevolveOptionsBuilder)builder).ToRevolveOptions();
        }

        internal static void CreateRevolvedSolid(object solid, object profile, Point3d axisPoint, Vector3d axisDirection, double angle, double startAngle, object options)
        {
            ((Solid3d)solid).CreateRevolvedSolid((Entity)profile, axisPoint, axisDirection, angle, startAngle, (RevolveOptions)options);
        }

        internal static void EraseObject(object dbObject)
        {
            ((DBObject)dbObject).Erase();
        }

        internal static Vector3d GetYAxis()
        {
            return Vector3d.YAxis;
        }

        internal static void ApplyBooleanOperation(object solid, BooleanOperationType operation, object other)
        {
            ((Solid3d)solid).BooleanOperation(operation, (Solid3d)other);
        }

        internal static void ApplyDatabaseDefaults(object entity)
        {
            ((Entity)entity).SetDatabaseDefaults();
        }

        internal static void SetPolyline3dClosed(object polyline, bool closed)
        {
            ((Polyline3d)polyline).Closed = closed;
        }

        internal static object GetPointEnumerator(object points)
        {
            // The enumerator is non-generic, so GetEnumeratorCurrent returns each Point3d boxed as
            // object, and the caller must unbox it.
            return ((Point3dCollection)points).GetEnumerator();
        }

        internal static object GetEnumeratorCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        internal static ObjectId AppendPolyline3dVertex(object polyline, object vertex)
        {
            // The polyline must already be in the database before vertices are appended, and each
            // new vertex is then registered with RegisterNewObject.
            return ((Polyline3d)polyline).AppendVertex((PolylineVertex3d)vertex);
        }

        internal static bool MoveEnumeratorNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        internal static Point3d GetBlockOrigin(object blockRecord)
        {
            return ((BlockTableRecord)blockRecord).Origin;
        }

        internal static void SetArrayValue(object array, object value, int index)
        {
            ((Array)array).SetValue(value, index);
        }

        internal static void CreateLoftedSolid(object solid, object crossSections, object guideCurves, object pathCurve, object options)
        {
            ((Solid3d)solid).CreateLoftedSolid((Entity[])crossSections, (Entity[])guideCurves, (Entity)pathCurve, (LoftOptions)options);
        }

        internal static object GetUserSelection(object editor)
        {
            // Prompts the user to pick objects. Callers check the outcome with GetPromptStatus
            // before using the selection.
            return ((Editor)editor).GetSelection();
        }
    }
}
