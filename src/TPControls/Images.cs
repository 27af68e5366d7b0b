/*
 * Lists image identifiers for arrows, sign and digit glyphs and a decimal point, with None as the
 * zero default.
 */
namespace TPControls
{
    public enum Images
    {
        None,
        ArrowDown,
        ArrowUp,
        PlusMinus,
        PlusDigit,
        MinusDigit,
        Digit0,
        Digit1,
        Digit2,
        Digit3,
        Digit4,
        Digit5,
        Digit6,
        Digit7,
        Digit8,
        Digit9,
        DecimalPoint,
    }
}
