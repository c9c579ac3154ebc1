/*
 * Builds a new AutoCAD block of 3D solids for a support model and returns its ObjectId, or a null
 * ObjectId on any failure. The method shows a modal form, then reads sizes and a type string from
 * an XML file. It locks the active document and adds a uniquely named block record inside one
 * transaction. A square plate is repeated `count` times around the origin. Depending on the type
 * string, a matching set of angle, frustum or beam solids is repeated the same way. The
 * transaction is committed only after every solid has been appended and registered.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// The form is shown modally before the XML path is checked. Any exception from the form,
        /// the XML reads or the drawing work lands in the catch, which shows an alert and returns a
        /// null ObjectId.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectId CreateSupportModel()
        {
            ObjectId result;
            try
            {
                BearingSupportForm supportForm = new BearingSupportForm();
                ShowModalForm(supportForm);
                string xml = ResourceStrings.StringTable.GetString(14786);
                XElement xReader;
                // A missing file returns a null ObjectId before any document lock or transaction
                // exists, so nothing needs releasing.
                if (FileExists(xml))
                {
                    xReader = (XElement)LoadXml(xml);
                }
                else
                {
                    return GetNullObjectId();
                }
                // `text` selects the support variant used at the plate step and in the branches
                // below. The numeric values read next set the placement of every solid: `offset`
                // and `thickness` fix heights, `diameter` fixes the circle radius, and `count`
                // fixes how many copies are made around it.
                string text = (string)GetAttributeValue(GetAttribute(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14844))), ToXName(ResourceStrings.StringTable.GetString(14852))));
                double offset = ParseDouble(GetElementValue(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14864))), ToXName(ResourceStrings.StringTable.GetString(14872)))));
                double height = ParseDouble(GetElementValue(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14882))), ToXName(ResourceStrings.StringTable.GetString(14890)))));
                int count = ParseInt16(GetElementValue(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14898))), ToXName(ResourceStrings.StringTable.GetString(14906)))));
                double thickness = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14914))), ToXName(ResourceStrings.StringTable.GetString(14922)))));
                double width = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14930))), ToXName(ResourceStrings.StringTable.GetString(14938)))));
                double diameter = ParseDouble(GetElementValue(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(14946)))));
                Document document = (Document)GetActiveDocument(GetDocumentManager());
                // The lock is taken before the transaction starts and is released in the finally
                // block after the transaction is disposed.
                DocumentLock documentLock = (DocumentLock)LockDocumentOf(document);
                Database database = (Database)GetDatabase(document);
                Editor editor = (Editor)GetEditor(document);
                // `coreWidth` stays 0.0 unless the branch that reads it at the plate step runs.
                // The beam branch below builds its profile from this value.
                double coreWidth = 0.0;
                ObjectId blockId;
                Transaction transaction = (Transaction)StartTransaction(GetTransactionManager(document));
                try
                {
                    BlockTable blockTable = GetDbObject(transaction, GetBlockTableId(database), OpenMode.ForWrite) as BlockTable;
                    BlockTableRecord blockRecord = new BlockTableRecord();
                    SetBlockOrigin(blockRecord, new Point3d(0.0, 0.0, 0.0));
                    // The block name is a resource prefix plus a new GUID. If the name already
                    // exists, the method writes a message and returns early, which skips the
                    // commit and goes through the finally block.
                    string name = (string)ConcatStrings(ResourceStrings.StringTable.GetString(14954), NewGuid().ToString());
                    if (HasSymbol(blockTable, name))
                    {
                        WriteEditorMessage(editor, ResourceStrings.StringTable.GetString(14964));
                        return GetNullObjectId();
                    }
                    SetSymbolName(blockRecord, name);
                    // The record is added to the block table and registered with the transaction
                    // before any solids are appended to it.
                    blockId = AddSymbolRecord(blockTable, blockRecord);
                    RegisterNewObject(transaction, blockRecord, true);
                    Solid3d plate = new Solid3d();
                    CreateSolidBox(plate, width, width, thickness);
                    if (!IsStringDifferent(text, ResourceStrings.StringTable.GetString(14990)))
                    {
                        // In this branch the plate is shifted along -X by half the gap between
                        // `width` and `coreWidth`. For example, width 200 and coreWidth 150 give a
                        // shift of -25.
                        coreWidth = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15000))), ToXName(ResourceStrings.StringTable.GetString(15008))), ToXName(ResourceStrings.StringTable.GetString(15018)))));
                        TransformEntity(plate, CreateDisplacement(new Vector3d(-AbsoluteValue(width - coreWidth) / 2.0, 0.0, 0.0)));
                    }
                    else
                    {
                        // In the other case the plate is turned 45° about Z at the origin, not
                        // shifted.
                        TransformEntity(plate, CreateRotationMatrix(Math.PI / 4.0, GetZAxisVector(), new Point3d(0.0, 0.0, 0.0)));
                    }
                    // The plate is centered on the circle radius and dropped so it sits just below
                    // z = -offset. With diameter 1000, offset 100 and thickness 20, the move is
                    // (-500, 0, -110).
                    TransformEntity(plate, CreateDisplacement(new Vector3d(-diameter / 2.0, 0.0, -offset - thickness / 2.0)));
                    Entity[] plates = CopyEntitiesAlongArray(plate, new Point3d(0.0, 0.0, 0.0), count, 2.0 * Math.PI);
                    // This loop starts at 1, so the first array slot is not appended. The source
                    // plate is appended separately right after the loop. With count 1, only the
                    // source plate is added.
                    for (int i = 1; i < count; i++)
                    {
                        AppendEntity(blockRecord, plates[i]);
                        RegisterNewObject(transaction, plates[i], true);
                    }
                    AppendEntity(blockRecord, plate);
                    RegisterNewObject(transaction, plate, true);
                    if (text != null)
                    {
                        // Angle variant. An L-shaped profile is inset 20 units from the plate's
                        // top-left corner. With width 200, legLength 75 and legThickness 8, the
                        // vertices run (-80,5), (-80,80), (-5,80), (-5,72), (-72,72), then a last
                        // point at x -72, y 5.
                        if (AreStringsEqual(text, ResourceStrings.StringTable.GetString(15024)))
                        {
                            double legLength = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15050))), ToXName(ResourceStrings.StringTable.GetString(15058))), ToXName(ResourceStrings.StringTable.GetString(15066)))));
                            double legThickness = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15072))), ToXName(ResourceStrings.StringTable.GetString(15080))), ToXName(ResourceStrings.StringTable.GetString(15088)))));
                            Polyline angleProfile = new Polyline();
                            AddPolylineVertex(angleProfile, 0, new Point2d(-width / 2.0 + 20.0, width / 2.0 - 20.0 - legLength), 0.0, 0.0, 0.0);
                            AddPolylineVertex(angleProfile, 1, new Point2d(-width / 2.0 + 20.0, width / 2.0 - 20.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(angleProfile, 2, new Point2d(legLength - width / 2.0 + 20.0, width / 2.0 - 20.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(angleProfile, 3, new Point2d(legLength - width / 2.0 + 20.0, width / 2.0 - 20.0 - legThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(angleProfile, 4, new Point2d(-width / 2.0 + 20.0 + legThickness, width / 2.0 - 20.0 - legThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(angleProfile, 0, new Point2d(-width / 2.0 + 20.0 + legThickness, width / 2.0 - 20.0 - legLength), 0.0, 0.0, 0.0);
                            SetPolylineClosed(angleProfile, true);
                            DBObjectCollection angleCurves = new DBObjectCollection();
                            AddToCollection(angleCurves, angleProfile);
                            DBObjectCollection angleRegions = (DBObjectCollection)CreateRegionFromCurves(angleCurves);
                            Solid3d angle = new Solid3d();
                            // The first region built from the closed polyline is extruded by
                            // `height` with no taper.
                            ExtrudeRegion(angle, (Region)GetCollectionItem(angleRegions, 0), height, 0.0);
                            // The three moves below give a net Z shift of thickness/2 - offset -
                            // thickness/2 = -offset. The extrusion therefore starts at z =
                            // -offset. It gets the same 45° turn and radial move as the rotated
                            // plate.
                            TransformEntity(angle, CreateDisplacement(new Vector3d(0.0, 0.0, thickness / 2.0)));
                            TransformEntity(angle, CreateRotationMatrix(Math.PI / 4.0, GetZAxisVector(), new Point3d(0.0, 0.0, 0.0)));
                            TransformEntity(angle, CreateDisplacement(new Vector3d(-diameter / 2.0, 0.0, -offset - thickness / 2.0)));
                            Entity[] angles = CopyEntitiesAlongArray(angle, new Point3d(0.0, 0.0, 0.0), count, 2.0 * Math.PI);
                            // As with the plates, the loop skips slot 0 and the source angle is
                            // appended afterwards.
                            for (int i = 1; i < count; i++)
                            {
                                AppendEntity(blockRecord, angles[i]);
                                RegisterNewObject(transaction, angles[i], true);
                            }
                            AppendEntity(blockRecord, angle);
                            RegisterNewObject(transaction, angle, true);
                        }
                        else if (AreStringsEqual(text, ResourceStrings.StringTable.GetString(15032)))
                        {
                            // Frustum variant. The value read here is halved and passed as all
                            // three size arguments.
                            double frustumSize = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15094))), ToXName(ResourceStrings.StringTable.GetString(15102))), ToXName(ResourceStrings.StringTable.GetString(15110)))));
                            Solid3d frustum = new Solid3d();
                            CreateFrustumSolid(frustum, height, frustumSize / 2.0, frustumSize / 2.0, frustumSize / 2.0);
                            // The Z shift is height/2 - offset. For example, height 300 and offset
                            // 100 give z = 50.
                            TransformEntity(frustum, CreateDisplacement(new Vector3d(-diameter / 2.0, 0.0, height / 2.0 - offset)));
                            Entity[] frustums = CopyEntitiesAlongArray(frustum, new Point3d(0.0, 0.0, 0.0), count, 2.0 * Math.PI);
                            // Unlike the plate and angle loops, this loop appends every array slot
                            // from 0 and never appends the source frustum.
                            for (int i = 0; i < count; i++)
                            {
                                AppendEntity(blockRecord, frustums[i]);
                                RegisterNewObject(transaction, frustums[i], true);
                            }
                        }
                        else if (AreStringsEqual(text, ResourceStrings.StringTable.GetString(15040)))
                        {
                            // Beam variant. The profile has two bands `coreWidth` wide and
                            // `flangeThickness` tall at the top and bottom, joined by a middle
                            // band `flangeWidth` wide. With coreWidth 150, flangeThickness 10 and
                            // flangeWidth 8, the top band spans y 75 to 65 and the middle band
                            // spans x ±4 from y 65 to -65.
                            double flangeWidth = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15118))), ToXName(ResourceStrings.StringTable.GetString(15126))), ToXName(ResourceStrings.StringTable.GetString(15136)))));
                            double flangeThickness = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(xReader, ToXName(ResourceStrings.StringTable.GetString(15144))), ToXName(ResourceStrings.StringTable.GetString(15152))), ToXName(ResourceStrings.StringTable.GetString(15162)))));
                            Polyline beamProfile = new Polyline();
                            AddPolylineVertex(beamProfile, 0, new Point2d(-coreWidth / 2.0, coreWidth / 2.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 1, new Point2d(coreWidth / 2.0, coreWidth / 2.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 2, new Point2d(coreWidth / 2.0, coreWidth / 2.0 - flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 3, new Point2d(flangeWidth / 2.0, coreWidth / 2.0 - flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 4, new Point2d(flangeWidth / 2.0, -coreWidth / 2.0 + flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 5, new Point2d(coreWidth / 2.0, -coreWidth / 2.0 + flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 6, new Point2d(coreWidth / 2.0, -coreWidth / 2.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 7, new Point2d(-coreWidth / 2.0, -coreWidth / 2.0), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 8, new Point2d(-coreWidth / 2.0, -coreWidth / 2.0 + flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 9, new Point2d(-flangeWidth / 2.0, -coreWidth / 2.0 + flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 10, new Point2d(-flangeWidth / 2.0, coreWidth / 2.0 - flangeThickness), 0.0, 0.0, 0.0);
                            AddPolylineVertex(beamProfile, 11, new Point2d(-coreWidth / 2.0, coreWidth / 2.0 - flangeThickness), 0.0, 0.0, 0.0);
                            SetPolylineClosed(beamProfile, true);
                            DBObjectCollection beamCurves = new DBObjectCollection();
                            AddToCollection(beamCurves, beamProfile);
                            DBObjectCollection beamRegions = (DBObjectCollection)CreateRegionFromCurves(beamCurves);
                            Solid3d beam = new Solid3d();
                            ExtrudeRegion(beam, (Region)GetCollectionItem(beamRegions, 0), height, 0.0);
                            // The net Z shift is -offset, as for the angle. The X shift repeats
                            // the plate's offset for this variant. Diameter 1000, width 200 and
                            // coreWidth 150 give x = -525.
                            TransformEntity(beam, CreateDisplacement(new Vector3d(0.0, 0.0, thickness / 2.0)));
                            TransformEntity(beam, CreateDisplacement(new Vector3d(-diameter / 2.0 - AbsoluteValue((width - coreWidth) / 2.0), 0.0, -offset - thickness / 2.0)));
                            Entity[] beams = CopyEntitiesAlongArray(beam, new Point3d(0.0, 0.0, 0.0), count, 2.0 * Math.PI);
                            // Every array slot from 0 is appended, and the source beam is not.
                            for (int i = 0; i < count; i++)
                            {
                                AppendEntity(blockRecord, beams[i]);
                                RegisterNewObject(transaction, beams[i], true);
                            }
                        }
                    }
                    // This is reached only after every solid has been appended and registered. An
                    // exception thrown earlier skips it, and the finally block then disposes the
                    // uncommitted transaction.
                    CommitTransaction(transaction);
                }
                finally
                {
                    // Disposal comes before releasing the lock. This matches the order in which
                    // the lock and the transaction were acquired.
                    if (transaction != null)
                    {
                        DisposeObject(transaction);
                    }
                    ReleaseDocumentLock(documentLock);
                }
                // `blockId` is returned only when the try block completed without returning early.
                result = blockId;
            }
            catch (Exception)
            {
                // Every exception type is caught here. The user sees the alert, and the caller
                // receives a null ObjectId instead of an exception.
                ShowAlert(ResourceStrings.StringTable.GetString(15170));
                result = GetNullObjectId();
            }
            return result;
        }
    }
}
