using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Exception = Autodesk.AutoCAD.Runtime.Exception;
using System.Xml.Linq;
using Autodesk.AutoCAD.Windows;

namespace GALVATRA
{
    public partial class BearingForm : Form
    {
        /// <summary>
        /// A form shown modally is only hidden by Close, not disposed, so it still needs Dispose
        /// afterwards.
        /// </summary>
        internal static void CloseForm(object obj)
        {
            ((Form)obj).Close();
        }

        internal static object ToXName(object obj)
        {
            return (XName)((string)obj);
        }

        internal static object GetXElement(object obj, object obj2)
        {
            // Returns null when there is no child element with that name.
            return ((XContainer)obj).Element((XName)obj2);
        }

        internal static decimal GetNumericValue(object obj)
        {
            return ((NumericUpDown)obj).Value;
        }

        internal static void AddXNode(object obj, object obj2)
        {
            ((XContainer)obj).Add(obj2);
        }

        internal static bool IsRadioChecked(object obj)
        {
            return ((RadioButton)obj).Checked;
        }

        /// <summary>
        /// Overwrites any existing file at that path.
        /// </summary>
        internal static void SaveXml(object obj, object obj2)
        {
            ((XElement)obj).Save((string)obj2);
        }

        internal static void ShowAlert(object obj)
        {
            // Modal: blocks until the user dismisses the alert.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog((string)obj);
        }

        internal static DialogResult ShowDialogResult(object obj)
        {
            // Blocks until the user closes the dialog. OK means a choice was made.
            return ((CommonDialog)obj).ShowDialog();
        }

        internal static object GetFileName(object obj)
        {
            return ((FileDialog)obj).FileName;
        }

        internal static bool FileExists(object obj)
        {
            // Returns false instead of throwing for null, an invalid path or a file that cannot be
            // accessed.
            return System.IO.File.Exists((string)obj);
        }

        internal static object LoadXml(object obj)
        {
            // Throws if the file is missing or the XML is malformed.
            return XElement.Load((string)obj);
        }

        internal static object GetXAttribute(object obj, object obj2)
        {
            // Returns null when the attribute is absent, and GetAttributeValue would then throw,
            // so check the result first.
            return ((XElement)obj).Attribute((XName)obj2);
        }

        internal static object GetAttributeValue(object obj)
        {
            return ((XAttribute)obj).Value;
        }

        internal static bool AreStringsEqual(object obj, object obj2)
        {
            // Ordinal, case-sensitive comparison. Two nulls count as equal.
            return (string)obj == (string)obj2;
        }

