using System;

namespace SMSLib
{
    /// <summary>
    /// The event data of the NotifyEventHandler chain (RC to Subscriber to MessageReceiver).
    /// No link of the chain raises it yet, so it carries nothing of its own.
    /// </summary>
    public class packetInfo : EventArgs
    {
    }
}
