using System;
using System.Collections;

namespace SMSLib
{
    /// <summary>
    /// One sender of multi-part replies. It holds a Respons Claster (RC) per request id, each
    /// gathering the parts of one reply.
    /// </summary>
    public class Subscriber
    {
        private String _subscriberID;
        private Hashtable _rcHolder;
        private MessageReceiver _parenet;

        /// <summary>
        /// Creates the subscriber with the RC of its first request, seeded with the first part.
        /// </summary>
        public Subscriber(String subscriberID, String requestID, int totalMessages, int currentMessage, String message, MessageReceiver parent)
        {
            _subscriberID=subscriberID;
            _parenet=parent;
            _rcHolder=new Hashtable();
            _rcHolder.Add(requestID, CreateRC(requestID, totalMessages, currentMessage, message));
        }

        /// <summary>
        /// The RCs of this subscriber, keyed by request id.
        /// </summary>
        public Hashtable RcHolder
        {
            get { return _rcHolder;}
        }

        public Boolean CheckRCInRcHolder(String requestID)
        {
            return _rcHolder.Contains(requestID);
        }

        public RC GetRC(String requestID)
        {
            return (RC) _rcHolder[requestID];
        }

        public RC CreateRC(String requestID, int totalMessages, int currentMessage, String message)
        {
            return new RC(requestID, totalMessages, currentMessage, message, this);
        }

        /// <summary>
        /// Handler listening on the RCs of this subscriber.
        /// </summary>
        public void parenet_NotifyOnSubscriber(object obj, packetInfo e)
        {
        }
    }
}
