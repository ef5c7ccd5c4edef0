using System;
using System.Collections;

namespace SMSLib
{
    /// <summary>
    /// RC stands for Respons Claster. It stores the messages and assambles them togehter.
    /// The RequstID is a unique identifier that combined with the SubscriberID is making every RC objects a unique identifier.
    /// It is created within the RC and are sent to the Perant Subscriber.
    /// </summary>
    public class RC
    {
        //Local defined attributes of the RC class.
        private Hashtable _messageHolder;
        private String _requestID;
        private int _totalMessages;
        private int _currentMessage;
        private String _message;
        public event NotifyEventHandler NotifiyEvent;
        private Subscriber _parenet;
        
        /// <summary>
        /// Access the Messageholder hastable that contains the whole response messages.
        /// </summary>
        public Hashtable MessageHolder
        {
            get { return _messageHolder;}
            set { _messageHolder=value;}
        }

        /// <summary>
        /// Access the Respons Claster objects corresponding RequestID.
        /// </summary>
        public String RequestID
        {
            get { return _requestID;}
            set { _requestID=value;}
        }

        /// <summary>
        /// Access the Tottle amount of messages that are incoming stores them as int.
        /// </summary>
        public int TotalMessages
        {
            get { return _totalMessages;}
            set { _totalMessages=value;}
        }

        /// <summary>
        /// The current message id is between 1 and _TottalMessages. And stores the message as int.
        /// Storaing the current id as int.
        /// </summary>
        public int CurrentMessage
        {
            get { return _currentMessage;}
            set { _currentMessage=value;}
        }

        /// <summary>
        /// Holds the Current Message data-
        /// </summary>
        public String Message
        {
            get { return _message;}
            set { _message=value;}
        }

        /// <summary>
        /// This is the class constructor, which stores the first message of the cluster.
        /// </summary>
        /// <param name="requestID">
        /// RequestID is a unique identifier that combined 
        /// with the SubscriberID is making every RC objects a unique identifier.
        /// The parameter of this function assings the RequstID with this value.
        /// </param>
        /// <param name="totalMessages">
        /// The tottle ammount of messages is specified in this parameter and is used to assign
        /// the total amount of messages this RC is instanced with
        /// </param>
        /// <param name="currentMessage">
        /// The id of the current message is specified in this param.
        /// </param>
        /// <param name="message">
        /// The actuall message is specitifed in this parameter
        /// </param>
        public RC(String requestID , int totalMessages , int currentMessage , String message, Subscriber parent)
        {
            _parenet=parent;
            // The parent's handler is subscribed before the first part is stored, so the event is
            // already set up when the constructor's PutMessage runs.
            NotifiyEvent+=new NotifyEventHandler(_parenet.parenet_NotifyOnSubscriber);
            _requestID=requestID;
            _totalMessages=totalMessages;
            _currentMessage=currentMessage;
            _message=message;
            // The capacity is only a hint; the count is not limited to totalMessages.
            _messageHolder=new Hashtable(totalMessages);
            // For a single-part response (total 1) this completes at once, but the joined text
            // returned here is dropped by the constructor.
            PutMessage(_currentMessage,_message);
        }
        
        /// <summary>
        /// This method put the messages of the Respons Claster into a storagebox that combines all(messages) togehter
        /// </summary>
        /// <param name="currentMessage">
        /// The parameter that spesifieis the current message id.
        /// </param>
        /// <param name="message">
        ///  The parameter that spesifieis the actuall message.
        /// </param>
        /// <returns>
        /// Returns an empty string If not all messages have arrived.
        /// Returns the assembled message If all messages have arrived.
        /// </returns>
        public String PutMessage(int currentMessage, String message)
        {
            try
            {
                // Hashtable.Add throws on a duplicate part number; the catch below turns that into
                // "" and leaves the earlier part in place.
                _messageHolder.Add(currentMessage,message);
                // Completion is judged by the count alone, not by checking which part numbers
                // 1..total are present.
                if (CheckPacketIsFormated() )
                {
                    String FormatedMessage=ToString();
                    if (NotifiyEvent != null)
                    {
                        NotifiyEvent(this, new packetInfo());
                        // The parts are cleared only when a handler is attached, which the
                        // constructor always ensures, so a finished RC holds no parts.
                        _messageHolder.Clear();//To make a fixup on memory leek on the MessageHolder
                    }
                    return FormatedMessage;
                }
                return "";
            }
            catch ( Exception e)
            {
                Console.WriteLine(e.Message.ToString());
                return "";
            }
        }

        /// <summary>
        /// Get the message that id specified from the parameters.
        /// </summary>
        /// <param name="currentMessage">
        /// This param specifies the current message that the user would like to fetch.
        /// </param>
        /// <returns>
        /// Returns the messages that are stored in the param messages. 
        /// </returns>
        public String GetMessage(int currentMessage)
        {
            if ( _messageHolder != null && _messageHolder.Count > 0)
            {
                return (String) _messageHolder[currentMessage];
            }
            return "";
        }
        
        /// <summary>
        /// Uses the count function to compare the totalmessages with the total amount of messages in the holder
        /// </summary>
        /// <returns>
        /// Returns true is the totalmessages equals the amount of messages in the holder. false if not.
        /// </returns>
        public Boolean CheckPacketIsFormated()
        {
            // A total of 0 can never complete through PutMessage, because Add runs before this
            // check.
            return _totalMessages==_messageHolder.Count;
        }

        /// <summary>
        /// Reference method that are used to access the perant, used for reference with the 
        /// notifyevents to send all messages that are in the MessageReceiver class
        /// </summary>
        public Subscriber Parenet
        {
            get { return _parenet;}
            set { _parenet=value;}
        }

        /// <summary>
        /// This method is used to filter out the content from the MessageHolder and join the actual messages.
        /// </summary>
        /// <returns> 
        /// The joined messages.
        /// </returns>
        public override string ToString()
        {
            // Each value is prepended in Hashtable enumeration order, which is not guaranteed to
            // follow the part numbers, so the order of the joined text depends on the hashing.
            IDictionaryEnumerator IEnum = MessageHolder.GetEnumerator();
            String sb="";
            while( IEnum.MoveNext())
            {
                sb=IEnum.Value.ToString()+ sb;
                
            }
            return sb;
        }       
    }
}
