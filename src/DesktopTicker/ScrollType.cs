/*
 * Lists the scroll speed and direction modes; UserSettings maps the first three to numeric speeds.
 */
namespace DesktopTicker
{
    public enum ScrollType
    {
        Slow = 0,
        Normal,
        Fast,
        ScrollForward,
        ScrollBackward,
        Stopped
    }
}
