/*
 * Declares the handler signature for UserControlCarHeatingSelect change notifications, which
 * receive a DaysCarStatusChangedArgs.
 */
using System.Windows.Forms;
using TouchPanel;
using Util;
using System.Resources;



namespace TouchPanel.ControlWindow
{
    public partial class UserControlCarHeatingSelect : UserControl
    {
        public delegate void DaysCarChangedDelegate(DaysCarStatusChangedArgs Args);
    }
}
