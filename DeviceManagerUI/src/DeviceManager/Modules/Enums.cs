using System;

namespace DeviceManager
{
	/// <summary>
	/// How an outbox message is sent. Declared here, in the namespace that holds OutBox and
	/// encloses the program's other namespaces, so GsmLink.MessageType never makes it ambiguous.
	/// </summary>
	public enum MessageType
	{
		Normal,
		Flash
	}
}

namespace DeviceManager.Enumerators
{
	/// <summary>How SmsManagerDemo sends a message.</summary>
	public enum MsgType
	{
		Normal,
		Flash
	}
}

namespace SMSEnums
{
	/// <summary>The SMSType value the web gateway is sent (its number is the value).</summary>
	public enum SMSType
	{
		Normal,
		Unicode,
		Picture
	}
}

namespace DeviceManager.UI
{
	/// <summary>The program's edition; 0 is the standard edition, which cannot schedule.</summary>
	public enum ApplicationEdition
	{
		STANDARD_EDITION = 0,
		WebEdition = 1,
		Tester = 2
	}

	/// <summary>Editions by name, for comparisons with DmMainFrame.eAppEdition.</summary>
	public class AppEdition
	{
		public const ApplicationEdition Tester = ApplicationEdition.Tester;
	}
}
