/*
 * Tells handlers whether any check box is checked after a change.
 */
using System;

namespace TouchPanel.ControlWindow
{
    public class DaysCarStatusChangedArgs : EventArgs
    {
        public bool SomeCheckBoxChecked;

        public DaysCarStatusChangedArgs()
        {
        }
    }
}
