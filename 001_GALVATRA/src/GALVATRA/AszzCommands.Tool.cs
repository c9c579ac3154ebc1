using System.IO;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// Runs the block builder, then puts a reference to the block it returns in the current
        /// space for the user to move and rotate. The reference is kept only when the jig is
        /// accepted; a null id or a cancelled jig adds nothing.
        /// </summary>
        public void cadeTool(cadeBlock creator)
        {
            ObjectId blockId = InvokeBlockCreator(creator);
            if (blockId == GetNullObjectId())
            {
                return;
            }
            Document document = (Document)GetActiveDocument(GetDocumentManager());
            DocumentLock documentLock = (DocumentLock)LockDocumentOf(document);
            Database database = (Database)GetDatabase(document);
            Transaction transaction = (Transaction)StartTransaction(GetTransactionManager(document));
            try
            {
                BlockTableRecord space = GetDbObject(transaction, GetCurrentSpaceId(database), OpenMode.ForWrite) as BlockTableRecord;
                BlockReference reference = new BlockReference(GetOriginPoint(), blockId);
                AppendEntity(space, reference);
                RegisterNewObject(transaction, reference, true);
                // Disposing the transaction without a commit takes the reference away again.
                if (pt.BlockMovingRotating.Jig(reference))
                {
                    CommitTransaction(transaction);
                }
            }
            finally
            {
                DisposeObject(transaction);
                ReleaseDocumentLock(documentLock);
            }
        }

        /// <summary>
        /// This machine's code, from the licence provider.
        /// </summary>
        internal static object GetHostObject()
        {
            return KeyProvider.DynamicInvoker.rqRrYE0PS6();
        }

        internal static bool FileExists(object path)
        {
            return File.Exists((string)path);
        }

        internal static object ReadFileText(object path)
        {
            return File.ReadAllText((string)path);
        }

        /// <summary>
        /// The licence provider's reading of the registration text: the machine code it was issued
        /// for.
        /// </summary>
        internal static object ForwardValue(object text)
        {
            return KeyProvider.DynamicInvoker.we3rAtVf4x(text);
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            return (string)first == (string)second;
        }

        internal static object LoadXml(object path)
        {
            return XElement.Load((string)path);
        }

        internal static object GetDocumentManager()
        {
            return Application.DocumentManager;
        }

        internal static object GetActiveDocument(object documentManager)
        {
            return ((DocumentCollection)documentManager).MdiActiveDocument;
        }

        internal static object LockDocumentOf(object document)
        {
            return ((Document)document).LockDocument();
        }

        internal static object GetDatabase(object document)
        {
            return ((Document)document).Database;
        }

        internal static ObjectId GetNullObjectId()
        {
            return ObjectId.Null;
        }

        internal static Matrix3d CreateRotationMatrix(double angle, Vector3d axis, Point3d center)
        {
            return Matrix3d.Rotation(angle, axis, center);
        }

        internal static Vector3d GetZAxisVector()
        {
            return Vector3d.ZAxis;
        }

        internal static object CopyTransformed(object entity, Matrix3d transform)
        {
            return ((Entity)entity).GetTransformedCopy(transform);
        }

        /// <summary>
        /// Disposes each object of the collection: for objects never added to the database.
        /// </summary>
        internal static void DisposeAll(object objects)
        {
            foreach (DBObject obj in (DBObjectCollection)objects)
            {
                obj.Dispose();
            }
        }
    }
}
