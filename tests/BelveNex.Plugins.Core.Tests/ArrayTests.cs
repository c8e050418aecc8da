/*
 * Checks the array action's create, set and redim steps by running AML tags through TestHost.Run
 * and comparing three things: the step's description, the tag written back on save, and the values
 * its runtime members give. The last test calls SetArrayBinder.Save directly to pin down how
 * stored SETTER children are replaced.
 */
using System.Xml.Linq;
using BelveNex.Plugins.Core.Binders.Array;
using BelveNex.Plugins.Core.Data;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The array action's create, set and redim steps and their binders' rules.</summary>
    public class ArrayTests
    {
        [Fact]
        public void Create_array_step_describes_two_dimensions_and_saves_them()
        {
            var step = TestHost.Run("<AMARRAY ACTIVITY=\"create\" NAME=\"grid\" ROWS=\"3\" COLUMNS=\"4\" TYPE=\"number\" PRIVATE=\"YES\" />");
            Assert.Equal("Create a two-dimensional array grid with 3 rows and 4 columns, private, of type number", step.Summary);
            // The saved tag gains ISPARAMETER="NO", which the input lacked, so the step writes
            // that flag back as NO even when it was never set.
            Assert.Equal("<AMARRAY ACTIVITY=\"create\" NAME=\"grid\" ROWS=\"3\" COLUMNS=\"4\" TYPE=\"number\" PRIVATE=\"YES\" ISPARAMETER=\"NO\" />", step.Saved);
            // RTwoCol gives the column count, 4, taken from COLUMNS.
            Assert.Equal("4", step.Runtime("RTwoCol"));
        }

        [Fact]
        public void Set_array_step_describes_array_and_saves_setters()
        {
            var step = TestHost.Run("<AMARRAY ACTIVITY=\"set\" NAME=\"arr\"><SETTER INDEX=\"1\" VALUE=\"a\" /></AMARRAY>");
            Assert.Equal("Set the values of array arr", step.Summary);
            // Saving adds StartIndexZero="NO", which the input lacked, and keeps the SETTER child
            // as it was read.
            Assert.Equal("<AMARRAY ACTIVITY=\"set\" NAME=\"arr\" StartIndexZero=\"NO\"><SETTER INDEX=\"1\" VALUE=\"a\" /></AMARRAY>", step.Saved);
        }

        [Fact]
        public void Redim_array_step_describes_new_size_and_saves_it()
        {
            var step = TestHost.Run("<AMARRAY ACTIVITY=\"redim\" NAME=\"arr\" SIZE=\"10\" />");
            Assert.Equal("Resize array arr to 10", step.Summary);
            // Unlike create, redim saves back no flag beyond its input, and RNewSize reads SIZE as
            // the number 10.
            Assert.Equal("<AMARRAY ACTIVITY=\"redim\" NAME=\"arr\" SIZE=\"10\" />", step.Saved);
            Assert.Equal("10", step.Runtime("RNewSize"));
        }

        /// <summary>
        /// ROWS alone gives One, and ROWS, COLUMNS and DEPTH together give Three. COLUMNS without
        /// ROWS still gives One, and the saved tag then carries no size at all.
        /// </summary>
        [Theory]
        [InlineData("ROWS=\"2\"", Dimension.One, " ROWS=\"2\"")]
        [InlineData("ROWS=\"2\" COLUMNS=\"3\" DEPTH=\"4\"", Dimension.Three, " ROWS=\"2\" COLUMNS=\"3\" DEPTH=\"4\"")]
        [InlineData("COLUMNS=\"3\"", Dimension.One, "")]
        public void Create_array_dimension_follows_sizes_present(string sizes, Dimension dimension, string saved)
        {
            var step = TestHost.Run($"<AMARRAY ACTIVITY=\"create\" NAME=\"a\" {sizes} />");
            Assert.Equal(dimension, ((CreateArrayBinder)step.Binder).Dimension);
            Assert.Equal($"<AMARRAY ACTIVITY=\"create\" NAME=\"a\"{saved} PRIVATE=\"NO\" ISPARAMETER=\"NO\" />", step.Saved);
        }

        /// <summary>
        /// A bad or missing parameter does not fail the whole step. The runtime member that reads
        /// it reports it as text: "! " followed by the exception's type and message.
        /// </summary>
        [Theory]
        [InlineData("<AMARRAY ACTIVITY=\"set\" />", "RArrayName", "! MissingRequiredParameterException: The required parameter NAME is missing.")]
        [InlineData("<AMARRAY ACTIVITY=\"redim\" NAME=\"a\" SIZE=\"ten\" />", "RNewSize", "! EvaluationException: The value 'ten' of SIZE is not a whole number.")]
        [InlineData("<AMARRAY ACTIVITY=\"create\" NAME=\"a\" ROWS=\"many\" />", "ROneRow", "! EvaluationException: The value 'many' of ROWS is not a whole number.")]
        public void Array_runtime_members_report_bad_parameters(string tag, string member, string error)
        {
            Assert.Equal(error, TestHost.Run(tag).Runtime(member));
        }

        /// <summary>
        /// Save replaces the stored SETTER children with the PropertyList. One new setter replaces
        /// the old INDEX 9, and an empty list removes the old one instead of leaving it.
        /// </summary>
        [Theory]
        [InlineData(true, "<X><SETTER INDEX=\"2\" VALUE=\"b\" /></X>")]
        [InlineData(false, "<X />")]
        public void Set_array_save_replaces_stored_setters_even_with_none_left(bool hasSetters, string expected)
        {
            var binder = new SetArrayBinder();
            if (hasSetters) binder.PropertyList.Add(new Setter { Index = "2", Value = "b" });
            var p = new AmlParam(XElement.Parse("<X><SETTER INDEX=\"9\" VALUE=\"old\" /></X>"));
            binder.Save(p, null);
            // Save also writes attributes on the element, so removing them leaves only the SETTER
            // children to compare.
            p.Element.Attributes().Remove();
            Assert.Equal(expected, p.ToString());
        }
    }
}
