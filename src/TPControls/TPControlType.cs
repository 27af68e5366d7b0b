/*
 * Names seven touch panel control kinds; edit and URL buttons are not among them.
 */
namespace TPControls
{
    public enum TPControlType
    {
        TPActiveImage,
        TPNavigateButton,
        TPOnOffLabel,
        TPSignalButton,
        TPStaticImage,
        TPStaticLabel,
        TPValueLabel
    }
}
