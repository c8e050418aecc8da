/*
 * Pixel error codes; the values are explicit and not in ascending order.
 */
namespace BelveNex.Plugins.Core
{
    public enum PixelError
    {
        ConversionError = 20180,
        CannotGetCoord = 20014,
        CannotGetPixel = 20163
    }
}
