/*
 * Separates message-box requests from the UI. Static helpers on one process-wide MsgBox build an
 * immutable MsgBoxEventArgs and raise ShowMsgBox, whose handler returns the user's choice. If no
 * handler is attached, or the handler throws, the result is MsgBoxResult.Unknown and the exception
 * is logged, so every bool helper then returns false.
 */
using System;

namespace Util
{
    /// <summary>
    /// Immutable request data. The internal constructor keeps creation inside this assembly.
    /// </summary>
    public sealed class MsgBoxEventArgs : EventArgs  
    {
        private readonly MsgBoxType m_type;
        private readonly string m_text;
        private readonly MsgBoxButtons m_buttons;

        internal MsgBoxEventArgs(MsgBoxType type, string text, MsgBoxButtons buttons)  
        {
            m_type = type;
            m_text = text;
            m_buttons = buttons;
        }

        public MsgBoxType Type
        {
            get { return m_type; }
        }

        public string Text
        {
            get { return m_text; }
        }

        public MsgBoxButtons Buttons 
        { 
            get { return m_buttons; } 
        }
    }

    public sealed class MsgBox  
    {
        /// <summary>
        /// Handlers return the button the user chose, and each helper turns it into void or bool.
        /// </summary>
        public delegate MsgBoxResult ShowMsgBoxEventHandler(MsgBoxEventArgs e);
        public event ShowMsgBoxEventHandler ShowMsgBox;

        private static MsgBox m_instance;
        private readonly Log m_log;

        /// <summary>
        /// Runs before any static member is used, so m_instance is set before Info, Error and the
        /// other helpers dereference it.
        /// </summary>
        static MsgBox()    
        {
            m_instance = GetInstance();
        }

        private MsgBox()   
        {
            m_log = LogManager.GetLogger(GetType());
        }

        public static MsgBox GetInstance()
        {
            lock (typeof(MsgBox))
            {
                if (m_instance == null)
                    m_instance = new MsgBox();

                return m_instance;
            }
        }

        public static void Info(string text)   
        {
            m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Information, text, MsgBoxButtons.OK));
        }

        public static void Warning(string text)    
        {
            m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Warning, text, MsgBoxButtons.OK));
        }

        public static void Error(string text)  
        {
            m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Error, text, MsgBoxButtons.OK));
        }

        /// <summary>
        /// True only for Retry; Cancel, Unknown or any other result gives false.
        /// </summary>
        public static bool ErrorRetryCancel(string text)
        {
            MsgBoxResult r = m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Error, text, MsgBoxButtons.RetryCancel));

            return r == MsgBoxResult.Retry;
        }

        public static void FatalError(string text)
        {
            m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.FatalError, text, MsgBoxButtons.OK));
        }

        public static bool OKCancel(string text)   
        {
            MsgBoxResult r = m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Question, text, MsgBoxButtons.OKCancel));

            return r == MsgBoxResult.OK;
        }

        public static bool YesNo(string text)  
        {
            MsgBoxResult r = m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Question, text, MsgBoxButtons.YesNo));

            return r == MsgBoxResult.Yes;
        }

        /// <summary>
        /// Differs from YesNo only in the button set passed to the handler; both return true only
        /// for Yes.
        /// </summary>
        public static bool NoYes(string text)  
        {
            MsgBoxResult r = m_instance.RaiseShowMsgBox(new MsgBoxEventArgs(MsgBoxType.Question, text, MsgBoxButtons.NoYes));

            return r == MsgBoxResult.Yes;
        }

        /// <summary>
        /// With several handlers attached, the delegate call returns the last handler's result.
        /// </summary>
        private MsgBoxResult RaiseShowMsgBox(MsgBoxEventArgs e)    
        {
            try
            {
                if (ShowMsgBox != null)
                    return ShowMsgBox(e);
            }
            catch (Exception ee)
            {
                m_log.Catastrophic("RaiseShowMsgBox", "Failed to raise ShowMsgBox event", ee);
            }

            return MsgBoxResult.Unknown;
        }
    }
}
