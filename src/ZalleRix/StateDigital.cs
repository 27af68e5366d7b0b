/*
 * Gives a digital signal three states, with UNKNOWN as the zero default.
 */
namespace ZalleRix
{
    public enum StateDigital
    {
        UNKNOWN,

        ON,

        OFF
    }
}
