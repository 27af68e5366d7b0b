/*
 * Carries an action kind and up to four untyped payload values as EventArgs for an address-message
 * event. The static factories pick the action and fill the payload. The IP-address and
 * controller-time factories put their string in Tag. The progress factory fills Tag1 to Tag3 with
 * the page count, the objects per page and the current object. A reader switches on Action to know
 * which tags hold data; the rest stay null.
 */
using System;

namespace Common
{
    /// <summary>
    /// Custom message to pass on the Address_Message Event handler.
    /// </summary>
    public class CustomDispatchedMessage : EventArgs
    {
        public enum CustomMessageActions
        {
            TX_Message, RX_Message, ControllerIPChange, ObjectProgressChange, ControllerTime
        }

        /// <summary>
        /// Fills only Tag; Tag1 to Tag3 stay null.
        /// </summary>
        public CustomDispatchedMessage(
            CustomMessageActions action,
            object tag)
        {
            Action = action;
            Tag = tag;
        }

        /// <summary>
        /// Fills Tag1 to Tag3 and leaves Tag null.
        /// </summary>
        public CustomDispatchedMessage(
            CustomMessageActions action,
            object tag1, object tag2, object tag3)
        {
            Action = action;
            Tag1 = tag1;
            Tag2 = tag2;
            Tag3 = tag3;
        }

        /// <summary>
        /// Chains to the one-tag constructor with a null tag, so every tag is null.
        /// </summary>
        public CustomDispatchedMessage(
            CustomMessageActions action)
            : this(action, null)
        {
        }

        /// <summary>
        /// Setters are private, so the values are fixed once constructed.
        /// </summary>
        public CustomMessageActions Action { private set; get; }
        public object Tag { private set; get; }
        public object Tag1 { private set; get; }
        public object Tag2 { private set; get; }
        public object Tag3 { private set; get; }

        public static CustomDispatchedMessage TX_Message()
        {
            return new CustomDispatchedMessage(CustomMessageActions.TX_Message);
        }
        public static CustomDispatchedMessage RX_Message()
        {
            return new CustomDispatchedMessage(CustomMessageActions.RX_Message);
        }
        public static CustomDispatchedMessage ControllerIPAddress_Message(string IPAddress)
        {
            return new CustomDispatchedMessage(CustomMessageActions.ControllerIPChange, IPAddress);
        }
        /// <summary>
        /// Example: NumberOfPages_Message(5, 20, 3) gives Tag1 = 5, Tag2 = 20 and Tag3 = 3, each
        /// boxed as int.
        /// </summary>
        public static CustomDispatchedMessage NumberOfPages_Message(int NumberOfPage, int NumberOfObjectInPage, int CurrentObject)
        {
            return new CustomDispatchedMessage(CustomMessageActions.ObjectProgressChange, NumberOfPage, NumberOfObjectInPage, CurrentObject);
        }
        public static CustomDispatchedMessage ControllerTime_Message(string NewControllerTime)
        {
            return new CustomDispatchedMessage(CustomMessageActions.ControllerTime, NewControllerTime);
        }
    }
}
