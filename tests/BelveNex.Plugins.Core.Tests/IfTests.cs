/*
 * Checks the if action end to end: each activity's summary, saved markup and runtime values
 * through the shared host, the expression binder's parsing of simple comparisons, and IfAction's
 * two markup upgrades. Runtime values are compared as the host renders them: a quoted or bracketed
 * value, or "! ExceptionName: message" when reading the member threw. UpgradeAML gives old tags an
 * ACTIVITY and renames old attributes. UpgradeAML3 adds an accessibility engine according to the
 * object property sets.
 */
using System.Xml.Linq;
using BelveNex.Plugins.Core.Actions;
using BelveNex.Plugins.Core.Binders.If;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The if action: its activities, the expression binder's rules and the markup upgrades.</summary>
    public class IfTests
    {
        /// <summary>
        /// The text the host renders when reading RExpression throws because EXPRESSION is empty or
        /// absent.
        /// </summary>
        private const string Missing = "! MissingRequiredParameterException: The required parameter EXPRESSION is missing.";

        /// <summary>
        /// Tags without ACTIVITY get one on load: LASTSTEP alone becomes last_step, and
        /// XPOS/YPOS/COLOR become pixel_exists with RELATIVE="YES" added. An empty EXPRESSION is
        /// dropped on save and summarised with blank sides. RESULTCODE "1,5" reads back split on
        /// the comma into two codes. A null member skips the runtime check.
        /// </summary>
        [Theory]
        [InlineData("<AMIF ACTIVITY=\"expression\" EXPRESSION=\"%x% &gt;= 1\" />", "If %x% >= 1", "<AMIF ACTIVITY=\"expression\" EXPRESSION=\"%x% &gt;= 1\" />", "RExpression", "\"%x% >= 1\"")]
        [InlineData("<AMIF ACTIVITY=\"expression\" EXPRESSION=\"\" />", "If  = ", "<AMIF ACTIVITY=\"expression\" />", "RExpression", Missing)]
        [InlineData("<AMIF ACTIVITY=\"last_step\" LASTSTEP=\"failedwithcode\" RESULTCODE=\"1,5\" />", "If the last step failed with result code 1,5", "<AMIF ACTIVITY=\"last_step\" LASTSTEP=\"failedwithcode\" RESULTCODE=\"1,5\" />", "RErrorCodes", "[\"1\", \"5\"]")]
        [InlineData("<AMIF LASTSTEP=\"failed\" />", "If the last step failed", "<AMIF ACTIVITY=\"last_step\" LASTSTEP=\"failed\" />", null, null)]
        [InlineData("<AMIF XPOS=\"10\" YPOS=\"20\" COLOR=\"255\" />", "If the pixel colour matches: (10, 20) #0000FF, relative to the foreground window", "<AMIF ACTIVITY=\"pixel_exists\" XPOS=\"10\" YPOS=\"20\" COLOR=\"255\" RELATIVE=\"YES\" />", "RGetPixels()", "[{X=10, Y=20, Color=255}]")]
        [InlineData("<AMIF ACTIVITY=\"else\" />", "Else", "<AMIF ACTIVITY=\"else\" />", null, null)]
        [InlineData("<AMIF ACTIVITY=\"end\" />", "End of if", "<AMIF ACTIVITY=\"end\" />", null, null)]
        public void If_step_describes_and_saves_it(string tag, string summary, string saved, string member, string value)
        {
            var step = TestHost.Run(tag);
            Assert.Equal(summary, step.Summary);
            Assert.Equal(saved, step.Saved);
            if (member != null) Assert.Equal(value, step.Runtime(member));
        }

        /// <summary>
        /// The operator sits inside " %x%&lt;op&gt;12 " with no spaces around it. Both sides must
        /// come out trimmed, and RExpression rebuilds them with single spaces, e.g. "%x%&gt;=12"
        /// gives "%x% &gt;= 12". Because RHS must be "12", "&gt;=", "&lt;=" and "&lt;&gt;" have to
        /// be matched as whole two-character operators, not as "&gt;" or "&lt;" followed by the
        /// rest.
        /// </summary>
        [Theory]
        [InlineData("=", IfCondition.IsEqualTo)]
        [InlineData("<>", IfCondition.IsNotEqualTo)]
        [InlineData(">", IfCondition.IsGreaterThan)]
        [InlineData("<", IfCondition.IsLessThan)]
        [InlineData(">=", IfCondition.IsGreaterThanOrEqualTo)]
        [InlineData("<=", IfCondition.IsLessThanOrEqualTo)]
        public void Expression_binder_splits_each_operator(string symbol, IfCondition condition)
        {
            var b = (IfExpressionBinder)TestHost.Run(new XElement("AMIF", new XAttribute("EXPRESSION", " %x%" + symbol + "12 ")).ToString()).Binder;
            Assert.Equal((IfExpressionSyntax.Simple, "%x%", condition, "12"), (b.ExpressionSyntax, b.SimpleLHS, b.SimpleCondition, b.SimpleRHS));
            Assert.Equal("%x% " + symbol + " 12", b.RExpression);
        }

        /// <summary>
        /// With no comparison operator the expression cannot be split, so it loads as complex: the
        /// summary shows it as written and Save adds USECOMPLEXUI="YES".
        /// </summary>
        [Fact]
        public void Expression_without_operator_is_kept_as_complex()
        {
            var step = TestHost.Run("<AMIF EXPRESSION=\"%ready%\" />");
            Assert.Equal("If %ready%", step.Summary);
            Assert.Equal("<AMIF ACTIVITY=\"expression\" EXPRESSION=\"%ready%\" USECOMPLEXUI=\"YES\" />", step.Saved);
        }

        /// <summary>
        /// Wrapping percent signs are removed from both ends, even both pairs in "%%x%%". A value
        /// with a sign at one end only, or the lone "%", reads as written.
        /// </summary>
        [Theory]
        [InlineData("EXPRESSION=\"%x = 1%\"", "\"x = 1\"")]
        [InlineData("EXPRESSION=\"%%x%%\"", "\"x\"")]
        [InlineData("EXPRESSION=\"x%\"", "\"x%\"")]
        [InlineData("EXPRESSION=\"%\"", "\"%\"")]
        [InlineData("", Missing)]
        public void Complex_expression_is_unwrapped_from_percent_signs(string expression, string value)
        {
            Assert.Equal(value, TestHost.Run($"<AMIF {expression} USECOMPLEXUI=\"YES\" />").Runtime("RExpression"));
        }

        /// <summary>
        /// The inferred ACTIVITY is inserted as the first attribute. The three window attributes
        /// all map to window_exists.
        /// </summary>
        [Theory]
        [InlineData("LASTSTEP", "last_step")]
        [InlineData("XPOS", "pixel_exists")]
        [InlineData("TEXT", "contains_text")]
        [InlineData("FILE", "file_exist")]
        [InlineData("FOLDER", "folder_exist")]
        [InlineData("WINDOWTITLE", "window_exists")]
        [InlineData("WINDOWHANDLE", "window_exists")]
        [InlineData("WINDOWCLASS", "window_exists")]
        [InlineData("FILEA", "comparefiles")]
        [InlineData("PROCESS", "process_running")]
        public void UpgradeAML_names_the_activity_of_an_old_tag(string attribute, string activity)
        {
            Assert.Equal($"<AMIF ACTIVITY=\"{activity}\" {attribute}=\"v\" />", new IfAction().UpgradeAML($"<AMIF {attribute}=\"v\" />", 0, 0, 0));
        }

        /// <summary>
        /// ACTION on a process tag becomes PROCESSACTION whether or not ACTIVITY is already
        /// present, and TYPE becomes a lower-case ACTIVITY. CONTAINSOBJECT="YES" on a window tag
        /// gains ACCESSIBILITYENGINE="active" before it unless an engine is already set.
        /// </summary>
        [Theory]
        [InlineData("<AMIF PROCESS=\"n.exe\" ACTION=\"end\" />", "<AMIF ACTIVITY=\"process_running\" PROCESS=\"n.exe\" PROCESSACTION=\"end\" />")]
        [InlineData("<AMIF ACTIVITY=\"process_running\" PROCESS=\"n.exe\" ACTION=\"end\" />", "<AMIF ACTIVITY=\"process_running\" PROCESS=\"n.exe\" PROCESSACTION=\"end\" />")]
        [InlineData("<AMIF ACTIVITY=\"process_running\" PROCESS=\"n.exe\" PROCESSACTION=\"end\" />", "<AMIF ACTIVITY=\"process_running\" PROCESS=\"n.exe\" PROCESSACTION=\"end\" />")]
        [InlineData("<AMIF TYPE=\"ADOBJECTEXIST\" OBJECTNAME=\"cn=x\" />", "<AMIF ACTIVITY=\"adobjectexist\" OBJECTNAME=\"cn=x\" />")]
        [InlineData("<AMIF WINDOWTITLE=\"w\" CONTAINSOBJECT=\"YES\" />", "<AMIF ACTIVITY=\"window_exists\" WINDOWTITLE=\"w\" ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=\"YES\" />")]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" ACCESSIBILITYENGINE=\"inactive\" CONTAINSOBJECT=\"YES\" />", "<AMIF ACTIVITY=\"window_exists\" ACCESSIBILITYENGINE=\"inactive\" CONTAINSOBJECT=\"YES\" />")]
        [InlineData("<AMIF ACTIVITY=\"else\" />", "<AMIF ACTIVITY=\"else\" />")]
        public void UpgradeAML_rewrites_old_attributes(string tag, string upgraded)
        {
            Assert.Equal(upgraded, new IfAction().UpgradeAML(tag, 0, 0, 0));
        }

        /// <summary>
        /// The active engine is appended when OBJECTPROPERTYSETS includes WindowsAccessibility or
        /// Html and no engine is given. The input need not be well-formed: "a &lt; b" passes
        /// through unchanged, and an unclosed start tag stays unclosed.
        /// </summary>
        [Theory]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"WindowsAccessibility,Toolkit\" />", "<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"WindowsAccessibility,Toolkit\" ACCESSIBILITYENGINE=\"active\" />")]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Toolkit\" />", "<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Toolkit\" />")]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Html\" />", "<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Html\" ACCESSIBILITYENGINE=\"active\" />")]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"WindowsAccessibility\" ACCESSIBILITYENGINE=\"inactive\" />", "<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"WindowsAccessibility\" ACCESSIBILITYENGINE=\"inactive\" />")]
        [InlineData("<AMIF EXPRESSION=\"a < b\" />", "<AMIF EXPRESSION=\"a < b\" />")]
        [InlineData("<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Html\">", "<AMIF ACTIVITY=\"window_exists\" OBJECTPROPERTYSETS=\"Html\" ACCESSIBILITYENGINE=\"active\">")]
        public void UpgradeAML3_sets_the_accessibility_engine(string tag, string upgraded)
        {
            Assert.Equal(upgraded, new IfAction().UpgradeAML3(tag, new Version(0, 0)));
        }
    }
}
