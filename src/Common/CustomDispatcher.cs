using System;

namespace Common 
{
    /// <summary>
    /// Process-wide hub that passes custom messages to every subscriber.
    /// </summary>
    public class CustomDispatcher
    {
        static CustomDispatcher _cDisp;

        public event EventHandler<CustomDispatchedMessage> CustomMessageBroadcasted;
        
         
        /// <summary>
        /// Runs once before first use, so GetInstance never returns null.
        /// </summary>
        static CustomDispatcher()
        {
            if (_cDisp == null)
            {
                _cDisp = new CustomDispatcher();
            }
        }

        public static CustomDispatcher GetInstance() 
        {
            return _cDisp;
        }

        /// <summary>
        /// With no subscribers the message is dropped. Handlers run synchronously on the caller's
        /// thread.
        /// </summary>
        public void DispatchCustomMessage(CustomDispatchedMessage msg) 
        {
            // Read once, so a last subscriber leaving on another thread cannot empty it between
            // the check and the call.
            EventHandler<CustomDispatchedMessage> handler = CustomMessageBroadcasted;
            if (handler != null)
                handler(this, msg);
        }
    }
}
