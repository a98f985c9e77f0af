/*
 * Broadcasts CustomDispatchedMessage objects through the CustomMessageBroadcasted event of the
 * single instance built by the static constructor, so senders and listeners share one channel by
 * going through GetInstance.
 */
using System;

namespace Common
{
    public class CustomDispatcher
    {
        private static CustomDispatcher _cDisp;

        static CustomDispatcher()
        {
            if (_cDisp == null)
            {
                _cDisp = new CustomDispatcher();
            }
        }

        public event EventHandler<CustomDispatchedMessage> CustomMessageBroadcasted;

        public static CustomDispatcher GetInstance()
        {
            return _cDisp;
        }

        public void DispatchCustomMessage(CustomDispatchedMessage msg)
        {
            // With no subscribers the event is null and the message is dropped.
            if (CustomMessageBroadcasted != null)
            {
                CustomMessageBroadcasted.Invoke(this, msg);
            }
        }

    }
}
