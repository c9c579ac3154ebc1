/*
 * Builds a new block definition of 3D solids from an XML settings file and returns the block's id;
 * a bearing form is shown first. A type attribute in the file picks one of two shapes. One is a
 * box with a pair of ribs. The other is a cylinder with a box rotated 45° about Z beneath it.
 * Either shape is then repeated around the origin over a full turn. All database work runs under a
 * document lock inside one transaction per branch, and each new block and solid is appended and
 * registered before the commit. A missing file returns the null id with no message, while any
 * exception shows an alert and returns the null id.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using System.Xml.Linq;
using System.Runtime.CompilerServices;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Returns the new block record's id on success. The null id comes back when the settings
        /// file is missing, when the generated name is already taken (box branch only), or when
        /// anything throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ObjectId BuildBearingSolid()
        {
            // Stays default until AddSymbolRecord assigns it in whichever branch runs; result is
            // set from it only after that branch commits.
            ObjectId blockId = default(ObjectId);
            ObjectId result;
            try
            {
                BearingForm form = new BearingForm();
                // The form is shown modally before anything else, so the settings file is looked
                // for only after the form has closed.
                ShowModalForm(form);
                string configPath = ResourceStrings.StringTable.GetString(13206);
                // With no settings file nothing is locked or opened, and the caller gets the null
                // id without an alert.
                if (!FileExists(configPath))
                {
                    return GetNullObjectId();
                }
                XElement config = (XElement)LoadXml(configPath);
                Document document = (Document)GetActiveDocument(GetDocumentManager());
                // The lock is released when this block is left, by a return or an exception too.
                using DocumentLock documentLock = (DocumentLock)LockDocumentOf(document);
                Database database = (Database)GetDatabase(document);
                Editor editor = (Editor)GetEditor(document);
                // This top-level attribute alone chooses the branch: a match builds the
                // box-and-rib shape, and any other value, null included, builds the
                // cylinder-and-anchor shape.
                string bearingType = (string)GetAttributeValue(GetAttribute(config, ToXName(ResourceStrings.StringTable.GetString(13264))));
                if (AreStringsEqual(bearingType, ResourceStrings.StringTable.GetString(13276)))
                {
                    // Everything in this branch goes into this one transaction, so a failure
                    // before CommitTransaction leaves the database unchanged once the transaction
                    // is disposed.
                    Transaction transaction = (Transaction)StartTransaction(GetTransactionManager(document));
                    try
                    {
                        BlockTable blockTable = GetDbObject(transaction, GetBlockTableId(database), OpenMode.ForWrite) as BlockTable;
                        BlockTableRecord block = new BlockTableRecord();
                        SetBlockOrigin(block, new Point3d(0.0, 0.0, 0.0));
                        // A fresh GUID suffix makes each call produce a distinct block name, so
                        // repeated runs add new definitions rather than reusing one.
                        string blockName = (string)ConcatStrings(ResourceStrings.StringTable.GetString(13284), NewGuid().ToString());
                        if (HasSymbol(blockTable, blockName))
                        {
                            WriteEditorMessage(editor, ResourceStrings.StringTable.GetString(13294));
                            // Returning here skips commit, so disposing the transaction in the
                            // finally block aborts it.
                            return GetNullObjectId();
                        }
                        SetSymbolName(block, blockName);
                        blockId = AddSymbolRecord(blockTable, block);
                        // Every new object is registered with the transaction right after it is
                        // added, so that it is committed with the rest.
                        RegisterNewObject(transaction, block, true);

                        double offsetZ = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13320))), ToXName(ResourceStrings.StringTable.GetString(13328))), ToXName(ResourceStrings.StringTable.GetString(13336)))));
                        ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13344))), ToXName(ResourceStrings.StringTable.GetString(13352))), ToXName(ResourceStrings.StringTable.GetString(13360)))));
                        // Sets both how many array positions the box and ribs get and how many
                        // times the copy loop below runs.
                        int copyCount = ParseInt16(GetAttributeValue(GetAttribute(config, ToXName(ResourceStrings.StringTable.GetString(13368)))));
                        double boxLength = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13376))), ToXName(ResourceStrings.StringTable.GetString(13384))), ToXName(ResourceStrings.StringTable.GetString(13392)))));
                        double boxWidth = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13400))), ToXName(ResourceStrings.StringTable.GetString(13408))), ToXName(ResourceStrings.StringTable.GetString(13416)))));
                        double boxHeight = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13424))), ToXName(ResourceStrings.StringTable.GetString(13432))), ToXName(ResourceStrings.StringTable.GetString(13440)))));
                        double offsetY = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13448))), ToXName(ResourceStrings.StringTable.GetString(13456))), ToXName(ResourceStrings.StringTable.GetString(13464)))));
                        double ribTopWidth = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13472))), ToXName(ResourceStrings.StringTable.GetString(13480))), ToXName(ResourceStrings.StringTable.GetString(13488)))));
                        double ribThickness = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13496))), ToXName(ResourceStrings.StringTable.GetString(13504))), ToXName(ResourceStrings.StringTable.GetString(13512)))));
                        double ribSpacing = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13520))), ToXName(ResourceStrings.StringTable.GetString(13528))), ToXName(ResourceStrings.StringTable.GetString(13536)))));
                        double ribHeight = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13544))), ToXName(ResourceStrings.StringTable.GetString(13552))), ToXName(ResourceStrings.StringTable.GetString(13560)))));

                        Solid3d box = new Solid3d();
                        // The box is built at the origin with these three sizes and moved only
                        // later, together with the ribs.
                        CreateSolidBox(box, boxLength, boxWidth, boxHeight);
                        AppendEntity(block, box);
                        RegisterNewObject(transaction, box, true);

                        Line[] outline = new Line[4];
                        // All four corners lie in the plane x = ribSpacing/2, so the outline is a
                        // flat profile facing along X. Example: ribSpacing 200, boxWidth 300,
                        // ribTopWidth 100, ribHeight 80 gives (100,-150,0), (100,150,0),
                        // (100,50,80) and (100,-150,80).
                        Point3d bottomLeft = new Point3d(ribSpacing / 2.0, -boxWidth / 2.0, 0.0);
                        Point3d bottomRight = new Point3d(ribSpacing / 2.0, boxWidth / 2.0, 0.0);
                        Point3d topRight = new Point3d(ribSpacing / 2.0, ribTopWidth / 2.0, ribHeight);
                        Point3d topLeft = new Point3d(ribSpacing / 2.0, -boxWidth / 2.0, ribHeight);
                        outline[0] = new Line(bottomLeft, bottomRight);
                        outline[1] = new Line(bottomRight, topRight);
                        outline[2] = new Line(topRight, topLeft);
                        outline[3] = new Line(topLeft, bottomLeft);
                        DBObjectCollection curves = new DBObjectCollection();
                        for (int i = 0; i < 4; i++)
                        {
                            AddToCollection(curves, outline[i]);
                        }
                        // The four lines close in order, corner to corner, so one region is
                        // expected. Only element 0 of the returned collection is used below.
                        DBObjectCollection regions = (DBObjectCollection)CreateRegionFromCurves(curves);

                        Solid3d rib = new Solid3d();
                        // Extrudes the region ribThickness deep with no taper, which turns the
                        // flat profile into the first rib solid.
                        ExtrudeRegion(rib, (Region)GetCollectionItem(regions, 0), ribThickness, 0.0);
                        // The outline and its regions are never added to the database.
                        DisposeAll(curves);
                        DisposeAll(regions);
                        // Moves the rib back along X by half its thickness, across the profile
                        // plane, before it is cloned so the clone gets the same offset.
                        TransformEntity(rib, CreateDisplacement(new Vector3d(-ribThickness / 2.0, 0.0, 0.0)));
                        AppendEntity(block, rib);
                        // The clone is moved by -ribSpacing to sit at x = -ribSpacing/2, so the
                        // pair straddles the box centre.
                        Solid3d secondRib = CloneObject(rib) as Solid3d;
                        AppendEntity(block, secondRib);
                        // The clone is appended first and moved afterwards; the move still applies
                        // because the transaction has not been committed.
                        TransformEntity(secondRib, CreateDisplacement(new Vector3d(-ribSpacing, 0.0, 0.0)));
                        // The box and both ribs get the same shift, so they stay in place relative
                        // to each other while the whole group moves off the origin in Y and Z.
                        TransformEntity(secondRib, CreateDisplacement(new Vector3d(0.0, -offsetY, -offsetZ)));
                        TransformEntity(rib, CreateDisplacement(new Vector3d(0.0, -offsetY, -offsetZ)));
                        TransformEntity(box, CreateDisplacement(new Vector3d(0.0, -offsetY, -offsetZ)));
                        RegisterNewObject(transaction, secondRib, true);
                        RegisterNewObject(transaction, rib, true);

                        // Each array is taken about the origin over a full turn, and each is taken
                        // after the shift, so the shifted group is what gets repeated around the
                        // origin.
                        Entity[] boxCopies = CopyEntitiesAlongArray(box, new Point3d(0.0, 0.0, 0.0), copyCount, 2.0 * Math.PI);
                        Entity[] ribCopies = CopyEntitiesAlongArray(rib, new Point3d(0.0, 0.0, 0.0), copyCount, 2.0 * Math.PI);
                        Entity[] secondRibCopies = CopyEntitiesAlongArray(secondRib, new Point3d(0.0, 0.0, 0.0), copyCount, 2.0 * Math.PI);
                        // Starts at 1 because the box and ribs themselves are already in the
                        // block; a copyCount of 0 or 1 leaves only the originals.
                        for (int i = 1; i < copyCount; i++)
                        {
                            AppendEntity(block, boxCopies[i]);
                            RegisterNewObject(transaction, boxCopies[i], true);
                            AppendEntity(block, ribCopies[i]);
                            RegisterNewObject(transaction, ribCopies[i], true);
                            AppendEntity(block, secondRibCopies[i]);
                            RegisterNewObject(transaction, secondRibCopies[i], true);
                        }
                        // Only this commit keeps the block and its solids. Any earlier return or
                        // exception leaves the transaction to be disposed uncommitted in the
                        // finally block.
                        CommitTransaction(transaction);
                    }
                    finally
                    {
                        if (transaction != null)
                        {
                            DisposeObject(transaction);
                        }
                    }
                }
                else
                {
                    // Unlike the box branch, this one reads all its settings before starting the
                    // transaction, so a bad value throws before any database object is opened.
                    double coneHeight = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13568))), ToXName(ResourceStrings.StringTable.GetString(13576))), ToXName(ResourceStrings.StringTable.GetString(13584)))));
                    double coneDiameter = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13592))), ToXName(ResourceStrings.StringTable.GetString(13600))), ToXName(ResourceStrings.StringTable.GetString(13608)))));
                    ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13616))), ToXName(ResourceStrings.StringTable.GetString(13624))), ToXName(ResourceStrings.StringTable.GetString(13632)))));
                    // The attribute is halved here, so it is read as a diameter and
                    // placementRadius is the distance from the origin to where each cylinder sits.
                    double placementRadius = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13640))), ToXName(ResourceStrings.StringTable.GetString(13648))), ToXName(ResourceStrings.StringTable.GetString(13656))))) / 2.0;
                    double anchorSize = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13664))), ToXName(ResourceStrings.StringTable.GetString(13672))), ToXName(ResourceStrings.StringTable.GetString(13680)))));
                    double anchorHeight = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13688))), ToXName(ResourceStrings.StringTable.GetString(13696))), ToXName(ResourceStrings.StringTable.GetString(13704)))));
                    double outerDiameter = ParseDouble(GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13712))), ToXName(ResourceStrings.StringTable.GetString(13720))), ToXName(ResourceStrings.StringTable.GetString(13728)))));
                    string mountType = (string)GetAttributeValue(GetAttribute(GetChildElement(GetChildElement(config, ToXName(ResourceStrings.StringTable.GetString(13736))), ToXName(ResourceStrings.StringTable.GetString(13744))), ToXName(ResourceStrings.StringTable.GetString(13752))));
                    int anchorCount = ParseInt16(GetAttributeValue(GetAttribute(config, ToXName(ResourceStrings.StringTable.GetString(13764)))));
                    Transaction transaction = (Transaction)StartTransaction(GetTransactionManager(document));
                    try
                    {
                        BlockTable blockTable = GetDbObject(transaction, GetBlockTableId(database), OpenMode.ForWrite) as BlockTable;
                        BlockTableRecord block = new BlockTableRecord();
                        SetBlockOrigin(block, new Point3d(0.0, 0.0, 0.0));
                        // No name check is made in this branch, and the GUID suffix keeps the name
                        // distinct for each call.
                        SetSymbolName(block, ConcatStrings(ResourceStrings.StringTable.GetString(13284), NewGuid().ToString()));
                        blockId = AddSymbolRecord(blockTable, block);
                        RegisterNewObject(transaction, block, true);

                        Solid3d cone = new Solid3d();
                        // The cylinder is built 50 units taller than coneHeight, and the offsetZ
                        // formulas add that 50 back.
                        double coneTotalHeight = coneHeight + 50.0;
                        // All three radii are equal, so the frustum is a straight cylinder of the
                        // given diameter.
                        CreateFrustumSolid(cone, coneTotalHeight, coneDiameter / 2.0, coneDiameter / 2.0, coneDiameter / 2.0);
                        double offsetZ;
                        // Two placement heights are used, and they differ by coneTotalHeight/4.
                        // Example: outerDiameter 1000, placementRadius 300 gives sqrt(250000 −
                        // 90000) = 400, halved to 200. With coneHeight 150 the total height is
                        // 200. The first formula then gives −200 − 100 + 50 + 50 = −200, and the
                        // matching mount type gives −200 − 100 + 50 = −250.
                        if (!AreStringsEqual(mountType, ResourceStrings.StringTable.GetString(13772)))
                        {
                            offsetZ = -SquareRoot(outerDiameter * outerDiameter / 4.0 - placementRadius * placementRadius) / 2.0 - coneTotalHeight / 2.0 + coneTotalHeight / 4.0 + 50.0;
                        }
                        else
                        {
                            offsetZ = -SquareRoot(outerDiameter * outerDiameter / 4.0 - placementRadius * placementRadius) / 2.0 - coneTotalHeight / 2.0 + 50.0;
                        }
                        // Shifts the cylinder along −X by placementRadius and to height offsetZ.
                        // This single position is later arrayed around the origin.
                        TransformEntity(cone, CreateDisplacement(new Vector3d(-placementRadius, 0.0, offsetZ)));
                        AppendEntity(block, cone);
                        RegisterNewObject(transaction, cone, true);

                        Solid3d anchor = new Solid3d();
                        CreateSolidBox(anchor, anchorSize, anchorSize, anchorHeight);
                        // The rotation is about the Z axis through the origin and is done before
                        // the move, so the box turns 45° in place rather than swinging around the
                        // origin.
                        TransformEntity(anchor, CreateRotationMatrix(Math.PI / 4.0, GetZAxisVector(), new Point3d(0.0, 0.0, 0.0)));
                        // Puts the rotated box under the cylinder, at offsetZ − coneTotalHeight/2.
                        // In the example above with offsetZ −200 and total height 200, that is z =
                        // −300.
                        TransformEntity(anchor, CreateDisplacement(new Vector3d(-placementRadius, 0.0, offsetZ - coneTotalHeight / 2.0)));
                        AppendEntity(block, anchor);
                        RegisterNewObject(transaction, anchor, true);

                        // Uses anchorCount from the file's top-level attribute for both arrays, so
                        // anchors and cylinders stay paired one to one at each position.
                        Entity[] anchorCopies = CopyEntitiesAlongArray(anchor, new Point3d(0.0, 0.0, 0.0), anchorCount, 2.0 * Math.PI);
                        Entity[] coneCopies = CopyEntitiesAlongArray(cone, new Point3d(0.0, 0.0, 0.0), anchorCount, 2.0 * Math.PI);
                        // As in the box branch, index 0 is skipped because the original anchor and
                        // cylinder are already appended and registered.
                        for (int i = 1; i < anchorCount; i++)
                        {
                            AppendEntity(block, anchorCopies[i]);
                            RegisterNewObject(transaction, anchorCopies[i], true);
                            AppendEntity(block, coneCopies[i]);
                            RegisterNewObject(transaction, coneCopies[i], true);
                        }
                        CommitTransaction(transaction);
                    }
                    finally
                    {
                        // Disposing without a commit undoes this branch's block and solids. This
                        // runs before the outer catch, so on an exception the alert is shown after
                        // the rollback.
                        if (transaction != null)
                        {
                            DisposeObject(transaction);
                        }
                    }
                }
                result = blockId;
            }
            catch (System.Exception)
            {
                // Catches any exception from either branch, including parse failures on missing or
                // malformed attributes. By the time the alert appears, the document lock has
                // already been released.
                ShowAlert(ResourceStrings.StringTable.GetString(13784));
                result = GetNullObjectId();
            }
            return result;
        }
    }
}