        internal static decimal ParseDecimal(object obj)
        {
            // Parses with the current culture, so the decimal separator in the file must match it.
            // Null gives 0, bad text throws FormatException and too large a value throws
            // OverflowException.
            return Convert.ToDecimal((string)obj);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException if the value lies outside the control's
        /// Minimum..Maximum, so the range must be set before loading values.
        /// </summary>
        internal static void SetNumericValue(object obj, decimal value)
        {
            ((NumericUpDown)obj).Value = value;
        }

        /// <summary>
        /// With AutoCheck on, checking a radio button unchecks the others in the same container.
        /// </summary>
        internal static void SetRadioChecked(object obj, bool value)
        {
            ((RadioButton)obj).Checked = value;
        }

        internal static void DisposeObject(object obj)
        {
            ((IDisposable)obj).Dispose();
        }

        /// <summary>
        /// Passing true releases managed components as well as unmanaged resources.
        /// </summary>
        internal static void DisposeForm(object obj, bool value)
        {
            ((BearingForm)obj).Dispose(value);
        }

        /// <summary>
        /// Each suspend must be matched by a ResumeLayout call, or layout stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object obj)
        {
            ((Control)obj).SuspendLayout();
        }

        /// <summary>
        /// Must be matched by EndInitialize once the control's properties are set.
        /// </summary>
        internal static void BeginInitialize(object obj)
        {
            ((ISupportInitialize)obj).BeginInit();
        }

        internal static void SuspendLayoutForControl(object obj)
        {
            ((Control)obj).SuspendLayout();
        }

        internal static object GetControls(object obj)
        {
            return ((Control)obj).Controls;
        }

        internal static void AddControl(object obj, object obj2)
        {
            ((Control.ControlCollection)obj).Add((Control)obj2);
        }

        internal static void SetLocation(object obj, Point point)
        {
            ((Control)obj).Location = point;
        }

        internal static void SetControlName(object obj, object obj2)
        {
            ((Control)obj).Name = (string)obj2;
        }

        internal static void SetSelectedTabIndex(object obj, int value)
        {
            ((TabControl)obj).SelectedIndex = value;
        }

        internal static void SetSize(object obj, Size value)
        {
            ((Control)obj).Size = value;
        }

        internal static void SetTabIndex(object obj, int value)
        {
            ((Control)obj).TabIndex = value;
        }

        internal static void SetTabPageLocation(object obj, Point value)
        {
            ((TabPage)obj).Location = value;
        }

        internal static void SetPadding(object obj, Padding padding)
        {
            ((Control)obj).Padding = padding;
        }

        internal static void SetTabPageIndex(object obj, int value)
        {
            ((TabPage)obj).TabIndex = value;
        }

        internal static void SetText(object obj, object obj2)
        {
            ((Control)obj).Text = (string)obj2;
        }

        internal static void SetTabPageVisualStyle(object obj, bool value)
        {
            ((TabPage)obj).UseVisualStyleBackColor = value;
        }

        internal static void SetButtonVisualStyle(object obj, bool value)
        {
            ((ButtonBase)obj).UseVisualStyleBackColor = value;
        }

        internal static void AddClickHandler(object obj, object obj2)
        {
            ((Control)obj).Click += (EventHandler)obj2;
        }

        /// <summary>
        /// If the new Maximum is below Minimum, Minimum drops to match, and the current Value is
        /// clamped into the new range.
        /// </summary>
        internal static void SetMaximum(object obj, decimal value)
        {
            ((NumericUpDown)obj).Maximum = value;
        }

        internal static void SetMinimum(object obj, decimal value)
        {
            ((NumericUpDown)obj).Minimum = value;
        }

        internal static void SetAutoSize(object obj, bool value)
        {
            ((Control)obj).AutoSize = value;
        }

        internal static void SetGroupBoxTabStop(object obj, bool value)
        {
            ((GroupBox)obj).TabStop = value;
        }

        internal static void SetRadioTabStop(object obj, bool value)
        {
            ((RadioButton)obj).TabStop = value;
        }

        internal static void SetFileName(object obj, object obj2)
        {
            ((FileDialog)obj).FileName = (string)obj2;
        }

        /// <summary>
        /// Must be text|pattern pairs separated by '|', or the setter throws ArgumentException.
        /// </summary>
        internal static void SetFileFilter(object obj, object obj2)
        {
            ((FileDialog)obj).Filter = (string)obj2;
        }

        internal static void SetAutoScaleDimensions(object obj, SizeF value)
        {
            ((ContainerControl)obj).AutoScaleDimensions = value;
        }

        internal static void SetAutoScaleMode(object obj, AutoScaleMode value)
        {
            ((ContainerControl)obj).AutoScaleMode = value;
        }

        internal static void SetClientSize(object obj, Size value)
        {
            ((Form)obj).ClientSize = value;
        }

        internal static object GetChildControls(object obj)
        {
            return ((Control)obj).Controls;
        }

        internal static object GetResourceObject(object obj, object obj2)
        {
            return ((System.Resources.ResourceManager)obj).GetObject((string)obj2);
        }

        internal static void SetIcon(object obj, object value)
        {
            ((Form)obj).Icon = (System.Drawing.Icon)value;
        }

        internal static void SetControlIdentifier(object obj, object obj2)
        {
            ((Control)obj).Name = (string)obj2;
        }

        internal static void AddLoadHandler(object obj, object obj2)
        {
            ((Form)obj).Load += (EventHandler)obj2;
        }

        /// <summary>
        /// Passing true runs any layout that was held back while suspended.
        /// </summary>
        internal static void ResumeControlLayout(object obj, bool value)
        {
            ((Control)obj).ResumeLayout(value);
        }

        internal static void PerformControlLayout(object obj)
        {
            ((Control)obj).PerformLayout();
        }

        internal static void EndInitialize(object obj)
        {
            ((ISupportInitialize)obj).EndInit();
        }

        internal static void ResumeLayoutSilently(object obj, bool value)
        {
            ((Control)obj).ResumeLayout(value);
        }
    }
}
