using Xunit;
namespace DeviceManager.Tests.Controls
{
    public class SmokeTest
    {
        [Fact]
        public void Runs()
        {
            var t = new ALDAREX.Controls.NumericTextBox();
            Assert.NotNull(t);
        }
    }
}
