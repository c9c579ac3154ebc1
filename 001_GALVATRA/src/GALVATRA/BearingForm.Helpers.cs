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
        internal static void CloseForm(object form)
        {
            ((Form)form).Close();
        }

        internal static object ToXName(object name)
        {
            return (XName)((string)name);
        }

        internal static object GetXElement(object container, object name)
        {
            // Returns null when there is no child element with that name.
            return ((XContainer)container).Element((XName)name);
        }

        internal static decimal GetNumericValue(object input)
        {
            return ((NumericUpDown)input).Value;
        }

        internal static void AddXNode(object container, object content)
        {
            ((XContainer)container).Add(content);
        }

        internal static bool IsRadioChecked(object radioButton)
        {
            return ((RadioButton)radioButton).Checked;
        }

        /// <summary>
        /// Overwrites any existing file at that path.
        /// </summary>
        internal static void SaveXml(object element, object path)
        {
            ((XElement)element).Save((string)path);
        }

        internal static void ShowAlert(object message)
        {
            // Modal: blocks until the user dismisses the alert.
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog((string)message);
        }

        internal static DialogResult ShowDialogResult(object dialog)
        {
            // Blocks until the user closes the dialog. OK means a choice was made.
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static object GetFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static bool FileExists(object path)
        {
            // Returns false instead of throwing for null, an invalid path or a file that cannot be
            // accessed.
            return System.IO.File.Exists((string)path);
        }

        internal static object LoadXml(object path)
        {
            // Throws if the file is missing or the XML is malformed.
            return XElement.Load((string)path);
        }

        internal static object GetXAttribute(object element, object name)
        {
            // Returns null when the attribute is absent, and GetAttributeValue would then throw,
            // so check the result first.
            return ((XElement)element).Attribute((XName)name);
        }

        internal static object GetAttributeValue(object attribute)
        {
            return ((XAttribute)attribute).Value;
        }

        internal static bool AreStringsEqual(object first, object second)
        {
            // Ordinal, case-sensitive comparison. Two nulls count as equal.
            return (string)first == (string)second;
        }

        internal static decimal ParseDecimal(object text)
        {
            // Parses with the current culture, so the decimal separator in the file must match it.
            // Null gives 0, bad text throws FormatException and too large a value throws
            // OverflowException.
            return Convert.ToDecimal((string)text);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException if the value lies outside the control's
        /// Minimum..Maximum, so the range must be set before loading values.
        /// </summary>
        internal static void SetNumericValue(object input, decimal value)
        {
            ((NumericUpDown)input).Value = value;
        }

        /// <summary>
        /// With AutoCheck on, checking a radio button unchecks the others in the same container.
        /// </summary>
        internal static void SetRadioChecked(object radioButton, bool value)
        {
            ((RadioButton)radioButton).Checked = value;
        }

        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// Passing true releases managed components as well as unmanaged resources.
        /// </summary>
        internal static void DisposeForm(object form, bool value)
        {
            ((BearingForm)form).Dispose(value);
        }

        /// <summary>
        /// Each suspend must be matched by a ResumeLayout call, or layout stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        /// <summary>
        /// Must be matched by EndInitialize once the control's properties are set.
        /// </summary>
        internal static void BeginInitialize(object component)
        {
            ((ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendLayoutForControl(object control)
        {
            ((Control)control).SuspendLayout();
        }

        internal static object GetControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static void AddControl(object controls, object control)
        {
            ((Control.ControlCollection)controls).Add((Control)control);
        }

        internal static void SetLocation(object control, Point point)
        {
            ((Control)control).Location = point;
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void SetSelectedTabIndex(object tabControl, int value)
        {
            ((TabControl)tabControl).SelectedIndex = value;
        }

        internal static void SetSize(object control, Size value)
        {
            ((Control)control).Size = value;
        }

        internal static void SetTabIndex(object control, int value)
        {
            ((Control)control).TabIndex = value;
        }

        internal static void SetTabPageLocation(object tabPage, Point value)
        {
            ((TabPage)tabPage).Location = value;
        }

        internal static void SetPadding(object control, Padding padding)
        {
            ((Control)control).Padding = padding;
        }

        internal static void SetTabPageIndex(object tabPage, int value)
        {
            ((TabPage)tabPage).TabIndex = value;
        }

        internal static void SetText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetTabPageVisualStyle(object tabPage, bool value)
        {
            ((TabPage)tabPage).UseVisualStyleBackColor = value;
        }

        internal static void SetButtonVisualStyle(object button, bool value)
        {
            ((ButtonBase)button).UseVisualStyleBackColor = value;
        }

        internal static void AddClickHandler(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        /// <summary>
        /// If the new Maximum is below Minimum, Minimum drops to match, and the current Value is
        /// clamped into the new range.
        /// </summary>
        internal static void SetMaximum(object input, decimal value)
        {
            ((NumericUpDown)input).Maximum = value;
        }

        internal static void SetMinimum(object input, decimal value)
        {
            ((NumericUpDown)input).Minimum = value;
        }

        internal static void SetAutoSize(object control, bool value)
        {
            ((Control)control).AutoSize = value;
        }

        internal static void SetGroupBoxTabStop(object groupBox, bool value)
        {
            ((GroupBox)groupBox).TabStop = value;
        }

        internal static void SetRadioTabStop(object radioButton, bool value)
        {
            ((RadioButton)radioButton).TabStop = value;
        }

        internal static void SetFileName(object dialog, object fileName)
        {
            ((FileDialog)dialog).FileName = (string)fileName;
        }

        /// <summary>
        /// Must be text|pattern pairs separated by '|', or the setter throws ArgumentException.
        /// </summary>
        internal static void SetFileFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        internal static void SetAutoScaleDimensions(object container, SizeF value)
        {
            ((ContainerControl)container).AutoScaleDimensions = value;
        }

        internal static void SetAutoScaleMode(object container, AutoScaleMode value)
        {
            ((ContainerControl)container).AutoScaleMode = value;
        }

        internal static void SetClientSize(object form, Size value)
        {
            ((Form)form).ClientSize = value;
        }

        internal static object GetChildControls(object control)
        {
            return ((Control)control).Controls;
        }

        internal static object GetResourceObject(object resources, object name)
        {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetIcon(object form, object value)
        {
            ((Form)form).Icon = (System.Drawing.Icon)value;
        }

        internal static void SetControlIdentifier(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }

        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// Passing true runs any layout that was held back while suspended.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool value)
        {
            ((Control)control).ResumeLayout(value);
        }

        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void EndInitialize(object component)
        {
            ((ISupportInitialize)component).EndInit();
        }

        internal static void ResumeLayoutSilently(object control, bool value)
        {
            ((Control)control).ResumeLayout(value);
        }
    }
}
