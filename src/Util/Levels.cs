/*
 * Orders log severities from Debug at 0 up to Catastrophic at 4.
 */
namespace Util
{
    public enum Levels
    {
        Debug = 0,
        Info,
        Warning,
        Error,
        Catastrophic
    }
}
