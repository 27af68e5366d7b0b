/*
 * Defines message box kinds, button sets and results. The result values are fixed at 0 to 5, with
 * Unknown last at 5.
 */
using System.Windows.Forms;

namespace Util
{
    public enum MsgBoxType
    {
        Information,
        Warning,
        Error,
        FatalError,
        Question
    }

    public enum MsgBoxButtons
    {
        OK,
        OKCancel,
        RetryCancel,
        YesNo,
        NoYes
    }

    public enum MsgBoxResult
    {
        OK = 0,
        Cancel = 1,
        Retry = 2,
        Yes = 3,
        No = 4,
        Unknown = 5,
    }
}
