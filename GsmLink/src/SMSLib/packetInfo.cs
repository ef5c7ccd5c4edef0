using System;

namespace SMSLib
{
    /// <summary>
    /// The event data of the NotifyEventHandler chain (RC to Subscriber to MessageReceiver).
    /// An RC raises it when its last part arrives; it carries nothing of its own.
    /// </summary>
    public class packetInfo : EventArgs
    {
    }
}
