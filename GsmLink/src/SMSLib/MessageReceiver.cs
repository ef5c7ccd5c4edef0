using System;
using System.Collections;

namespace SMSLib
{

    /// <summary>
    ///  MessageReceiver is meant to be the constructor of a message. 
    ///  During this class will SubscriberID, RequestID, TotalMessages, CurrentMessage And Message be generated. 
    ///  Thereafter is Message sent forward in the chain further towards the SubscriberID.
    ///  The main purpouse is to validate messages before being sent forth, as well as identifieing them If they belong to a specific TCP-Connection.
    ///  This is accooplished by identifieng the SubscriberID's
    ///  
    /// </summary>

    public class MessageReceiver
    {
         
        //Attributes of the Class.
        private Hashtable _subscriberHolder;
        private String _message;
        private String _subscriberID;
        private String _requestID;
        private int _totalMessages;
        private int _currentMessage;
        /// <summary>
        /// This event is never raised inside this class.
        /// </summary>
        public event NotifyEventHandler NotifyEventOnMessageReceiver;

        //Properties
        public Hashtable SubscriberHolder
        {
            get { return _subscriberHolder;}
            set { _subscriberHolder=value;}
        }

        /// <summary>
        ///  Return the message of the Subscriber.
        /// </summary>
        public String Message
        {
            get { return _message;}
            set { _message=value;}
        }

        /// <summary>
        ///     Constructor of the class. 
        /// </summary>
        public MessageReceiver()
        {
            _subscriberHolder=new Hashtable();
        }

        /// <summary>
        ///  The first Message that will be called with a revived messages from a connection..
        /// </summary>
        /// <param name="message">
        ///             The message to be sorted through.
        /// </param>
        /// <returns>String is returned to signal nothing to do If any error occurse</returns>

        public string ReceivedMessage(String message)
        {
            /*
             * Initiate the _message with the start message
             */
            _message=message;
            /*
             * It is know what char points to the subscriberID, requestID, totalmessages, curentmessage and message and can therefore
             * be extracted.
             */
            String[] allTokens= _message.Split(new char[] { ',' }, 5);
            // Split never returns null, so in practice only the length check below can fail.
            if (allTokens !=null)
            {
                // Replies take the form "subscriberID,requestID,total,current,text". The split is
                // capped at 5 so that commas inside the text stay in the last field, e.g.
                // "a,7,2,1,x,y" gives the text "x,y".
                if (allTokens.Length>=5)
                {
                    _subscriberID=(String)allTokens[0];
                    _requestID=(String)allTokens[1];
                    // Convert.ToInt16 throws on a part count that is not numeric or that is beyond
                    // the Int16 range; nothing here catches that.
                    _totalMessages=Convert.ToInt16((String)allTokens[2]);
                    _currentMessage=Convert.ToInt16((String) allTokens[3]);
                    _message=(String)allTokens[4];

                    // The first part from an unknown subscriber creates the Subscriber, which is
                    // built from the fields parsed just above, so those fields must be assigned
                    // before this check.
                    if ( CheckSubscriberInSubscriberHolder(_subscriberID ))
                    {
                        Subscriber aSubscriber=GetSubscriber(_subscriberID);
                        if(aSubscriber.CheckRCInRcHolder(_requestID))
                        {
                            RC aRC=aSubscriber.GetRC(_requestID);
                            // PutMessage returns the joined text only once all parts are present;
                            // until then it returns "".
                            return aRC.PutMessage(_currentMessage, _message);
                        }
                        else
                        {
                            // A new request for a known subscriber gets its own RC, seeded with
                            // this part.
                            aSubscriber.RcHolder.Add(_requestID,aSubscriber.CreateRC(_requestID ,_totalMessages , _currentMessage, _message));                             
                            return _totalMessages==1 ? _message : "";
                        }
                    }
                    else
                    {
                        //if not create a new Subscriber and register the current state.
                        SubscriberHolder.Add(_subscriberID, CreateSubscriber(_subscriberID));
                        // An empty return always means "nothing complete yet or the input was
                        // rejected"; callers cannot tell the two apart.
                        return _totalMessages==1 ? _message : "";
                    }
                }
                else//Error_1 the message holds fewer fields than expected
                {
                    return "";
                }
            }
            else //Error_2 something is realy wrong because a array cant return with no values, 
            {
                return "";
            }            
        }
           
        /// <summary>
        /// Return the subscriber id of the message subscriber.
        /// </summary>
        public String SubscriberID
        {
            get { return _subscriberID ;}
            set { _subscriberID=value;}
        }


        /// <summary>
        /// Return the request id of the message.
        /// </summary>
        public String RequestID
        {
            get { return _requestID;}
            set { _requestID=value;}
        }

        /// <summary>
        /// Return the TotalMessages that are going to be in the message.
        /// </summary>
        public int TotalMessages
        {
            get { return _totalMessages;}
            set { _totalMessages=value;}
        }

        /// <summary>
        /// Return the current message of the message.
        /// </summary>
        public int CurrentMessage
        {
            get { return _currentMessage;}
            set { _currentMessage=value;}
        }

        /// <summary>
        /// Method Signature that Checks If the subscriber is in the Subscriber holder.
        /// </summary>
        /// <param name="subscriberID">
        /// Specify which userID that tô be checked.
        /// </param>
        /// <returns>
        /// If the subcriber is in the holder, then true <BR>.
        /// If user is not in the holder, then false <BR>.
        /// </returns>
        public Boolean CheckSubscriberInSubscriberHolder(String subscriberID)
        {
            // This check also overwrites the current subscriber ID as a side effect.
            _subscriberID=subscriberID;
            return (SubscriberHolder.Count>0 && SubscriberHolder.Contains(_subscriberID));
        }

        /// <summary>
        ///  Returns the subscriber object of subscriberID put in parameter. 
        /// </summary>
        /// <param name="subscriberID">
        /// Specify which userID that tô be checked.
        /// </param>
        /// <returns>
        ///  Returns the subscriber object of subscriberID put in parameter. 
        /// </returns>
        public Subscriber GetSubscriber(String subscriberID)
        {
            return (Subscriber) SubscriberHolder[subscriberID];
        }
        

        /// <summary>
        /// Creates a new Subscriber to be stored in the stablum of Subscribers
        /// </summary>
        /// <param name="subscriberID">
        /// The name of the subscriber to be put into the parameters of the Subscriber Constructor
        /// </param>
        /// <returns></returns>
        public Subscriber CreateSubscriber(String subscriberID)
        {
            // The new subscriber takes its first part from the fields of the last parsed message,
            // so this is only meaningful right after ReceivedMessage has parsed them.
            return new Subscriber(subscriberID,_requestID,_totalMessages,_currentMessage, _message, this);
        }
        
        /// <summary>
        /// Handler  that is listening on the subscriber Class from this MessageReceiver Class.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="e"></param>
        public void parent_NotifyOnMessageReceiver(object obj, packetInfo e)
        {
        }
        
    }
}
