/*
 * Covers the label action's two activities through the shared host. A label saves with
 * ACTIVITY="create" added, and a goto loads from either form, the old AMGOTO tag included, and
 * always saves as an AMLABEL goto.
 */
namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The label action: a label, and a goto, also from the old AMGOTO tag.</summary>
    public class LabelTests
    {
        [Fact]
        public void Label_step_describes_the_label_and_saves_it()
        {
            var step = TestHost.Run("<AMLABEL LABELNAME=\"start\" />");
            Assert.Equal("Label start", step.Summary);
            Assert.Equal("<AMLABEL ACTIVITY=\"create\" LABELNAME=\"start\" />", step.Saved);
        }

        [Theory]
        [InlineData("<AMLABEL ACTIVITY=\"goto\" LABELNAME=\"start\" />")]
        [InlineData("<AMGOTO LABELNAME=\"start\" />")]
        public void Goto_step_also_from_the_old_tag_describes_the_target_and_saves_it(string tag)
        {
            var step = TestHost.Run(tag);
            Assert.Equal("Go to label start", step.Summary);
            Assert.Equal("<AMLABEL ACTIVITY=\"goto\" LABELNAME=\"start\" />", step.Saved);
        }

        /// <summary>
        /// A goto without LABELNAME still loads; the missing name only surfaces when RLabelName is
        /// read.
        /// </summary>
        [Fact]
        public void Goto_without_a_label_name_raises_a_missing_parameter()
        {
            var step = TestHost.Run("<AMLABEL ACTIVITY=\"goto\" />");
            Assert.StartsWith("! MissingRequiredParameterException", step.Runtime("RLabelName"));
        }
    }
}
