/*
 * Error codes for IF activities; IfAction pairs each with a resource message.
 */
namespace BelveNex.Plugins.Core
{
    public enum IFError
    {
        IvalidRegExpression = 15618,
        DatasetEmpty = 20131
    }
}
