/*
 * Declares saving SMS messages under a device name and reading them back filtered by message
 * status.
 */
namespace GsmLink.Persistence
{
	/// <summary>
	/// Represents a persistence provider.
	/// </summary>
	public interface IPersistenceProvider
	{
		void SaveMessage(string deviceName, SmsMessage message);
		void SaveMessages(string deviceName, SmsMessage[] messages);
		SmsMessage[] GetMessages(string deviceName, MessageStatus status);
	}
}
