/*
 * Two case kinds with fixed values; Else is zero and so the default.
 */
namespace BelveNex.Plugins.Core
{
    public enum CaseType
    {
        Else=0,
        Constant = 1
    }
}
