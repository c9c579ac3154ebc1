// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.DatabaseServices: an in-memory
// drawing database with handles, symbol tables and transactions. Only what the plug-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Exception = Autodesk.AutoCAD.Runtime.Exception;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public struct Handle
    {
        public Handle(long value)
        {
            Value = value;
        }

        public long Value { get; }

        public override string ToString() => Value.ToString("X", CultureInfo.InvariantCulture);
    }

    public struct ObjectId
    {
        internal ObjectId(DBObject target)
        {
            Target = target;
        }

        internal DBObject Target { get; }

        public static ObjectId Null => default(ObjectId);
        public bool IsNull => Target == null;
        public Handle Handle => Target == null ? default(Handle) : Target.Handle;

        public DBObject GetObject(OpenMode mode)
        {
            if (Target == null)
            {
                throw new Exception(ErrorStatus.NullObjectId);
            }
            return Target;
        }

        public static bool operator ==(ObjectId a, ObjectId b) => ReferenceEquals(a.Target, b.Target);
        public static bool operator !=(ObjectId a, ObjectId b) => !(a == b);
        public override bool Equals(object obj) => obj is ObjectId id && id == this;
        public override int GetHashCode() => Target == null ? 0 : Target.GetHashCode();
        public override string ToString() => "(" + Handle + ")";
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; }
        public Point3d MaxPoint { get; }

        internal static Extents3d Of(IEnumerable<Point3d> points)
        {
            double[] lo = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] hi = { double.MinValue, double.MinValue, double.MinValue };
            bool any = false;
            foreach (Point3d p in points)
            {
                any = true;
                double[] c = p.ToArray();
                for (int i = 0; i < 3; i++)
                {
                    if (double.IsNaN(c[i]))
                    {
                        throw new Exception(ErrorStatus.InvalidExtents);
                    }
                    lo[i] = Math.Min(lo[i], c[i]);
                    hi[i] = Math.Max(hi[i], c[i]);
                }
            }
            if (!any)
            {
                throw new Exception(ErrorStatus.InvalidExtents);
            }
            return new Extents3d(new Point3d(lo), new Point3d(hi));
        }

        public override string ToString() => MinPoint + "-" + MaxPoint;
    }

    public abstract class DBObject : Drawable
    {
        public ObjectId ObjectId => Database == null ? ObjectId.Null : new ObjectId(this);
        public Database Database { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        public bool IsErased { get; private set; }
        internal Handle Handle { get; set; }

        public void Erase()
        {
            IsErased = true;
        }

        public void UpgradeOpen() { }

        /// <summary>
        /// A copy that belongs to no database.
        /// </summary>
        public override object Clone()
        {
            DBObject copy = (DBObject)base.Clone();
            copy.Database = null;
            copy.OwnerId = ObjectId.Null;
            copy.Handle = default(Handle);
            return copy;
        }

        /// <summary>
        /// Takes the object off its owner when an aborted transaction removes it.
        /// </summary>
        internal virtual void RemoveChild(DBObject child) { }
    }

    public class DBObjectCollection : IEnumerable
    {
        private readonly List<DBObject> items = new List<DBObject>();

        public int Count => items.Count;
        public DBObject this[int index] => items[index];

        public int Add(DBObject value)
        {
            items.Add(value);
            return items.Count - 1;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Database
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database()
        {
            TransactionManager = new TransactionManager(this);
            BlockTable blocks = (BlockTable)AddObject(new BlockTable(), ObjectId.Null);
            BlockTableRecord modelSpace = new BlockTableRecord { Name = BlockTableRecord.ModelSpace };
            blocks.Add(modelSpace);
            BlockTableId = blocks.ObjectId;
            CurrentSpaceId = modelSpace.ObjectId;
            UcsTableId = AddObject(new UcsTable(), ObjectId.Null).ObjectId;
            ViewportTable viewports = (ViewportTable)AddObject(new ViewportTable(), ObjectId.Null);
            ViewportTableRecord active = new ViewportTableRecord { Name = "*Active" };
            viewports.Add(active);
            ViewportTableId = viewports.ObjectId;
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId CurrentSpaceId { get; }
        public ObjectId UcsTableId { get; }
        public ObjectId ViewportTableId { get; }

        internal ObjectId ActiveViewportId => ((ViewportTable)ViewportTableId.Target)["*Active"];

        /// <summary>
        /// Makes the object database-resident under the owner; an open transaction takes it into
        /// its list, so that an abort removes it again.
        /// </summary>
        internal DBObject AddObject(DBObject obj, ObjectId owner)
        {
            if (obj.Database != null)
            {
                throw new Exception(ErrorStatus.InvalidInput);
            }
            obj.Database = this;
            obj.OwnerId = owner;
            obj.Handle = new Handle(nextHandle++);
            objects[obj.Handle.Value] = obj;
            TransactionManager.TopTransaction?.Added.Add(obj);
            return obj;
        }

        internal void RemoveObject(DBObject obj)
        {
            objects.Remove(obj.Handle.Value);
            obj.OwnerId.Target?.RemoveChild(obj);
            obj.Database = null;
        }

        internal bool TryGetObjectId(string handle, out ObjectId id)
        {
            id = ObjectId.Null;
            if (long.TryParse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long value)
                && objects.TryGetValue(value, out DBObject obj) && !obj.IsErased)
            {
                id = obj.ObjectId;
            }
            return !id.IsNull;
        }
    }

    public class TransactionManager
    {
        private readonly Database database;
        internal readonly Stack<Transaction> Open = new Stack<Transaction>();

        internal TransactionManager(Database database)
        {
            this.database = database;
        }

        public Transaction TopTransaction => Open.Count == 0 ? null : Open.Peek();

        public Transaction StartTransaction()
        {
            Transaction transaction = new Transaction(this, database);
            Open.Push(transaction);
            return transaction;
        }
    }

    public class Transaction : IDisposable
    {
        private readonly TransactionManager manager;
        private readonly Database database;
        private bool committed;
        private bool ended;
        internal readonly List<DBObject> Added = new List<DBObject>();

        internal Transaction(TransactionManager manager, Database database)
        {
            this.manager = manager;
            this.database = database;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            DBObject obj = id.GetObject(mode);
            if (obj.IsErased && !openErased)
            {
                throw new Exception(ErrorStatus.WasErased);
            }
            return obj;
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (obj.Database != database)
            {
                throw new Exception(ErrorStatus.NoDatabase);
            }
        }

        public void Commit()
        {
            committed = true;
            End();
        }

        /// <summary>
        /// Disposing a transaction that was not committed aborts it: what it added is removed.
        /// </summary>
        public void Dispose()
        {
            if (ended)
            {
                return;
            }
            if (!committed)
            {
                for (int i = Added.Count - 1; i >= 0; i--)
                {
                    database.RemoveObject(Added[i]);
                }
            }
            End();
        }

        private void End()
        {
            if (ended)
            {
                return;
            }
            ended = true;
            Stack<Transaction> open = manager.Open;
            if (open.Count > 0 && open.Peek() == this)
            {
                open.Pop();
                Transaction outer = manager.TopTransaction;
                if (committed && outer != null)
                {
                    outer.Added.AddRange(Added);
                }
            }
        }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
    }

    public abstract class SymbolTable : DBObject, IEnumerable
    {
        private readonly List<SymbolTableRecord> records = new List<SymbolTableRecord>();

        private SymbolTableRecord Find(string name) =>
            records.FirstOrDefault(r => !r.IsErased && name != "" && string.Equals(r.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool Has(string name) => Find(name) != null;

        public ObjectId this[string name] => (Find(name) ?? throw new Exception(ErrorStatus.KeyNotFound)).ObjectId;

        public ObjectId Add(SymbolTableRecord record)
        {
            if (record.Name == "")
            {
                throw new Exception(ErrorStatus.InvalidInput);
            }
            if (Has(record.Name))
            {
                throw new Exception(ErrorStatus.DuplicateRecordName);
            }
            if (Database == null)
            {
                throw new Exception(ErrorStatus.NoDatabase);
            }
            Database.AddObject(record, ObjectId);
            records.Add(record);
            return record.ObjectId;
        }

        internal override void RemoveChild(DBObject child) => records.Remove((SymbolTableRecord)child);

        public IEnumerator GetEnumerator() => records.Where(r => !r.IsErased).Select(r => r.ObjectId).GetEnumerator();
    }

    public class BlockTable : SymbolTable { }

    public class UcsTable : SymbolTable { }

    public class ViewportTable : SymbolTable { }

    public class UcsTableRecord : SymbolTableRecord
    {
        public Point3d Origin { get; set; }
        public Vector3d XAxis { get; set; } = Vector3d.XAxis;
        public Vector3d YAxis { get; set; } = Vector3d.YAxis;
    }

    public class ViewportTableRecord : SymbolTableRecord
    {
        public bool IconAtOrigin { get; set; }
        public bool IconEnabled { get; set; }
        public ObjectId UcsName { get; private set; }

        public void SetUcs(ObjectId ucsId)
        {
            UcsName = ucsId;
        }
    }

    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";
        private readonly List<Entity> entities = new List<Entity>();

        public Point3d Origin { get; set; }

        public ObjectId AppendEntity(Entity entity)
        {
            if (Database == null)
            {
                throw new Exception(ErrorStatus.NoDatabase);
            }
            Database.AddObject(entity, ObjectId);
            entities.Add(entity);
            return entity.ObjectId;
        }

        internal override void RemoveChild(DBObject child) => entities.Remove((Entity)child);

        internal IEnumerable<Entity> Entities => entities.Where(e => !e.IsErased);

        public BlockTableRecordEnumerator GetEnumerator() => new BlockTableRecordEnumerator(Entities.Select(e => e.ObjectId).ToList());

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BlockTableRecordEnumerator : IEnumerator
    {
        private readonly List<ObjectId> ids;
        private int index = -1;

        internal BlockTableRecordEnumerator(List<ObjectId> ids)
        {
            this.ids = ids;
        }

        public ObjectId Current => ids[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < ids.Count;
        public void Reset() => index = -1;
    }

    public enum LispDataType
    {
        Int16 = 5003
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }

        public short TypeCode { get; }
        public object Value { get; }
    }

    /// <summary>
    /// The native side of the stand-in (libaccore.so) reads no buffer, so none is allocated.
    /// </summary>
    public class ResultBuffer : DisposableWrapper
    {
        public ResultBuffer(params TypedValue[] values) { }
    }

    public static class CustomObjectSnapMode
    {
        public static int GlyphSize { get; set; } = 5;
    }
}
