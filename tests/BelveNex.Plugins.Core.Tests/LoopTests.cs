/*
 * Exercises the loop action through the shared host and directly through LoopAction's upgrade
 * methods. Step tests compare the summary, saved markup and runtime values as rendered text, while
 * upgrade tests compare the returned markup. Older forms are covered too: TYPE becomes ACTIVITY,
 * TOTALLOOPS becomes a FROM/TO range, and control loops gain an accessibility engine.
 */
using BelveNex.Exceptions;
using BelveNex.Plugins.Core.Actions;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The LOOP step: range, expression, dataset, array, break and end, and its upgrades.</summary>
    public class LoopTests
    {
        /// <summary>
        /// Prefix of the host's text when a required parameter is read while absent; each use
        /// appends the attribute name and " is missing.".
        /// </summary>
        private const string Missing = "! MissingRequiredParameterException: The required parameter ";

        [Fact]
        public void Loop_range_step_describes_step_and_variable_and_saves_them()
        {
            // A negative STEP with FROM above TO is accepted as written: the summary and
            // RIncrementValue keep -2, and the tag round-trips.
            var step = TestHost.Run("<AMLOOP ACTIVITY=\"range\" FROM=\"10\" TO=\"0\" STEP=\"-2\" RESULTVARIABLE=\"i\" />");
            Assert.Equal("Loop from 10 to 0, incrementing by -2 and populate variable i", step.Summary);
            Assert.Equal("-2", step.Runtime("RIncrementValue"));
            Assert.Equal("<AMLOOP ACTIVITY=\"range\" FROM=\"10\" TO=\"0\" STEP=\"-2\" RESULTVARIABLE=\"i\" />", step.Saved);
        }

        [Fact]
        public void Loop_expression_step_describes_until_and_saves_it()
        {
            var step = TestHost.Run("<AMLOOP ACTIVITY=\"expression\" CONDITION=\"until\" EXPRESSION=\"%n &gt; 3%\" />");
            Assert.Equal("Loop until %n > 3%", step.Summary);
            Assert.Equal("<AMLOOP ACTIVITY=\"expression\" CONDITION=\"until\" EXPRESSION=\"%n &gt; 3%\" />", step.Saved);
        }

        [Fact]
        public void Loop_dataset_step_describes_rows_and_sort_and_saves_them()
        {
            const string tag = "<AMLOOP ACTIVITY=\"dataset\" DATASET=\"ds\" FROM=\"2\" TO=\"9\" SORT=\"descending\" SORTEDCOLUMN=\"name\" />";
            var step = TestHost.Run(tag);
            Assert.Equal("Loop through the rows of dataset ds from row 2 to row 9, sorted descending by column name", step.Summary);
            Assert.Equal(tag, step.Saved);
        }

        [Fact]
        public void Loop_array_step_describes_direction_variable_and_dataset_and_saves_them()
        {
            // The array activity saves StartIndexZero="NO" although the input had none, so its
            // saved tag is longer than the loaded one.
            var step = TestHost.Run("<AMLOOP ACTIVITY=\"array\" DIRECTION=\"vertical\" ARRAY=\"a\" RESULTVARIABLE=\"v\" DATASET=\"d\" />");
            Assert.Equal("Loop through array a (vertical) and populate variable v and populate dataset d", step.Summary);
            Assert.Equal("<AMLOOP ACTIVITY=\"array\" DIRECTION=\"vertical\" ARRAY=\"a\" RESULTVARIABLE=\"v\" DATASET=\"d\" StartIndexZero=\"NO\" />", step.Saved);
        }

        [Theory]
        [InlineData("break", "Break out of the loop")]
        [InlineData("end", "End of loop")]
        public void Loop_break_and_end_steps_describe_and_save(string id, string summary)
        {
            var step = TestHost.Run($"<AMLOOP ACTIVITY=\"{id}\" />");
            Assert.Equal(summary, step.Summary);
            Assert.Equal($"<AMLOOP ACTIVITY=\"{id}\" />", step.Saved);
        }

        [Fact]
        public void Loop_break_and_end_declare_no_associated_loop_step()
        {
            var loop = TestHost.Host.Actions.Single(a => a.Type == typeof(LoopAction));
            foreach (var id in new[] { "break", "end" })
            {
                // Each of break and end must declare exactly one ActivityException, coded
                // NoAssociatedLoopStep; adding a second would fail Assert.Single.
                var error = Assert.Single(loop.Activities.Single(a => a.Id == id).DeclaredExceptions().OfType<ActivityException>());
                Assert.Equal(LoopError.NoAssociatedLoopStep, error.Code);
            }
        }

        /// <summary>
        /// TYPE becomes a lower-case ACTIVITY in the first position, with the other attributes kept
        /// after it. The entity-quoted list form maps to listcontrol, as LISTCONTROL does.
        /// </summary>
        [Theory]
        [InlineData("ARRAY", "array")]
        [InlineData("DATASET", "dataset")]
        [InlineData("FOLDER", "folder")]
        [InlineData("&quot;LIST&quot;ITEMS", "listcontrol")]
        [InlineData("EXPRESSION", "expression")]
        [InlineData("LIST", "list")]
        [InlineData("LISTCONTROL", "listcontrol")]
        [InlineData("TREECONTROL", "treecontrol")]
        [InlineData("FILECONTENTS", "filecontents")]
        [InlineData("PROCESSES", "processes")]
        [InlineData("WINDOWS", "windows")]
        public void Loop_upgrade_turns_old_type_into_activity(string type, string id) =>
            Assert.Equal($"<AMLOOP ACTIVITY=\"{id}\" X=\"1\" />", new LoopAction().UpgradeAML($"<AMLOOP TYPE=\"{type}\" X=\"1\" />", 0, 0, 0));

        /// <summary>
        /// A tag that already has ACTIVITY keeps any TYPE, an inactive engine is kept, and
        /// CONTAINSOBJECT="NO" gets no engine.
        /// </summary>
        [Theory]
        [InlineData("<AMLOOP ACTIVITY=\"range\" TYPE=\"DATASET\" />")]
        [InlineData("<AMLOOP ACTIVITY=\"listcontrol\" ACCESSIBILITYENGINE=\"inactive\" CONTAINSOBJECT=\"YES\" />")]
        [InlineData("<AMLOOP ACTIVITY=\"treecontrol\" CONTAINSOBJECT=\"NO\" />")]
        public void Loop_upgrade_leaves_tag_unchanged(string tag) =>
            Assert.Equal(tag, new LoopAction().UpgradeAML(tag, 0, 0, 0));

        /// <summary>
        /// A list or tree control loop with CONTAINSOBJECT="YES" and no engine gets the active
        /// engine placed before CONTAINSOBJECT, whether it came as ACTIVITY or as old TYPE.
        /// </summary>
        [Theory]
        [InlineData("ACTIVITY=\"listcontrol\"", "listcontrol")]
        [InlineData("TYPE=\"TREECONTROL\"", "treecontrol")]
        public void Loop_upgrade_makes_control_loop_with_object_use_active_engine(string kind, string id) =>
            Assert.Equal($"<AMLOOP ACTIVITY=\"{id}\" ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=\"YES\" />",
                new LoopAction().UpgradeAML($"<AMLOOP {kind} CONTAINSOBJECT=\"YES\" />", 0, 0, 0));

        /// <summary>
        /// The active engine is appended when OBJECTPROPERTIES includes WindowsAccessibility or
        /// Html. Note this reads OBJECTPROPERTIES, where the if upgrade reads OBJECTPROPERTYSETS.
        /// </summary>
        [Theory]
        [InlineData(" OBJECTPROPERTIES=\"Toolkit WindowsAccessibility\"", true)]
        [InlineData(" OBJECTPROPERTIES=\"Html\"", true)]
        [InlineData(" OBJECTPROPERTIES=\"Toolkit\"", false)]
        [InlineData("", false)]
        public void Loop_upgrade3_adds_active_engine_to_list_control_by_object_properties(string properties, bool added)
        {
            string tag = $"<AMLOOP ACTIVITY=\"listcontrol\"{properties} />";
            Assert.Equal(added ? tag.Replace(" />", " ACCESSIBILITYENGINE=\"active\" />") : tag, new LoopAction().UpgradeAML3(tag, new Version(0, 0)));
        }

        [Fact]
        public void Loop_upgrade3_upgrades_a_bare_start_tag_and_keeps_it_bare()
        {
            // The attribute goes before ">", and the bare start tag is not turned into a
            // self-closing one.
            const string tag = "<AMLOOP ACTIVITY=\"listcontrol\" OBJECTPROPERTIES=\"WindowsAccessibility\">";
            Assert.Equal(tag.Replace(">", " ACCESSIBILITYENGINE=\"active\">"), new LoopAction().UpgradeAML3(tag, new Version(0, 0)));
        }

        [Fact]
        public void Loop_range_loads_total_loops_as_from_one_and_saves_from_to()
        {
            // TOTALLOOPS="5" loads as a range from 1 to 5 and saves as FROM/TO; TOTALLOOPS itself
            // is not written back.
            var step = TestHost.Run("<AMLOOP TOTALLOOPS=\"5\" />");
            Assert.Equal("Loop from 1 to 5", step.Summary);
            Assert.Equal("<AMLOOP ACTIVITY=\"range\" FROM=\"1\" TO=\"5\" />", step.Saved);
        }

        /// <summary>
        /// Only the text "1" is treated as the default and left out. "01" is numerically 1 but is
        /// kept, so the default check compares text.
        /// </summary>
        [Theory]
        [InlineData("", "")]
        [InlineData(" STEP=\"1\"", "")]
        [InlineData(" STEP=\"01\"", " STEP=\"01\"")]
        public void Loop_range_saves_step_only_when_not_default(string step, string saved) =>
            Assert.Equal($"<AMLOOP ACTIVITY=\"range\" FROM=\"1\" TO=\"3\"{saved} />", TestHost.Run($"<AMLOOP ACTIVITY=\"range\" FROM=\"1\" TO=\"3\"{step} />").Saved);

        /// <summary>
        /// Without FROM and TO, a dataset loop reads RFrom as -1 and RTo as int.MaxValue, an open
        /// range. A non-number FROM fails only RFrom, and RTo still reads its default.
        /// </summary>
        [Theory]
        [InlineData("", "-1", "2147483647")]
        [InlineData(" FROM=\"2\" TO=\"9\"", "2", "9")]
        [InlineData(" FROM=\"x\"", "! EvaluationException: The value 'x' of FROM is not a whole number.", "2147483647")]
        public void Loop_dataset_row_range_is_open_without_from_and_to(string range, string from, string to)
        {
            var step = TestHost.Run($"<AMLOOP ACTIVITY=\"dataset\" DATASET=\"ds\"{range} />");
            Assert.Equal(from, step.Runtime("RFrom"));
            Assert.Equal(to, step.Runtime("RTo"));
        }

        /// <summary>
        /// RSortColumn reads null when unsorted; with SORT set, SORTEDCOLUMN becomes required.
        /// </summary>
        [Theory]
        [InlineData("", "null")]
        [InlineData(" SORT=\"ascending\" SORTEDCOLUMN=\"name\"", "\"name\"")]
        [InlineData(" SORT=\"ascending\"", Missing + "SORTEDCOLUMN is missing.")]
        public void Loop_dataset_sort_column_is_required_only_when_sorted(string sort, string column) =>
            Assert.Equal(column, TestHost.Run($"<AMLOOP ACTIVITY=\"dataset\" DATASET=\"ds\"{sort} />").Runtime("RSortColumn"));

        /// <summary>
        /// A wrapping pair of percent signs is removed. An unwrapped expression or the lone "%"
        /// reads as written.
        /// </summary>
        [Theory]
        [InlineData(" EXPRESSION=\"%n &lt; 3%\"", "\"n < 3\"")]
        [InlineData(" EXPRESSION=\"n &lt; 3\"", "\"n < 3\"")]
        [InlineData(" EXPRESSION=\"%\"", "\"%\"")]
        [InlineData("", Missing + "EXPRESSION is missing.")]
        public void Loop_expression_unwraps_percent_signs_once(string expression, string value) =>
            Assert.Equal(value, TestHost.Run($"<AMLOOP ACTIVITY=\"expression\"{expression} />").Runtime("RExpression"));
    }
}
