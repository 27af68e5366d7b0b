namespace ExecutionEngine
{
    /// <summary>
    /// Constants shared with the controller's configuration.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The value a Touch.cfg object carries in SetType=. It chooses the dialog a value-set
        /// button opens; 0, or no SetType at all, opens the plain value dialog.
        /// </summary>
        public enum C_AnalinkSettingType
        {
            currentTemp = 1,
            leftTemp = 2,
            timer = 3,
            rtc = 4,
            calendar = 5,
            carHeating = 6
        }
    }
}
