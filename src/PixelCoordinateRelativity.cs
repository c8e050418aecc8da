/*
 * Coordinates relative to the foreground window (0, the default) or the screen.
 */
namespace BelveNex.Plugins.Core
{
    public enum PixelCoordinateRelativity
    {
        ForegroundWindow=0,
        Screen=1
    }
}
