using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Xunit;

namespace ZenvaRex.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void MessageBoxAnswered()
        {
            using (var host = new TestHost())
            {
                DialogResult result = DialogResult.None;
                var shown = TestHost.Modal(() => result = OOVMessageBox.Show("t", "hello", OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question), TestHost.Press(DialogResult.No));
                Assert.Equal(DialogResult.No, result);
                Assert.Equal(new[] { "hello" }, shown);
            }
        }
    }
}
