using BelveNex.Plugins.Core;
using BelveNex.Plugins.Hosting;

namespace BelveNex.Plugins.Core.Tests
{
    /// <summary>The plug-in loaded as the host loads it, with the example's task GUID.</summary>
    public static class TestHost
    {
        public static readonly Guid TaskGuid = Guid.Parse("6f1c2a9e-3b7d-4e58-9a21-0c4d8e7f5b13");

        public static readonly PluginHost Host = new PluginHost(typeof(CorePlugin).Assembly, TaskGuid);

        /// <summary>Runs one step tag and fails the test when the host could not run it.</summary>
        public static StepResult Run(string tag)
        {
            var step = Host.Run(tag);
            Assert.Null(step.Error);
            return step;
        }

        /// <summary>The value or error of one runtime member (R…, RGet…()).</summary>
        public static string Runtime(this StepResult step, string member) => step.Runtime.Single(r => r.Key == member).Value;
    }
}
