using System.Windows.Forms;
using GALVATRA;
using Xunit;

namespace Tests
{
    [Collection("Host")]
    public class GateTests
    {
        [Theory]
        [InlineData("AsZz")]
        [InlineData("RunBearingCommand")]
        public void WithoutRegistrationEachBuilderShowsTheRegistrationAndDrawsNothing(string command)
        {
            Drawing drawing = new Drawing();
            using (Dialogs dialogs = new Dialogs(form => Dialogs.Click(form, "btQuit")))
            {
                typeof(AszzCommands).GetMethod(command).Invoke(new AszzCommands(), null);
                Assert.Equal(new[] { "frmReg" }, dialogs.Shown);
            }
            Assert.Empty(drawing.ModelSpace());
        }
    }
}
