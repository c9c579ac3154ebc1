using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GALVATRA;
using ResourceStrings;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The licence gate in front of the builders, and the registration dialog it opens.
    /// </summary>
    [Collection("Host")]
    public class GateTests
    {
        private static void RunGated(string command)
        {
            using (Dialogs dialogs = new Dialogs(form => Dialogs.Click(form, "btQuit")))
            {
                typeof(AszzCommands).GetMethod(command).Invoke(new AszzCommands(), null);
                Assert.Equal(new[] { "frmReg" }, dialogs.Shown);
            }
        }

        [Theory]
        [InlineData("AsZz")]
        [InlineData("RunBearingCommand")]
        [InlineData("RunSupportPlacement")]
        [InlineData("RunLugSupportCommand")]
        [InlineData("RunLoftedSupportCommand")]
        [InlineData("RunHelixSpringCommand")]
        public void WithoutRegistrationEachBuilderShowsTheRegistrationAndDrawsNothing(string command)
        {
            Drawing drawing = new Drawing();
            RunGated(command);
            Assert.Empty(drawing.ModelSpace());
        }

        [Fact]
        public void ARegistrationFileHoldingAnyCodeDoesNotOpenTheGate()
        {
            Drawing drawing = new Drawing();
            string machineCode = (string)KeyProvider.DynamicInvoker.rqRrYE0PS6();
            File.WriteAllText(StringTable.GetString(13006), machineCode);
            File.WriteAllText(StringTable.GetString(13056), machineCode);
            RunGated("AsZz");
            Assert.Empty(drawing.ModelSpace());
        }

        [Fact]
        public void TheRegistrationDialogShowsTheMachineCodeAndRefusesEmptyAndTypedCodes()
        {
            new Drawing();
            List<string> messages = new List<string>();
            string shownCode = null;
            IsoxmlConfig.frmReg registration = new IsoxmlConfig.frmReg();
            using (new Dialogs(
                form =>
                {
                    shownCode = Dialogs.Field<TextBox>(form, "txcode").Text;
                    Dialogs.Click(form, "btok");
                    Dialogs.Field<TextBox>(form, "txsn").Text = "0123456789abcdef";
                    Dialogs.Click(form, "btok");
                    Dialogs.Click(form, "btQuit");
                },
                form => { messages.Add(Dialogs.Field<string>(form, "msgbox_text")); form.Close(); },
                form => { messages.Add(Dialogs.Field<string>(form, "msgbox_text")); form.Close(); }))
            {
                registration.ShowDialog();
            }
            Assert.Equal(KeyProvider.DynamicInvoker.rqRrYE0PS6(), shownCode);
            Assert.Equal(new[] { "注册吗不能为空！", "激活码有误，请重新输注！" }, messages);
            Assert.False(registration.blnValid);
            Assert.False(File.Exists(Application.StartupPath + @"\data\reg.txt"));
        }
    }
}
