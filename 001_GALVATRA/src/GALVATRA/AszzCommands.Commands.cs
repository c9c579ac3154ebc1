/*
 * Registers AutoCAD commands, four of which check registration before running a drawing routine.
 * Each of those four gets a machine code from GetHostObject, requires a file named by a
 * string-table entry to exist, reads text from a path named by a second entry, and turns that text
 * into a key with ForwardValue. If the file is missing or the key differs from the machine code,
 * the frmReg form opens modally and the command returns. Otherwise the builder method is wrapped
 * in a cadeBlock delegate and passed to cadeTool. CadeAbout only shows a dialog.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using IsoxmlConfig;
using ResourceStrings;
namespace GALVATRA
{
    public partial class AszzCommands
    {
        /// <summary>
        /// TsZz runs its checks in order, and the first one that fails stops the command before
        /// CreateSupportModel.
        /// </summary>
        [CommandMethod("TsZz")]
        public void RunSupportPlacement()
        {
            // The machine code is read first so that the key taken from the stored text can be
            // compared with it at the end.
            string machineCode = (string)GetHostObject();
            // If the file named by entry 13814 is missing, the registration form is shown and
            // nothing is built.
            if (!FileExists(StringTable.Get(13814)))
            {
                IsoxmlConfig.frmReg wndLoad = new IsoxmlConfig.frmReg();
                ShowModalForm(wndLoad);
                return;
            }
            // The text comes from the path in entry 13864, which is a different entry from the one
            // checked above.
            string regText = (string)ReadFileText(StringTable.Get(13864));
            string regKey = (string)ForwardValue(regText);
            if (!AreStringsEqual(machineCode, regKey))
            {
                IsoxmlConfig.frmReg wndReg = new IsoxmlConfig.frmReg();
                ShowModalForm(wndReg);
                return;
            }
            // The builder runs through cadeTool by way of the delegate, not by a direct call here.
            cadeTool(new AszzCommands.cadeBlock(CreateSupportModel));
        }
        /// <summary>
        /// EsZz uses the same gate with entries 13914 and 13964 before CreateLugSupports.
        /// </summary>
        [CommandMethod("EsZz")]
        public void RunLugSupportCommand()
        {
            string machineCode = (string)GetHostObject();
            if (!FileExists(StringTable.Get(13914)))
            {
                IsoxmlConfig.frmReg wndLoad = new IsoxmlConfig.frmReg();
                ShowModalForm(wndLoad);
                return;
            }
            string regText = (string)ReadFileText(StringTable.Get(13964));
            string regKey = (string)ForwardValue(regText);
            if (!AreStringsEqual(machineCode, regKey))
            {
                IsoxmlConfig.frmReg wndReg = new IsoxmlConfig.frmReg();
                ShowModalForm(wndReg);
                return;
            }
            cadeTool(new AszzCommands.cadeBlock(CreateLugSupports));
        }
        /// <summary>
        /// LzcZz uses entries 14014 and 14064, then runs CreateSupport.
        /// </summary>
        [CommandMethod("LzcZz")]
        public void RunLoftedSupportCommand()
        {
            string machineCode = (string)GetHostObject();
            if (!FileExists(StringTable.Get(14014)))
            {
                IsoxmlConfig.frmReg wndLoad = new IsoxmlConfig.frmReg();
                ShowModalForm(wndLoad);
                return;
            }
            string regText = (string)ReadFileText(StringTable.Get(14064));
            string regKey = (string)ForwardValue(regText);
            if (!AreStringsEqual(machineCode, regKey))
            {
                IsoxmlConfig.frmReg wndReg = new IsoxmlConfig.frmReg();
                ShowModalForm(wndReg);
                return;
            }
            cadeTool(new AszzCommands.cadeBlock(CreateSupport));
        }
        [CommandMethod("CadeAbout")]
        public void cadeAbout()
        {
            // Any exception while the about form is created or shown is reported as an alert
            // instead of propagating.
            try
            {
                AboutDialogApp.AboutForm frmAbout = new AboutDialogApp.AboutForm();
                ShowModalForm(frmAbout);
            }
            catch (System.Exception ex)
            {
                ShowAlert(GetExceptionMessage(ex));
            }
        }
        [CommandMethod("CEgpt")]
        public void RunHelixSpringCommand()
        {
            string machineCode = (string)GetHostObject();
            // Entries 14114 and 14164 drive the same exist-then-compare check.
            if (!FileExists(StringTable.Get(14114)))
            {
                IsoxmlConfig.frmReg wndLoad = new IsoxmlConfig.frmReg();
                ShowModalForm(wndLoad);
                return;
            }
            string regText = (string)ReadFileText(StringTable.Get(14164));
            string regKey = (string)ForwardValue(regText);
            if (!AreStringsEqual(machineCode, regKey))
            {
                IsoxmlConfig.frmReg wndReg = new IsoxmlConfig.frmReg();
                ShowModalForm(wndReg);
                return;
            }
            // CEgpt runs the helix spring builder through the same registration gate.
            cadeTool(new AszzCommands.cadeBlock(BuildHelixSpring));
        }
    }
}
