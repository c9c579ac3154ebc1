using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs a call opens, as a user would: each form that shows runs the next
    /// step (setting values, clicking buttons). Mono raises Application.Idle inside a modal loop.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Queue<Action<Form>> steps;
        private readonly HashSet<Form> seen = new HashSet<Form>();

        public Dialogs(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            Application.Idle += OnIdle;
        }

        public List<string> Shown { get; } = new List<string>();

        private readonly System.Diagnostics.Stopwatch sinceStep = System.Diagnostics.Stopwatch.StartNew();

        private void OnIdle(object sender, EventArgs e)
        {
            // A dialog that no step closes would hang the run: after 30 s it is closed and fails.
            if (sinceStep.Elapsed.TotalSeconds > 30)
            {
                Form stuck = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
                failure = failure ?? new TimeoutException("no step closed " + stuck?.GetType().Name + " (" + stuck?.Text + "); shown: " + string.Join(", ", Shown));
                stuck?.Close();
                sinceStep.Restart();
                return;
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.Visible && seen.Add(form))
                {
                    form.VisibleChanged += Hidden;
                    sinceStep.Restart();
                    Shown.Add(form.GetType().Name);
                    try
                    {
                        if (steps.Count > 0)
                        {
                            steps.Dequeue()(form);
                        }
                        else
                        {
                            form.Close();
                        }
                    }
                    catch (Exception error)
                    {
                        failure = failure ?? new InvalidOperationException("step on " + form.GetType().Name + " (" + form.Text + ") failed", error);
                        form.Close();
                    }
                    return;
                }
            }
        }

        private Exception failure;

        /// <summary>
        /// Stops answering; a step that failed fails the test here.
        /// </summary>
        /// <summary>
        /// A file dialog shows the same form each time: once hidden it counts as new again.
        /// </summary>
        private void Hidden(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            if (!form.Visible)
            {
                form.VisibleChanged -= Hidden;
                seen.Remove(form);
            }
        }

        public void Dispose()
        {
            Application.Idle -= OnIdle;
            if (failure != null)
            {
                throw failure;
            }
        }

        /// <summary>
        /// Clicks the button held in the form's field of that name (for controls whose Name is a
        /// hidden string).
        /// </summary>
        public static void Press(Form form, string field)
        {
            Button button = Field<Button>(form, field);
            if (button.Parent is TabPage page)
            {
                ((TabControl)page.Parent).SelectedTab = page;
            }
            button.PerformClick();
        }

        public static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true).Single()).PerformClick();

        /// <summary>
        /// A field of the object, declared by its class or by a base class.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
        }

        /// <summary>
        /// A file dialog of the form, set to start in the working directory: Mono otherwise starts
        /// in the last folder it used, and asks about it when that folder is gone.
        /// </summary>
        public static T FileDialog<T>(Form form, string field) where T : FileDialog
        {
            T dialog = Field<T>(form, field);
            dialog.InitialDirectory = System.IO.Directory.GetCurrentDirectory();
            return dialog;
        }

        /// <summary>
        /// Types a path into a file dialog and presses its Open or Save button.
        /// </summary>
        public static void ChooseFile(FileDialog dialog, string path)
        {
            Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            Field<Button>(dialog, "openSaveButton").PerformClick();
        }
    }
}
