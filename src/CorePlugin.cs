/*
 * Plugin description whose group name comes from R.PluginGroup; the constructor adds nothing to
 * the base.
 */
using BelveNex.Resources.Plugins.Core;

namespace BelveNex.Plugins.Core
{

    public class CorePlugin : PluginInfo
    {
        #region Overrides of PluginInfo

        public CorePlugin()
            : base()
        {
        }


        public override string Group => R.PluginGroup;

        #endregion
    }
}
