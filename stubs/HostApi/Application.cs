// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.ApplicationServices: one
// active document that counts the locks held on it, alerts written to standard output, and modal
// dialogs shown as Windows Forms and released once they close.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static void ShowAlertDialog(string message)
        {
            Console.WriteLine(message);
        }

        public static DialogResult ShowModalDialog(Form formToShow)
        {
            using (formToShow)
            {
                return formToShow.ShowDialog();
            }
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

        public static void ShowAlertDialog(string message) => Core.Application.ShowAlertDialog(message);

        public static DialogResult ShowModalDialog(Form formToShow) => Core.Application.ShowModalDialog(formToShow);
    }

    public class DocumentCollection
    {
        internal DocumentCollection()
        {
            MdiActiveDocument = Add("");
        }

        public Document MdiActiveDocument { get; set; }

        public Document Add(string templateFileName) => new Document();
    }

    public class Document
    {
        internal Document()
        {
            Database = new Database();
            Editor = new Editor(this);
        }

        public Database Database { get; }
        public Editor Editor { get; }
        public TransactionManager TransactionManager => Database.TransactionManager;

        /// <summary>
        /// The instance of each command class that this document's commands run on.
        /// </summary>
        internal Dictionary<Type, object> CommandObjects { get; } = new Dictionary<Type, object>();

        private int locks;

        public DocumentLock LockDocument()
        {
            locks++;
            return new DocumentLock(() => locks--);
        }

        /// <summary>
        /// Write while a lock is held, that is until each lock taken is disposed.
        /// </summary>
        public DocumentLockMode LockMode() => locks > 0 ? DocumentLockMode.Write : DocumentLockMode.NotLocked;
    }

    public enum DocumentLockMode
    {
        NotLocked = 0,
        Write = 4
    }

    public class DocumentLock : IDisposable
    {
        private Action release;

        internal DocumentLock(Action release)
        {
            this.release = release;
        }

        public void Dispose()
        {
            release?.Invoke();
            release = null;
        }
    }
}
