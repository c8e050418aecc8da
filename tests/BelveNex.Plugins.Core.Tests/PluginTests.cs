/*
 * Checks the plug-in as the host catalogues it, and that its metadata attributes point at real
 * text. The first test reads the host's action list: group, tags, the loop's activity order and
 * the array action's declared errors. The second reflects over every type in the plug-in assembly,
 * collects the resource names its attributes give, and resolves each through ResourceText.
 */
using System.Reflection;
using BelveNex.Exceptions;
using BelveNex.Plugins.Core.Actions;
using BelveNex.Utilities.UI;
using BelveNex.Utilities.UI.Attributes;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The plug-in as the host lists it: group, actions, activity order, declared errors and resources.</summary>
    public class PluginTests
    {
        [Fact]
        public void Catalogue_lists_group_actions_activity_order_and_declared_errors()
        {
            var host = TestHost.Host;
            Assert.Equal("Core", host.Plugin.Group);
            // Tags are compared after an ordinal sort, so the host's action order does not matter
            // here. Activity order below is compared as listed, so it does matter.
            Assert.Equal(new[] { "amarray", "amdataset", "amif", "amlabel", "amloop", "amselectcase", "amvariable", "amwait" },
                host.Actions.Select(a => a.Tag).OrderBy(t => t, StringComparer.Ordinal));

            var loop = host.Actions.Single(a => a.Type == typeof(LoopAction));
            Assert.Equal("Loop", loop.Title);
            // One loop activity, the tenth, has a null Id.
            Assert.Equal(new[] { "range", "expression", "dataset", "array", "break", "end", "folder", "filecontents", "processes", null, "list", "listcontrol", "treecontrol", "windows" },
                loop.Activities.Select(a => a.Id));
            Assert.Equal("Range", loop.Activities[0].Label);

            var array = host.Actions.Single(a => a.Type == typeof(ArrayAction));
            Assert.Equal(new[] { "create", "set", "redim" }, array.Activities.Select(a => a.Id));
            // The cast requires every declared exception of the array action to be an
            // ActivityException. Codes are compared in declaration order, and every message must
            // be non-blank.
            var codes = array.DeclaredExceptions().Cast<ActivityException>().Select(e => (VariableError)e.Code);
            Assert.Equal(new[] { VariableError.ActionArrayNotSupported, VariableError.ActionRedimNotSupported, VariableError.CouldNotCreateArray, VariableError.MissingArray, VariableError.NoRedimension }, codes);
            Assert.All(array.DeclaredExceptions(), e => Assert.False(string.IsNullOrWhiteSpace(e.Message)));
        }

        [Fact]
        public void Every_resource_name_the_attributes_give_reads_as_text()
        {
            var names = new List<(Type, string)>();
            foreach (var type in typeof(CorePlugin).Assembly.GetTypes())
            {
                foreach (var a in type.GetCustomAttributes<ActionMetadataAttribute>())
                    names.AddRange(new[] { a.TitleResource, a.DescriptionResource, a.KeywordsResource }.Select(n => (a.ResourceClass, n)));
                foreach (var a in type.GetCustomAttributes<ActivityMetadataAttribute>())
                    names.AddRange(new[] { a.LabelResource, a.TitleResource, a.CategoryResource, a.KeywordsResource }.Select(n => (a.ResourceClass, n)));
                foreach (var a in type.GetCustomAttributes<ExternalActivityReferenceAttribute>())
                    names.Add((a.ResourceClass, a.CategoryResource));
                // Public static fields are scanned so enum members marked with EnumMarkupAttribute
                // are included; a field without a label resource adds nothing.
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var markup = field.GetCustomAttribute<EnumMarkupAttribute>();
                    if (markup?.LabelResource != null) names.Add((markup.ResourceClass, markup.LabelResource));
                }
            }
            // Guards against reflection finding no attributes, which would let the check below
            // pass on an empty list.
            Assert.True(names.Count > 100);
            Assert.All(names, n => Assert.False(string.IsNullOrWhiteSpace(ResourceText.Get(n.Item1, n.Item2)), $"{n.Item1?.FullName}.{n.Item2}"));
        }
    }
}
