/*
 * EventArgs subclass carrying one public bool field about check boxes.
 */
using System;

namespace TouchPanel.ControlWindow
{
    public class CheckBoxStatusChangedArgs : EventArgs
    {
        public bool SomeCheckBoxChecked;
    }
}
