/*
 * Tests the select action's steps through the shared host, the case binder's save and reload on
 * its own, and the error that case and end_case declare.
 */
using System.Xml.Linq;
using BelveNex.Exceptions;
using BelveNex.Plugins.Core.Binders.Select;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The select action: its activities, the case binder's constant/else rule and its declared error.</summary>
    public class SelectTests
    {
        /// <summary>
        /// A tag without ACTIVITY loads as select and saves with it added. Unlike the if action, an
        /// empty EXPRESSION is kept on save. A case with no CONSTANT is an else case.
        /// </summary>
        [Theory]
        [InlineData("<AMSELECTCASE EXPRESSION=\"%color%\" />", "Select case of %color%", "<AMSELECTCASE ACTIVITY=\"select\" EXPRESSION=\"%color%\" />", "RExpression", "\"%color%\"")]
        [InlineData("<AMSELECTCASE ACTIVITY=\"select\" EXPRESSION=\"\" />", "Select case of ", "<AMSELECTCASE ACTIVITY=\"select\" EXPRESSION=\"\" />", "RExpression", "! MissingRequiredParameterException: The required parameter EXPRESSION is missing.")]
        [InlineData("<AMSELECTCASE ACTIVITY=\"case\" CONSTANT=\"red\" />", "Case red", "<AMSELECTCASE ACTIVITY=\"case\" CONSTANT=\"red\" />", "RConstant", "\"red\"")]
        [InlineData("<AMSELECTCASE ACTIVITY=\"case\" />", "Case else", "<AMSELECTCASE ACTIVITY=\"case\" />", null, null)]
        [InlineData("<AMSELECTCASE ACTIVITY=\"end_case\" />", "End of case", "<AMSELECTCASE ACTIVITY=\"end_case\" />", null, null)]
        [InlineData("<AMSELECTCASE ACTIVITY=\"end\" />", "End of select", "<AMSELECTCASE ACTIVITY=\"end\" />", null, null)]
        public void Select_step_describes_and_saves_it(string tag, string summary, string saved, string member, string value)
        {
            var step = TestHost.Run(tag);
            Assert.Equal(summary, step.Summary);
            Assert.Equal(saved, step.Saved);
            if (member != null) Assert.Equal(value, step.Runtime(member));
        }

        /// <summary>
        /// Save writes CONSTANT only for a constant case, dropping "red" for Else. The saved tag
        /// holds no type, so Load must infer the type from whether CONSTANT is present. Both calls
        /// pass a null context.
        /// </summary>
        [Theory]
        [InlineData(CaseType.Constant, "<AMSELECTCASE CONSTANT=\"red\" />")]
        [InlineData(CaseType.Else, "<AMSELECTCASE />")]
        public void Case_binder_saves_constant_only_for_constant_case_and_reloads_its_type(CaseType type, string saved)
        {
            var p = new AmlParam(new XElement("AMSELECTCASE"));
            new CaseBinder { Type = type, Constant = "red" }.Save(p, null);
            Assert.Equal(saved, p.ToString());
            var back = new CaseBinder();
            back.Load(p, null);
            Assert.Equal(type, back.Type);
        }

        /// <summary>
        /// Contains rather than Single: each activity may declare other exceptions, as long as
        /// CaseOutsideSelectBlock is among them.
        /// </summary>
        [Fact]
        public void Case_and_end_case_declare_case_outside_select_block()
        {
            var select = TestHost.Host.Actions.Single(a => a.Tag == "amselectcase");
            foreach (var id in new[] { "case", "end_case" })
                Assert.Contains(select.Activities.Single(a => a.Id == id).DeclaredExceptions(),
                    e => e is ActivityException a && Equals(a.Code, SelectError.CaseOutsideSelectBlock));
        }
    }
}
