/*
 * Declares an abstract base that turns the IPersistenceProvider contract into three per-device
 * operations: saving one SmsMessage, saving an array of them, and reading back the messages for a
 * given MessageStatus. The providers named for CSV and XML derive from it and override each of the
 * three, so a caller holding the base or interface type can switch between them without other
 * changes.
 */
using System;

namespace GsmLink.Persistence
{
    /// <summary>
    /// Marking all three members abstract forces every concrete provider to supply each of them,
    /// since the base gives no default body.
    /// </summary>
    public abstract class PersistenceProvider : IPersistenceProvider
    {
        public abstract void SaveMessage(string deviceName, SmsMessage message);
        public abstract void SaveMessages(string deviceName, SmsMessage[] messages);
        public abstract SmsMessage[] GetMessages(string deviceName, MessageStatus status);
    }

    public class CsvPersistenceProvider : PersistenceProvider
    {
        public override void SaveMessage(string deviceName, SmsMessage message)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }

        public override void SaveMessages(string deviceName, SmsMessage[] messages)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }

        public override SmsMessage[] GetMessages(string deviceName, MessageStatus status)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }
    }

    public class XmlPersistenceProvider : PersistenceProvider
    {
        public override void SaveMessage(string deviceName, SmsMessage message)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }

        public override void SaveMessages(string deviceName, SmsMessage[] messages)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }

        public override SmsMessage[] GetMessages(string deviceName, MessageStatus status)
        {
            throw new NotImplementedException("This method is not yet implemented.");
        }
    }
}
