/*
 * Runs wait and pause tags through TestHost and checks summaries, saved markup, runtime member
 * results and binder contents. It also calls WaitAction's UpgradeAML and UpgradeAML3 directly on
 * tag strings. Runtime members return text, and a failure appears as a string that begins with "!"
 * and names the exception and its code, so the error cases compare that text instead of catching
 * anything. The pixel error declarations are looked up through TestHost.Host.Actions by tag and
 * activity id.
 */
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The wait action: time, date/time, pointer and pixel steps, their binders and the old tags' upgrade.</summary>
    public class WaitTests
    {
        [Fact]
        public void Wait_time_step_describes_delay_and_saves_it()
        {
            var step = TestHost.Run("<AMWAIT ACTIVITY=\"time\" SCALAR=\"3\" MEASURE=\"minutes\" />");
            Assert.Equal("Wait 3 minutes", step.Summary);
            // The delay is rendered as TimeSpan text, so 3 minutes reads 00:03:00.
            Assert.Equal("00:03:00", step.Runtime("RGetDelay()"));
            Assert.Equal("<AMWAIT ACTIVITY=\"time\" SCALAR=\"3\" MEASURE=\"minutes\" />", step.Saved);
        }

        /// <summary>
        /// The old AMPAUSE waituntil tag loads as date_time. DAY="anyday" is dropped on save while
        /// the other day modes are kept, and the summary shows the weekday capitalised.
        /// </summary>
        [Theory]
        [InlineData("<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"anyday\" />", "Wait until 08:15:00 on any day", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"sameday\" />", "Wait until 08:15:00 on the same day", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"sameday\" />")]
        [InlineData("<AMPAUSE ACTION=\"waituntil\" TIME=\"08:15:00\" DAY=\"nextday\" />", "Wait until 08:15:00 on the next day", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"nextday\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"dayofweek\" DAYOFWEEK=\"friday\" />", "Wait until 08:15:00 on Friday", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"dayofweek\" DAYOFWEEK=\"friday\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"specificdate\" DATE=\"2030-12-31\" />", "Wait until 08:15:00 on 2030-12-31", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"08:15:00\" DAY=\"specificdate\" DATE=\"2030-12-31\" />")]
        public void Wait_until_step_describes_each_day_mode_and_saves_it(string tag, string summary, string saved)
        {
            var step = TestHost.Run(tag);
            Assert.Equal(summary, step.Summary);
            // For every day mode the runtime time carries only the clock time, on the minimum date
            // 0001-01-01.
            Assert.Equal("0001-01-01 08:15:00", step.Runtime("RGetWaitUntilTime()"));
            Assert.Equal(saved, step.Saved);
        }

        /// <summary>
        /// WAITMODE="match" is dropped on save. "any" also drops POINTER, and the summary uses each
        /// pointer's display name.
        /// </summary>
        [Theory]
        [InlineData("WAITMODE=\"match\" POINTER=\"busy\"", "Wait until the mouse pointer is Busy", "POINTER=\"busy\"")]
        [InlineData("WAITMODE=\"differ\" POINTER=\"textselect\"", "Wait until the mouse pointer is not Text select", "WAITMODE=\"differ\" POINTER=\"textselect\"")]
        [InlineData("WAITMODE=\"any\" POINTER=\"busy\"", "Wait until the mouse pointer changes", "WAITMODE=\"any\"")]
        public void Wait_pointer_step_describes_comparison_and_saves_it(string attributes, string summary, string saved)
        {
            var step = TestHost.Run($"<AMWAIT ACTIVITY=\"pointer\" {attributes} />");
            Assert.Equal(summary, step.Summary);
            Assert.Equal($"<AMWAIT ACTIVITY=\"pointer\" {saved} />", step.Saved);
        }

        /// <summary>
        /// XPOS, YPOS and COLOR are comma lists paired by position. Colours are shown as hex RGB,
        /// so 16711680 becomes #FF0000 and 255 becomes #0000FF. A missing RELATIVE is treated as
        /// YES, meaning relative to the foreground window, and is written out on save. In "any"
        /// mode the invalid colour zz still gives 0 at runtime and COLOR is left out of the saved
        /// form. In the third case YPOS and COLOR are shorter than XPOS: the summary shows the
        /// empty slots, the saved lists gain a trailing comma, and RGetPixels fails on the empty
        /// coordinate.
        /// </summary>
        [Theory]
        [InlineData("XPOS=\"10,200\" YPOS=\"20,300\" COLOR=\"16711680,255\" RELATIVE=\"NO\"",
            "Wait until the pixel colour matches: (10, 20) #FF0000 (200, 300) #0000FF, relative to the screen",
            "[{X=10, Y=20, Color=16711680}, {X=200, Y=300, Color=255}]", "XPOS=\"10,200\" YPOS=\"20,300\" COLOR=\"16711680,255\" RELATIVE=\"NO\"")]
        [InlineData("WAITMODE=\"any\" XPOS=\"3\" YPOS=\"4\" COLOR=\"zz\"",
            "Wait until the pixel colour changes: (3, 4), relative to the foreground window",
            "[{X=3, Y=4, Color=0}]", "WAITMODE=\"any\" XPOS=\"3\" YPOS=\"4\" RELATIVE=\"YES\"")]
        [InlineData("XPOS=\"1,2\" YPOS=\"3\" COLOR=\"5\"", "Wait until the pixel colour matches: (1, 3) #000005 (2, ) , relative to the foreground window",
            "! ActivityException PixelError.ConversionError (20180): The coordinate '' is not a valid whole number.", "XPOS=\"1,2\" YPOS=\"3,\" COLOR=\"5,\" RELATIVE=\"YES\"")]
        public void Wait_pixel_step_describes_pixels_and_origin_and_saves_them(string attributes, string summary, string pixels, string saved)
        {
            var step = TestHost.Run($"<AMWAIT ACTIVITY=\"pixel\" {attributes} />");
            Assert.Equal(summary, step.Summary);
            Assert.Equal(pixels, step.Runtime("RGetPixels()"));
            Assert.Equal($"<AMWAIT ACTIVITY=\"pixel\" {saved} />", step.Saved);
        }

        [Theory]
        [InlineData("XPOS=\"left\" YPOS=\"5\" COLOR=\"0\"", "The coordinate 'left' is not a valid whole number.")]
        [InlineData("XPOS=\"1\" YPOS=\"top\" COLOR=\"0\"", "The coordinate 'top' is not a valid whole number.")]
        [InlineData("XPOS=\"1\" YPOS=\"5\" COLOR=\"#FF0000\"", "The colour '#FF0000' is not a valid colour value.")]
        public void Pixel_that_is_no_number_raises_a_conversion_error(string attributes, string message)
        {
            var step = TestHost.Run($"<AMWAIT ACTIVITY=\"pixel\" {attributes} />");
            // The message names the item that failed to convert. Even a hex string like #FF0000 is
            // rejected as a colour here.
            Assert.Equal("! ActivityException PixelError.ConversionError (20180): " + message, step.Runtime("RGetPixels()"));
        }

        [Theory]
        [InlineData("a,,b,5", "a,b|5")]
        [InlineData("%x,,y%,5", "%x,y%|5")]
        public void Pixel_lists_keep_literal_commas_and_write_them_back(string xpos, string xs)
        {
            // A doubled comma is a literal comma inside an item and a single comma separates
            // items, so "a,,b,5" gives "a,b" and "5". Items stay as text in the binder, so values
            // such as "%x,y%" survive loading, and saving doubles the commas back, adding
            // RELATIVE="YES".
            var step = TestHost.Run($"<AMWAIT ACTIVITY=\"pixel\" XPOS=\"{xpos}\" YPOS=\"1,2\" COLOR=\"7,,8,9\" />");
            var pixels = ((PixelBinder)step.Binder).Pixels;
            Assert.Equal(xs, string.Join("|", pixels.Select(p => p.X)));
            Assert.Equal("7,8|9", string.Join("|", pixels.Select(p => p.Color)));
            Assert.Equal($"<AMWAIT ACTIVITY=\"pixel\" XPOS=\"{xpos}\" YPOS=\"1,2\" COLOR=\"7,,8,9\" RELATIVE=\"YES\" />", step.Saved);
        }

        [Theory]
        [InlineData("amwait", "pixel")]
        [InlineData("amif", "pixel_exists")]
        public void Pixel_steps_declare_the_pixel_errors(string tag, string id)
        {
            // Single throws when no match or more than one is found, so each tag must have exactly
            // one action with exactly one activity of that id.
            var activity = TestHost.Host.Actions.Single(a => a.Tag == tag).Activities.Single(a => a.Id == id);
            var errors = activity.DeclaredExceptions().Cast<BelveNex.Exceptions.ActivityException>().ToList();
            // Both activities must declare the same three errors in this order.
            Assert.Equal(new Enum[] { PixelError.ConversionError, PixelError.CannotGetCoord, PixelError.CannotGetPixel }, errors.Select(e => e.Code));
            Assert.Equal("A pixel coordinate or colour could not be converted to a number.", errors[0].Message);
        }

        /// <summary>
        /// MEASURE defaults to seconds, so 250 gives 00:04:10. 25 hours is 1 day 1 hour, written
        /// 1.01:00:00, and 250 milliseconds is 0.25 s. A SCALAR that is not a whole number becomes
        /// EvaluationException text rather than a rounded delay.
        /// </summary>
        [Theory]
        [InlineData("SCALAR=\"250\" MEASURE=\"milliseconds\"", "00:00:00.2500000")]
        [InlineData("SCALAR=\"250\" MEASURE=\"seconds\"", "00:04:10")]
        [InlineData("SCALAR=\"250\"", "00:04:10")]
        [InlineData("SCALAR=\"25\" MEASURE=\"hours\"", "1.01:00:00")]
        [InlineData("SCALAR=\"2.5\" MEASURE=\"minutes\"", "! EvaluationException: The value '2.5' of SCALAR is not a whole number.")]
        public void Wait_time_delay_follows_the_measure(string attributes, string delay)
        {
            Assert.Equal(delay, TestHost.Run($"<AMWAIT ACTIVITY=\"time\" {attributes} />").Runtime("RGetDelay()"));
        }

        /// <summary>
        /// AMPAUSE with waitfor, or with no ACTION, becomes a bare AMWAIT that keeps SCALAR, and
        /// waituntil becomes date_time. An AMPAUSE that already has ACTIVITY is returned unchanged.
        /// The file, process and window tags turn ACTION into MODE, PROCESSACTION and WINDOWACTION.
        /// CONTAINSOBJECT="YES" with no engine gains ACCESSIBILITYENGINE="active", while an engine
        /// that is already there is kept.
        /// </summary>
        [Theory]
        [InlineData("<AMPAUSE ACTION=\"waitfor\" SCALAR=\"3\" />", "<AMWAIT SCALAR=\"3\" />")]
        [InlineData("<AMPAUSE ACTION=\"waituntil\" TIME=\"14:30:00\" />", "<AMWAIT ACTIVITY=\"date_time\" TIME=\"14:30:00\" />")]
        [InlineData("<AMPAUSE SCALAR=\"3\" />", "<AMWAIT SCALAR=\"3\" />")]
        [InlineData("<AMPAUSE ACTIVITY=\"time\" ACTION=\"waitfor\" />", "<AMPAUSE ACTIVITY=\"time\" ACTION=\"waitfor\" />")]
        [InlineData("<AMWAITFORFILE ACTION=\"not_exist\" FILE=\"a\" />", "<AMWAIT ACTIVITY=\"file\" MODE=\"not_exist\" FILE=\"a\" />")]
        [InlineData("<AMWAITFORFILE ACTION=\"changed\" FILE=\"a\" />", "<AMWAIT ACTIVITY=\"file\" MODE=\"changed\" FILE=\"a\" />")]
        [InlineData("<AMWAITFORFILE FILE=\"a\" />", "<AMWAIT ACTIVITY=\"file\" FILE=\"a\" />")]
        [InlineData("<AMWAITFORPROCESS ACTION=\"end\" PROCESS=\"a\" />", "<AMWAIT ACTIVITY=\"process\" PROCESSACTION=\"end\" PROCESS=\"a\" />")]
        [InlineData("<AMWAITFORPROCESS PROCESS=\"a\" />", "<AMWAIT ACTIVITY=\"process\" PROCESS=\"a\" />")]
        [InlineData("<AMWAITFORWINDOW ACTION=\"close\" />", "<AMWAIT ACTIVITY=\"window\" WINDOWACTION=\"close\" />")]
        [InlineData("<AMWAITFORWINDOW ACTION=\"focus\" />", "<AMWAIT ACTIVITY=\"window\" WINDOWACTION=\"focus\" />")]
        [InlineData("<AMWAITFORWINDOW ACTION=\"background\" />", "<AMWAIT ACTIVITY=\"window\" WINDOWACTION=\"background\" />")]
        [InlineData("<AMWAITFORWINDOW WINDOWTITLE=\"a\" CONTAINSOBJECT=\"YES\" />", "<AMWAIT ACTIVITY=\"window\" WINDOWTITLE=\"a\" ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=\"YES\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"window\" ACCESSIBILITYENGINE=\"x\" CONTAINSOBJECT=\"YES\" />", "<AMWAIT ACTIVITY=\"window\" ACCESSIBILITYENGINE=\"x\" CONTAINSOBJECT=\"YES\" />")]
        public void UpgradeAML_turns_old_wait_tags_into_wait_steps(string tag, string upgraded)
        {
            Assert.Equal(upgraded, new WaitAction().UpgradeAML(tag, 0, 0, 0));
        }

        /// <summary>
        /// ACCESSIBILITYENGINE="active" is appended only when OBJECTPROPERTYSETS names a set other
        /// than Toolkit and no engine is given. Toolkit alone, no sets, or an existing engine leave
        /// the tag unchanged, and so does the unterminated tag in the last case.
        /// </summary>
        [Theory]
        [InlineData("<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"WindowsAccessibility,Toolkit\" />", "<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"WindowsAccessibility,Toolkit\" ACCESSIBILITYENGINE=\"active\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Html\" />", "<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Html\" ACCESSIBILITYENGINE=\"active\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Toolkit\" />", "<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Toolkit\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Html\" ACCESSIBILITYENGINE=\"x\" />", "<AMWAIT ACTIVITY=\"window\" OBJECTPROPERTYSETS=\"Html\" ACCESSIBILITYENGINE=\"x\" />")]
        [InlineData("<AMWAIT ACTIVITY=\"window\" />", "<AMWAIT ACTIVITY=\"window\" />")]
        [InlineData("<AMWAIT OBJECTPROPERTYSETS=\"Html\"", "<AMWAIT OBJECTPROPERTYSETS=\"Html\"")]
        public void UpgradeAML3_adds_the_active_engine_unless_toolkit_only(string tag, string upgraded)
        {
            Assert.Equal(upgraded, new WaitAction().UpgradeAML3(tag, new Version(0, 0)));
        }
    }
}
