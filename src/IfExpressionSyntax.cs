/*
 * Two expression syntaxes; Simple is zero and therefore the default.
 */
namespace BelveNex.Plugins.Core
{
    public enum IfExpressionSyntax
    {
        Simple=0,
        Complex=1
    }
}
