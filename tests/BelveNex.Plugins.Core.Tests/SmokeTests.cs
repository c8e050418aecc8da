namespace BelveNex.Plugins.Core.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs_a_label_step()
        {
            var step = TestHost.Run("<AMLABEL LABELNAME=\"start\" />");
            Assert.Equal("Label start", step.Summary);
        }
    }
}
