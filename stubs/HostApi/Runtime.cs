// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.Runtime: command registration,
// the wrapper base classes and the host's exception. Only what the plug-in calls.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [Flags]
    public enum CommandFlags
    {
        Modal = 0
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) : this(globalName, CommandFlags.Modal) { }

        public CommandMethodAttribute(string globalName, CommandFlags flags)
        {
            GlobalName = globalName;
            Flags = flags;
        }

        public string GlobalName { get; }
        public CommandFlags Flags { get; }
    }

    public enum ErrorStatus
    {
        InvalidInput = 3,
        NullObjectId = 5,
        WasErased = 84,
        DuplicateRecordName = 112,
        NoDatabase = 133,
        InvalidExtents = 231,
        KeyNotFound = 64
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base("e" + status)
        {
            ErrorStatus = status;
        }

        public ErrorStatus ErrorStatus { get; }
    }

    public abstract class DisposableWrapper : IDisposable
    {
        public IntPtr UnmanagedObject { get; protected set; }
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                IsDisposed = true;
                DeleteUnmanagedObject();
            }
        }

        protected virtual void DeleteUnmanagedObject() { }
    }

    public abstract class RXObject : DisposableWrapper
    {
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
