/*
 * Picks which Unity console call Print makes; file logging ignores it.
 */
namespace WELVIZO
{
    public enum OutputType
    {
        Log,
        Warning,
        Error
    }
}
