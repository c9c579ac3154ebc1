// Stand-in for the CAD host's .NET API, namespace Autodesk.AutoCAD.ApplicationServices: one
// active document, alerts written to standard output, and modal dialogs shown as Windows Forms
// and released once they close.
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

        public DocumentLock LockDocument() => new DocumentLock();
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}
