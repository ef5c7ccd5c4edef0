using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using SMSLib;
using GsmLink.Comm;
using GsmLink.Persistence;

namespace GsmLink {
	/// <summary>
	/// The <b>GsmDevice</b> class allows SMS messages to be sent and
	/// received through GSM phones and modems.
	/// </summary>

	public class GsmDevice {
		#region Private fields

		// Device properties
		private string name = "";
		private string manufacturer = "";
		private string model = "";
		private string networkProvider = "";
		private string serialNumber = "";
		/// <summary>
		/// -1 means no reading has been taken yet; it also keeps the first reading from raising
		/// BatteryLevelChanged.
		/// </summary>
		private int batteryLevel = -1;
		private bool isUsingBattery = false;
		/// <summary>
		/// -1 means no reading yet or a failed probe; -2 means the device reported 99.
		/// </summary>
		private int signalQuality = -1;

		// Members
		private ICommDriver commDriver = null;
		private IPersistenceProvider persistenceProvider = null;
		private bool isStarted = false;
		private bool isConnected = false;
		private bool asyncTasksStarted = false;
		private bool supportsPduMode = false;
		private int sendMessageRetryCount = 0;
		private MessageStorage messageStorage = MessageStorage.Device;
		private SyncOptions syncOptions = SyncOptions.All;

		// Asynchronous tasks
		private Thread notifyThread = null;
		private Thread sendReceiveThread = null;
		private ManualResetEvent notifySignal = null;
		private ManualResetEvent sendReceiveSignal = null;
		/// <summary>
		/// Items are object[] { delegate, EventArgs }, guarded by the queue's SyncRoot.
		/// </summary>
		private System.Collections.Queue notifyQueue = new System.Collections.Queue();

		// Message and phonebook collections
		private SmsMessageCollection inbox = new SmsMessageCollection();
		private SmsMessageCollection outbox = new SmsMessageCollection();
		private SmsMessageCollection sent = new SmsMessageCollection();

		// Events
		private EventHandler connectedEventHandler;
		private EventHandler disconnectedEventHandler;
		private SwappedEventHandler swappedEventHandler;
		private BatteryLevelChangedEventHandler batteryLevelChangedEventHandler;
		private SignalQualityChangedEventHandler signalQualityChangedEventHandler;
		private MessageReceivedEventHandler messageReceivedEventHandler;
		private SendMessageResultEventHandler sendMessageSucceededEventHandler;
		private SendMessageResultEventHandler sendMessageFailedEventHandler;


		#endregion

		private string concatstring = "",port="";
		private int MaxNo = 0, RefNo = 0,currMaxNo=0,currRefNo=0;
		private string[] LongMessagesReceived;
		private string destination="";
		private string ReceviedString;
		private int count;
		private int FristSMSTime = 0, NumberOfSMSRecevied = 0;
		/// <summary>
		/// The value is in seconds between send/receive passes; -1 waits until signalled.
		/// </summary>
		private int sendReceiveSleep = 1;
		SMSLib.MessageReceiver Mr = new MessageReceiver();
		/// <summary>
		/// Initializes a new instance of the <see cref="GsmDevice"/> class
		/// without setting the name nor the CommDriver or PersistenceProvider
		/// objects.
		/// </summary>

		public GsmDevice() {
			// The other constructors do not call this one, so only instances made here have the
			// handler attached.
			Mr.NotifyEventOnMessageReceiver += new SMSLib.NotifyEventHandler(Mr_NotifyEventOnMessageReceiver);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GsmDevice"/> class.
		/// </summary>
		/// <param name="name">The name of the GsmDevice instance.</param>

		public GsmDevice(string name) {
			Name = name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GsmDevice"/> class.
		/// </summary>
		/// <param name="name">The name of the GsmDevice instance.</param>
		/// <param name="commDriver">The CommDriver object to use with the GsmDevice instance.</param>

		public GsmDevice(string name, ICommDriver commDriver) {
			Name = name;
			CommDriver = commDriver;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GsmDevice"/> class.
		/// </summary>
		/// <param name="name">The name of the GsmDevice instance.</param>
		/// <param name="commDriver">The CommDriver object to use with the GsmDevice instance.</param>
		public GsmDevice(string name, ICommDriver commDriver,string tempport) {
			Name = name;
			CommDriver = commDriver;
			port = tempport;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GsmDevice"/> class.
		/// </summary>
		/// <param name="name">The name of the GsmDevice instance.</param>
		/// <param name="commDriver">The CommDriver object to use with the GsmDevice instance.</param>
		/// <param name="persistenceProvider">The PersistenceProvider object to use with the GsmDevice instance.</param>

		public GsmDevice(string name, ICommDriver commDriver, IPersistenceProvider persistenceProvider) {
			Name = name;
			CommDriver = commDriver;
			PersistenceProvider = persistenceProvider;
		}

		/// <summary>
		/// Finalizes and releases unmanaged resources used by the GsmDevice instance
		/// before it is reclaimed by the garbage collector.
		/// </summary>

		~GsmDevice() {
			// This runs on the finalizer thread. Stop joins the send/receive thread and talks to
			// the driver from there.
			if (isStarted) {
				Stop();
			}
		}

		/// <summary>
		/// Gets or sets the name of the GsmDevice instance.
		/// </summary>
		/// <value>The name of the GsmDevice instance.</value>

		public string Name {
			get { return name; }
			set {
				// An empty name is accepted; only null is refused.
				if (value != null) {
					name = value;
				} else {
					string eMsg = "The Name property cannot be null.";
					throw new ApplicationException(eMsg);
				}
			}
		}

		/// <summary>
		/// Gets the manufacturer of the GsmDevice instance.
		/// </summary>
		/// <value>A string containing the manufacturer of the GsmDevice instance.</value>

		public string Manufacturer {
			get { return manufacturer; }
		}

		/// <summary>
		/// Gets the model of the GsmDevice instance.
		/// </summary>
		/// <value>A string containing the model of the GsmDevice instance.</value>

		public string Model {
			get { return model; }
		}

		/// <summary>
		/// Gets the serial number (IMEI) of the GsmDevice instance.
		/// </summary>
		/// <value>A string containing the serial number (IMEI) of the GsmDevice instance.</value>

		public string SerialNumber {
			get { return serialNumber; }
		}

		public string NetworkProvider {
			get { return networkProvider; }
		}

		/// <summary>
		/// Gets a value indicating whether the GSM device is running on battery or not.
		/// </summary>
		/// <value><b>true</b> if the GSM device is running on battery; <b>false</b> otherwise.</value>

		public bool IsUsingBattery {
			get { return isUsingBattery; }
		}

		/// <summary>
		/// Gets the battery level percentage (0-100) of the GsmDevice instance.
		/// </summary>
		/// <value>The battery level percentage of the GsmDevice instance.</value>
		/// <remarks>
		/// If the GsmDevice instance is not using a battery, the BatteryLevel property will always return 100.
		/// You can check if the GSM device is running on battery by invoking the IsUsingBattery property.
		/// </remarks>

		public int BatteryLevel {
			get { return batteryLevel; }
		}

		/// <summary>
		/// Gets the signal quality percentage (0-100) of the GsmDevice instance.
		/// </summary>
		/// <value>The signal quality percentage of the GsmDevice instance.</value>

		public int SignalQuality {
			get { return signalQuality; }
		}

		/// <summary>
		/// Gets or sets the ICommDriver object through which the communication with  
		/// the GSM device shall be established.
		/// </summary>
		/// <value>The ICommDriver object implementing the device communication layer.</value>
		/// <remarks>
		/// You cannot change the value of the CommDriver object once the GsmDevice instance is started.
		/// </remarks>

		public ICommDriver CommDriver {
			get { return commDriver; }
			set {
				if (!isStarted) {
					// The previous driver is stopped before it is replaced. Start restarts
					// whatever driver is set, because it checks IsStarted.
					if (commDriver != null) {
						commDriver.Stop();
					}
					commDriver = value;
				} else {
					string eMsg = "Cannot change the CommDriver property because the GsmDevice instance is already started.";
					throw new ApplicationException(eMsg);
				}
			}
		}

		/// <summary>
		/// Gets or sets the IPersistenceProvider object through which the SMS message
		/// and phonebook persistence shall be performed.
		/// </summary>
		/// <value>The IPersistenceProvider object implementing the persistence layer.</value>
		/// <remarks>
		/// You cannot change the value of the PersistenceProvider object one the GsmDevice
		/// instance is started.
		/// </remarks>

		public IPersistenceProvider PersistenceProvider {
			get { return persistenceProvider; }
			set {
				if (!isStarted) {
					persistenceProvider = value;
				} else {
					string eMsg = "Cannot change the PersistenceProvider property because the GsmDevice instance is already started.";
					throw new ApplicationException(eMsg);
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the GsmDevice instance is started or not.
		/// </summary>
		/// <value><b>true</b> if the GsmDevice instance is started; <b>false</b> otherwise.</value>
		/// <remarks>Use the Start method to start a GsmDevice instance.</remarks>

		public bool IsStarted {
			get { return isStarted; }
		}

		/// <summary>
		/// Gets a value indicating whether the GsmDevice instance has an active connection to a GSM device or not.
		/// </summary>
		/// <value>
		/// <b>true</b> if the GsmDevice instance has an active connection to a GSM device; <b>false</b> otherwise.
		/// </value>
		/// <remarks>
		/// When used in conjunction with the AutoNotify sync option
		/// (see the <see cref="GsmLink.GsmDevice.SyncOptions">SyncOptions</see> property),
		/// the GsmDevice instance will detect when a GSM device is connected or disconnected. This allows you
		/// to rearm or re-synchronize SMS messages whenever a previously disconnected GSM device is reconnected.
		/// </remarks>

		public bool IsConnected {
			get { return isConnected; }
		}

		/// <summary>
		/// Gets a value indicating whether the GsmDevice instance supports the PDU mode.
		/// </summary>
		/// <value>
		/// <b>true</b>  if the GsmDevice instance support the PDU mode; <b>false</b> otherwise.
		/// </value>

		public bool SupportsPduMode {
			get { return supportsPduMode; }
		}

		/// <summary>
		/// Gets or sets the current SMS message storage area.
		/// </summary>
		/// <value>A value defining the SMS message storage area.</value>

		public MessageStorage MessageStorage {
			get { return messageStorage; }
			set {
				if (value == MessageStorage.Device || value == MessageStorage.Sim || value == MessageStorage.Default) {
					// While the device is disconnected or without PDU mode, a valid value is
					// ignored and the stored storage area stays as it was.
					if (isConnected && supportsPduMode) {
						messageStorage = value;
						bool success = SetMessageStorage(messageStorage);
						// If Device or Default is refused, the code falls back to Sim once. The
						// result of that second call is not checked, and the property then reads
						// Sim.
						if (!success && (messageStorage == MessageStorage.Device || messageStorage == MessageStorage.Default) && isConnected) {
							messageStorage = MessageStorage.Sim;
							SetMessageStorage(messageStorage);
						}
					}
				} else {
					string eMsg = value + " is not a valid value for the MessageStorage property.";
					throw new ApplicationException(eMsg);
				}
			}
		}

		/// <summary>
		/// Gets or sets the number of time the device will try to send a message in case a GSM error occurs.
		/// </summary>
		/// <value>The number of time the device will try to send a message in case a GSM error occurs.</value>
		/// <remarks>
		/// When using the SendMessage method, if a GSM error occurs the message could not be sent and
		/// the <see cref="GsmLink.GsmDevice.SendMessageFailed">SendMessageFailed</see> event would be fired
		/// containing a <see cref="SMSLib.GsmResponse">GsmResponse</see> object.
		/// When the SendMessageRetryCount property is set to 0, the message is not re-queued automatically and
		/// should be resent by the user or a third party. Otherwise the GsmDevice instance will re-queue
		/// the message and try to resend it depending on the value of the property.
		/// </remarks>

		public int SendMessageRetryCount {
			get { return sendMessageRetryCount; }
			set {
				// Negative values are ignored silently.
				if (value >= 0) {
					sendMessageRetryCount = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the data synchronization options of the GsmDevice instance.
		/// </summary>
		/// <value>
		/// A combination of the <see cref="GsmLink.SyncOptions">SyncOptions</see> enumeration values that sets
		/// the data synchronization options of the GsmDevice instance.
		/// </value>
		/// <remarks>
		/// You cannot change the value of the SyncOptions property once the GsmDevice instance is started.
		/// </remarks>

		public SyncOptions SyncOptions {
			get { return syncOptions; }
			set {
				if (!isStarted) {
					syncOptions = value;
				} else {
					string eMsg = "Cannot change the value of the SyncOptions property if the GsmDevice " +
						"instance is already started.";
					throw new ApplicationException(eMsg);
				}
			}
		}

		/// <summary>
		/// Gets the cached collection of the SMS messages received by the GSM device.
		/// </summary>
		/// <value>The SmsMessage instances collection containing any SMS message received by the GSM device.</value>

		public SmsMessageCollection Inbox {
			get { return inbox; }
		}

		/// <summary>
		/// Gets the cached collection of the SMS messages queued to be sent through the GSM device.
		/// </summary>
		/// <value>The SmsMessage instances collection containing the queued SMS messages.</value>

		public SmsMessageCollection Outbox {
			get { return outbox; }
		}

		/// <summary>
		/// Gets the cached collection of the SMS messages sent through the GSM device.
		/// </summary>
		/// <value>The SmsMessage instances collection containing the SMS messages sent.</value>

		public SmsMessageCollection Sent {
			get { return sent; }
		}

		/// <summary>
		/// Gets the Port of this device
		/// </summary>

		public string Port {
			get { return port; }
		}

		/// <summary>
		/// Starts the GsmDevice instance.
		/// </summary>
		/// <remarks>
		/// Once a GsmDevice instance is started you can expect the
		/// <see cref="GsmLink.GsmDevice.IsConnected">IsConnected</see>, <see cref="GsmLink.GsmDevice.Name">Name</see>,
		/// <see cref="GsmLink.GsmDevice.Manufacturer">Manufacturer</see>,
		/// <see cref="GsmLink.GsmDevice.Model">Model</see> and <see cref="GsmLink.GsmDevice.SerialNumber">SerialNumber</see>
		/// properties to be initialized properly.
		/// </remarks>

		public void Start() {
			if (isStarted) {
				return;
			}

			try {
				if (commDriver != null) {
					if (!commDriver.IsStarted) {
						commDriver.Start();
					}
					// isStarted must be true before CheckDeviceStatus, because CheckConnection and
					// SetMessageStorage do nothing while it is false.
					isStarted = true;
					CheckDeviceStatus();
					// The threads start after the first status check. Any Connected event from
					// that check is therefore raised directly on the calling thread, not queued.
					StartAsyncTasks();
				} else {
					string eMsg = "Cannot invoke the Start method on the GsmDevice instance " +
						"because the CommDriver property is not set.";
					return;
				}
			} catch (Exception) {
				// do not raise exceptions
			}
		}

		/// <summary>
		/// Returns false when the instance or driver is not started, and whenever the driver
		/// throws.
		/// </summary>
		private bool CheckConnection() {
			bool success = false;
			try {
				if (isStarted && commDriver != null && commDriver.IsStarted) {
					string result = commDriver.Transact(ATCommands.PING, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
					success = Regex.IsMatch(result, Comm.CommDriver.MODEM_OK);
					// A non-empty reply without OK is treated as unsolicited data. The code waits
					// 30 s and pings again with a 5 s timeout, so one check can block for about 37
					// s. An empty reply gets no second ping.
					if (!success && result != "") {
						// a message has been received.
						Thread.Sleep(TimeSpan.FromSeconds(30));
						result = commDriver.Transact(ATCommands.PING, ATCommands.END_TOKENS, TimeSpan.FromSeconds(5));
						success = Regex.IsMatch(result, Comm.CommDriver.MODEM_OK);
					}
				}
			} catch {
				success = false;
			}
			return success;
		}

		/// <summary>
		/// V1 and CMGF_0 must both answer OK. The reply to E0 in between is not checked.
		/// </summary>
		private bool CheckPduModeSupport() {
			bool success = false;
			if (isConnected) {
				bool nonVerboseErrors = false;
				bool pduMode = false;
				string result = commDriver.Transact(ATCommands.V1, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					nonVerboseErrors = true;
				}
				// disable command echo
				commDriver.Transact(ATCommands.E0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				result = commDriver.Transact(ATCommands.CMGF_0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					pduMode = true;
				}
				if (nonVerboseErrors && pduMode) {
					success = true;
				}
			}
			return success;
		}

		private bool SetMessageStorage(MessageStorage storage) {
			bool success = false;
			if (isStarted && commDriver != null && commDriver.IsStarted) {
				string result = commDriver.Transact(ATCommands.CPMS(storage), ATCommands.END_TOKENS, TimeSpan.FromSeconds(5));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					success = true;
				}
			}
			return success;
		}

		/// <summary>
		/// Returns null when the instance or driver is not started, or when no OK arrives within 15
		/// s.
		/// </summary>
		public string ServiceCommand(string num) {
			//Check For Prepaid Ballence
			string answer = null;
			if (IsStarted && (commDriver != null) && commDriver.IsStarted) {
				string[] resultLines;
				String result = commDriver.Transact(new string[] { ATCommands.Balance(num) }, new string[][] { ATCommands.END_TOKENS_service }, new string[] { Comm.CommDriver.MODEM_OK }, out resultLines, TimeSpan.FromSeconds(0), TimeSpan.FromSeconds(15));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					String temp = result.Replace(ATCommands.CRLF, "");
					temp = Regex.Replace(temp, @"[\+]CUSD:+|(OK)", "");
					string[] myStrings = new string[3];
					myStrings = temp.Split('"');
					myStrings[0] = myStrings[0].Replace(" ", "");
					myStrings[0] = myStrings[0].Replace(",", "");
					// For "+CUSD: 2,"Balance 10",15" the pieces are " 2,", "Balance 10" and ",15".
					// The status is 2 and the quoted text is returned. Int32.Parse throws if the
					// first piece is not a plain number.
					int CUSDStatus = Int32.Parse(myStrings[0]);
					switch (CUSDStatus) {
						case 0:
							temp = " No further action required by the user";
							break;
						case 1:
							temp = "Some further action required by the user";
							break;
						case 2:
							// Status 2 needs a quoted text in the reply; otherwise myStrings has
							// no second element.
							temp = myStrings[1].ToString();
							break;
						case 4:
							temp = "This particular operation that you are trying is not supported by the network";
							break;
						default:
							temp = "Please Try After Some Time:";
							break;
					}
					answer = temp;
				}
			}
			return answer;
		}
		/// <summary>
		/// Verifies that the GSM device is connected and obtains any missing information about it (Manufacturer, Model, etc.).
		/// </summary>
		/// <remarks>
		/// This method is useful when used in conjunction with the AutoNotify sync option of the GsmDevice instance.
		/// For example, invoking this method when the GSM device is disconnected will result in the GsmDevice instance
		/// checking if the GSM device has been reconnected. Invoking this method when the GSM device is already connected will
		/// have no effect. In both cases if the device is physically disconnected or disconnected, the GsmDevice instance
		/// will notify the subscribers of the <see cref="GsmLink.GsmDevice.Disconnected">Disconnected</see> event.
		/// <para>
		/// Invoking this method is also very useful when you know or suspect that the GSM device has been physically
		/// disconnected from the system or the communication ports have been closed in situations in which no callbacks
		/// are provided (BT or IrDA devices, for example). In all cases, when the connection status changes
		/// the <see cref="GsmLink.GsmDevice.IsConnected">IsConnected</see> property will be updated.
		/// </para>
		/// </remarks>

		public void CheckDeviceStatus() {
			// PDU support, device info and the Connected or Disconnected events are handled only
			// when the connection state changes. Signal and battery are refreshed on every call
			// while connected.
			bool newIsConnected = CheckConnection();
			bool infoRead = false;

			if (isConnected != newIsConnected) {
				isConnected = newIsConnected;

				if (isConnected) {
					try {
						supportsPduMode = CheckPduModeSupport();
						GetDeviceInfo();

						// read signal quality info
						if (isConnected && supportsPduMode) {
							CheckSignalQuality(true);
							CheckBatteryLevel(true);
							infoRead = true;
						}
					} catch {
						// do not raise exceptions
					}
					// Once the threads run, events are queued for the notify thread; before that
					// they are raised on the calling thread.
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
						if (asyncTasksStarted) {
							OnConnected(EventArgs.Empty);
						} else {
							RaiseEvent(connectedEventHandler, EventArgs.Empty);
						}
					}
				} else {
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
						if (asyncTasksStarted) {
							OnDisconnected(EventArgs.Empty);
						} else {
							RaiseEvent(disconnectedEventHandler, EventArgs.Empty);
						}
					}
				}
			}
			// Every failed ping restarts the driver, even when the device was already known to be
			// disconnected, so the next check pings a freshly opened port.
			if (newIsConnected == false) {
				commDriver.Stop();
				commDriver.Start();
			}
			// infoRead keeps the call that has just connected from reading signal and battery
			// twice. Exceptions from this path are not caught here.
			if (!infoRead && isConnected && supportsPduMode) {
				CheckSignalQuality(true);
				CheckBatteryLevel(true);
			}
		}

		private void GetDeviceInfo() {
			if (isConnected && supportsPduMode) {
				// store old info
				string oldManufacturer = manufacturer;
				string oldModel = model;
				string oldSerialNumber = serialNumber;
				string oldNetworkProvider = networkProvider;

				string result = commDriver.Transact(ATCommands.NetworkProvider_longstring, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					result = commDriver.Transact(ATCommands.NetworkProvider, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
					if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
						string[] tmp = new string[3];
						result = result.Replace(ATCommands.CRLF, "");
						result = Regex.Replace(result, @"[\\]+|COPS:+|(OK)", "");
						tmp = result.Split(',');
						if (tmp.Length > 1) {
							// For "+COPS: 0,0,"Provider"" the third field is taken, and the quotes
							// are kept.
							networkProvider = tmp[2];
						}
					}
				}

				// compare old info
				if (oldManufacturer != "" && oldManufacturer != manufacturer ||
					oldModel != "" && oldModel != model ||
					oldSerialNumber != "" && oldSerialNumber != serialNumber ||
					oldNetworkProvider != "" && oldNetworkProvider != networkProvider) {
					// Swapped fires only when a value that was already non-empty changes. The
					// first read from empty never raises it.
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
						SwappedEventArgs se = new SwappedEventArgs(oldManufacturer, oldModel, oldSerialNumber, oldNetworkProvider);
						if (asyncTasksStarted) {
							OnSwapped(se);
						} else {
							RaiseEvent(swappedEventHandler, se);
						}
					}
				}
			}
		}

		private void CheckBatteryLevel(bool raiseEvent) {
			if (isConnected && supportsPduMode) {
				string result = commDriver.Transact(ATCommands.CBC, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
					int oldBatteryLevel = batteryLevel;

					// For "+CBC: 0,85" the first match is " 0,", reduced to "0", which means
					// running on battery; the next match ",85" gives 85. Any other first value, or
					// no match at all, is taken as external power and reported as 100.
					string value = Regex.Replace(Regex.Match(result, @"\s\d,").Value, @"[\s|(OK)|,]", "");
					if (value == "0") {
						isUsingBattery = true;
						value = Regex.Match(result, @",\d+").Value.Replace(",", "");
						if (value != "") {
							batteryLevel = Convert.ToInt32(value);
						} else {
							batteryLevel = 0;
						}
					} else {
						isUsingBattery = false;
						batteryLevel = 100;
					}

					// batteryLevel starts at -1, so the first reading after construction never
					// raises BatteryLevelChanged.
					if (raiseEvent && batteryLevel != oldBatteryLevel && oldBatteryLevel != -1) {
						if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
							BatteryLevelChangedEventArgs be = new BatteryLevelChangedEventArgs(batteryLevel);
							if (asyncTasksStarted) {
								OnBatteryLevelChanged(be);
							} else {
								RaiseEvent(batteryLevelChangedEventHandler, be);
							}
						}
					}
				}
			}
		}

		private void CheckSignalQuality(bool raiseEvent) {
			bool bERROR = true;
			int value = 0;
			int oldSignalQuality = 0;
			if (isConnected && supportsPduMode) {
				bool flag = false;
				bool flag2 = false;
				// The SMS service is probed with AT+CSMS=0: reading message 1 (AT+CMGR=1) marked it
				// read, so the AT+CMGL=0 of GetNewMessages never listed it.
				string result = commDriver.Transact(ATCommands.CSMS_0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
				flag = Regex.IsMatch(result, Comm.CommDriver.MODEM_ERROR);
				flag2 = Regex.IsMatch(result, "321");
				// An empty reply, or one matching MODEM_ERROR, counts as a failed probe unless it
				// contains "321". A failed probe clears the network provider, so it is read again
				// once the probe succeeds.
				if (((result == "") || (flag == bERROR)) && !flag2) {
					signalQuality = -1; // request reconnect
					networkProvider = "";
				} else {
					result = commDriver.Transact(ATCommands.CSQ, ATCommands.END_TOKENS, TimeSpan.FromSeconds(5));
					if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
						// oldSignalQuality is read from the field only after an OK reply.
						// Otherwise the change test below compares against 0.
						oldSignalQuality = signalQuality;
						// For a reply such as "+CSQ: 20,99" the match is " 20,". The bracket is a
						// set of single characters, which here leaves only the digits.
						// Convert.ToInt32 throws if no such field is found.
						string str = Regex.Replace(Regex.Match(result, @"\s\d+,").Value, @"[\s|(OK)|,]", "");
						value = Convert.ToInt32(str);
					}

					// compute the signal quality in a percentage form
					if (value == 99) {
						signalQuality = -2;
					} else if (value < 11) {
						signalQuality = 0;
					} else {
						// The decimal cast keeps the fraction; in int arithmetic 12 / 32 would be
						// 0. Examples: 11 gives 12 / 32 * 100 = 37.5, truncated to 37; 20 gives
						// 65; 31 gives 100. Any value above 31 other than 99 would give more than
						// 100.
						signalQuality = (int)(((decimal)value + 1) / 32 * 100);
					}

					// get network provider
					if (networkProvider == "") {
						commDriver.Transact(ATCommands.E0, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
						result = commDriver.Transact(ATCommands.NetworkProvider_longstring, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
						result = commDriver.Transact(ATCommands.NetworkProvider, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
						if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
							networkProvider = Regex.Replace(result, @"[\s+|(COPS)+|0-9,:+|(OK)]", "");
						}
					}
				}

				// raise event if signal quality changed
				if (raiseEvent && signalQuality != oldSignalQuality) {
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
						SignalQualityChangedEventArgs se = new SignalQualityChangedEventArgs(signalQuality);
						if (asyncTasksStarted) {
							OnSignalQualityChanged(se);
						} else {
							RaiseEvent(signalQualityChangedEventHandler, se);
						}
					}
				}
			}
		}

		private void StartAsyncTasks() {
			if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
				notifyThread = new Thread(new ThreadStart(Notify));
				notifyThread.Name = "Notify";
				notifyThread.IsBackground = true;
				// Events left from an earlier run are dropped before the new notify thread starts.
				notifyQueue.Clear();
				notifySignal = new ManualResetEvent(false);
				// Each signal is created before its thread starts, because the loop uses it
				// straight away.
				notifyThread.Start();
			}
			if ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive) {
				sendReceiveThread = new Thread(new ThreadStart(SendReceive));
				sendReceiveThread.Name = "SendReceive";
				sendReceiveThread.IsBackground = true;
				sendReceiveSignal = new ManualResetEvent(false);
				sendReceiveThread.Start();
			}
			// Until this flag is set, events are raised directly instead of queued.
			asyncTasksStarted = true;
		}

		private void StopAsyncTasks() {
			// The threads are told to end rather than aborted: Thread.Abort can bring Mono's
			// runtime down (assertion creating the ThreadAbortException). Each loop runs while it
			// is still the device's thread; the send/receive loop is waited for, as it uses the driver.
			if (notifyThread != null) {
				// The field is cleared before Set, so the woken loop sees it is no longer the
				// device's thread and exits. The notify thread is not joined.
				notifyThread = null;
				notifySignal.Set();
			}
			if (sendReceiveThread != null) {
				Thread sendReceiveStopping = sendReceiveThread;
				sendReceiveThread = null;
				sendReceiveSignal.Set();
				// The join has no timeout. It can last as long as one loop pass, including the 30
				// s wait in CheckConnection.
				sendReceiveStopping.Join();
			}
			if (notifySignal != null) {
				notifySignal.Close();
			}
			if (sendReceiveSignal != null) {
				sendReceiveSignal.Close();
			}
			asyncTasksStarted = false;
		}

		/// <summary>
		/// Stops the GsmDevice instance.
		/// </summary>
		/// <remarks>
		/// Once a GsmDevice instance is stopped, the CommDriver object used to communicate with the GsmDevice GSM phone or
		/// modem will be stopped as well.
		/// </remarks>

		public void Stop() {
			if (isStarted) {
				StopAsyncTasks();	// first, so the send/receive loop no longer uses (or restarts) the driver
				if (commDriver != null && commDriver.IsStarted) {
					// E1 turns command echo back on, undoing the E0 sent by CheckPduModeSupport.
					commDriver.Transact(ATCommands.E1, ATCommands.END_TOKENS, TimeSpan.FromSeconds(2));
					commDriver.Stop();
				}
				// By now both thread fields are null, so this call only closes the signals again
				// and leaves asyncTasksStarted false.
				StopAsyncTasks();

				if (isConnected) {
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
						// The notify thread is already stopped, so Disconnected is raised directly
						// on the caller's thread.
						RaiseEvent(disconnectedEventHandler, EventArgs.Empty);
					}
				}
				isConnected = false;
				supportsPduMode = false;
				isStarted = false;
			}
		}

		/// <summary>
		/// Sends the specified SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="message">A SmsMessage instance.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendMessage(SmsMessage message) {
			bool queued = ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive);
			return SendMessage(message, queued);
		}


	   /// <summary>
	   /// Up to 160 counted characters fit in one part; longer text takes ceil(length / 152) parts.
	   /// 161 gives 2, 304 gives 2, 305 gives 3. The count includes whatever CheckSpecialChars
	   /// adds.
	   /// </summary>
	   public int NumberOfParts(string SMSText, out int Length)
		{
			COutgoingMessage textMessage = new COutgoingMessage();
			int iLen = SMSText.Length + textMessage.CheckSpecialChars(SMSText);
			Length = iLen;

			int iMessages = 1;
			if (iLen > 160)
			{
				iMessages = iLen / 152;
				if ((iMessages * 152) < iLen)
				  iMessages ++;
			}

			return iMessages; 
		}

	   /// <summary>
	   /// Up to 70 characters fit in one part; longer text takes ceil(length / 65) parts. 71 gives
	   /// 2, 130 gives 2, 131 gives 3.
	   /// </summary>
	   public int NumberOfUCS2Parts(string Text, out int Length)
	   {
		   COutgoingMessage textmessage = new COutgoingMessage();
		   int iLen = Text.Length;
		   Length = iLen;
		   int iMessages = 1;
		   if (iLen > 70)
		   {
			   iMessages = iLen / 65;
			   if ((iMessages * 65) < iLen)
				   iMessages++;
		   }
		   return iMessages;
	   }
		public bool SendMessage(SmsMessage message, bool queued) {
			bool success = false;

			if (isStarted) {
				if (message != null && message.Type == MessageType.SmsSubmit) {
					if (queued) {
						// A queued send returns true once the message is added to the outbox, not
						// when it has been sent.
						outbox.Add(message);
						if (sendReceiveSignal != null) {
							sendReceiveSignal.Set();
						}
						success = true;
					} else {
						string messagePdu = message.GetPduString();
						// the length of the TP layer is half the length of the pdu string less the SMSC length
						int length = messagePdu.Length / 2 - 1;

						// The first step sends CMGS with the length and waits for the ">" prompt.
						// The second sends the PDU ended by Ctrl-Z (char 26) and waits for OK.
						string[] cmd = new string[] {
							ATCommands.CMGS(length),
							messagePdu + (char)26
						};
						string[][] tokens = new string[][] {
							ATCommands.END_TOKENS,
							ATCommands.END_TOKENS
						};
						string[] waitFor = new string[] {
							">",
							Comm.CommDriver.MODEM_OK
						};

						string[] resultLines;
						int i = 0;
						// Attempts run until i reaches sendMessageRetryCount. A count of 2 gives
						// three attempts (i = 0, 1, 2); a count of 0 gives one.
						do {
							// https://sourceforge.net/p/smslib/bugs/172/ 
							// using CMGS command, it seems the input MUST be sent within 5000 ms else the input stream closes prematurely
							// so minimum responsetime 1 sec. and maximum 20 secs.seems reasonable.
							string result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
							if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK)) {
								success = true;
							}
							if (!success) {
								// An empty reply ends the loop at once, with no status check and
								// no retry counted. i then stays below the limit, and the message
								// is re-queued further down.
								if (result == "") {
									break;
								}
								// This may restart the driver. If the device is then found
								// disconnected or without PDU mode, the loop condition ends the
								// attempts before the retry limit.
								CheckDeviceStatus();
								if (i == sendMessageRetryCount) {
									break;
								}
								if (i < sendMessageRetryCount) {
									++i;
								}
							}
						} while (!success && isConnected && supportsPduMode);

						if (success) {
							message.SetMessageStatus(MessageStatus.Sent);
							// The sent collection is newest first.
							sent.Insert(0, message);
							if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
								OnSendMessageSucceeded(new SendMessageResultEventArgs(i, message));
							}
						} else {
							// The message is re-queued only when the loop stopped before using all
							// its retries (empty reply or device lost), and then no
							// SendMessageFailed is raised. When the retries run out, the event is
							// raised instead and the message is not kept.
							if (i < sendMessageRetryCount) {
								outbox.Add(message);
							} else if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
								OnSendMessageFailed(new SendMessageResultEventArgs(i, message));
							}
						}
					}
				} else {
					string eMsg = "Cannot send SMS message because";
					if (message == null) {
						eMsg += "the SmsMessage passed the SendMessage method is null.";
					} else if (message.Type != MessageType.SmsSubmit) {
						eMsg += "the Type property of the SmsMessage instance passed to the " +
							"SendMessage method is not MessageType.SmsSubmit.";
					}
					throw new ApplicationException(eMsg);
				}
			} else {
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}

			return success;
		}

		/// <summary>
		/// Sends the specified SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendMessage(string phoneNumber, string text) {
			bool queued = ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive);
			return SendMessage(phoneNumber, text, queued);
		}

		public bool SendUCS2Message(string phoneNumber, string text)
		{
			
			bool success = false;
			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;
				
				int stippedSmscLen = 0;
				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				int flagValue = 3;
				mess.MessageEncoding = 3;
				mess.ValidityPeriod = 8;
				mess.StatusReport = false;
				ArrayList partPdus = new ArrayList();
				ArrayList partLens = new ArrayList();

				#region Calculate Total Text Length
				int myValue = 0, strlen;
				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen = pdu.Length;
					totalLen /= 2;

					// Smsc is empty here, so one byte is subtracted. For a number such as
					// "+12345678901", the 11 digits round up to 12, giving (2 + 12) / 2 = 7, and 8
					// bytes are subtracted.
					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					stippedSmscLen = totalLen;
					partPdus.Add(pdu);
					partLens.Add(stippedSmscLen);
				}

				#endregion

				string[] resultLines;
				string result = "";
				for (int ii = 0; ii < partPdus.Count; ii++)
				{
					string[] cmd = new string[] {
						ATCommands.CMGS((int)partLens[ii]),
						partPdus[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};

					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
					// Parts are sent in order and the first failure stops the rest, so the result
					// below is OK only if every part was accepted.
					if (!Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
						break;
				}

				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
				{
					success = true;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						// flagValue goes where SendMessage puts its retry count. The event carries
						// a new SmsMessage, not the part PDUs, and sent and outbox are left
						// untouched.
						OnSendMessageSucceeded(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}
				else
				{
					success = false;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						OnSendMessageFailed(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}

			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}
			return success;
		}

		public ArrayList GetUCS2MessagePDU(string phoneNumber, string text, ref Exception CreateExp)
		{
			ArrayList MessagePDUsList = new ArrayList();
			try
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;

				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				mess.MessageEncoding = 3;
				mess.ValidityPeriod = 8;
				mess.StatusReport = false;

				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					// Each entry starts eight hex characters after the first "00085F". If the
					// marker is missing, IndexOf gives -1 and the cut starts at index 7.
					MessagePDUsList.Add(pdu.Substring(pdu.IndexOf("00085F")+8));
					totalLen = pdu.Length;
					totalLen /= 2;
					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							int strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							int myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// CreateExp is left unchanged on success, so callers need to clear it first. On
				// failure the list holds the parts built before the error.
				CreateExp = ex;
			}
			return MessagePDUsList;
		}

		/// <summary>
		/// Sends a Flash message through the GSM device.
		/// </summary>
		/// <param name="phoneNumber">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>
		public bool SendFlashMessage(string phoneNumber, string text)
		{

			bool success = false;
			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;
				
				int stippedSmscLen = 0;
				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				int flagValue = 3;
				mess.MessageEncoding = 1;
				mess.ValidityPeriod = 8;
				mess.FlashSms = true;
				mess.StatusReport = false;
				ArrayList partPdus = new ArrayList();
				ArrayList partLens = new ArrayList();

				#region Calculate Total Text Length
				int myValue = 0, strlen;
				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen =pdu.Length;
					totalLen /= 2;

					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					stippedSmscLen = totalLen;
					partPdus.Add(pdu);
					partLens.Add(stippedSmscLen);
				}

				#endregion

				string[] resultLines;
				string result = "";
				for (int ii = 0; ii < partPdus.Count; ii++)
				{
					string[] cmd = new string[] {
						ATCommands.CMGS((int)partLens[ii]),
						partPdus[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};

					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
					if (!Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
						break;
				}

				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
				{
					success = true;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						OnSendMessageSucceeded(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}
				else
				{
					success = false;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						OnSendMessageFailed(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}

			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}

			return success;
		}


		/// <summary>
		/// Sends a UCS2 Flash message through the GSM device.
		/// </summary>
		/// <param name="phoneNumber">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>
		public bool SendUCS2FlashMessage(string phoneNumber, string text)
		{
			bool success = false;
			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;
				
				int stippedSmscLen = 0;
				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				int flagValue = 3;
				mess.MessageEncoding = 3;
				mess.ValidityPeriod = 8;
				mess.FlashSms = true;
				mess.StatusReport = false;
				ArrayList partPdus = new ArrayList();
				ArrayList partLens = new ArrayList();

				#region Calculate Total Text Length
				int myValue = 0, strlen;
				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen = pdu.Length;
					totalLen /= 2;

					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					stippedSmscLen = totalLen;
					partPdus.Add(pdu);
					partLens.Add(stippedSmscLen);
				}

				#endregion

				string[] resultLines;
				string result = "";
				for (int ii = 0; ii < partPdus.Count; ii++)
				{
					string[] cmd = new string[] {
						ATCommands.CMGS((int)partLens[ii]),
						partPdus[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};

					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
					if (!Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
						break;
				}

				if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
				{
					success = true;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						OnSendMessageSucceeded(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}
				else
				{
					success = false;
					if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
					{
						OnSendMessageFailed(new SendMessageResultEventArgs(flagValue, new SmsMessage(phoneNumber, text)));
					}
				}

			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}

			return success;
		}

		/// <summary>
		/// Sends the specified Long SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendLongMessage(string phoneNumber, string text)
		{
			byte TotalMessageToSend, Sent, Failed;
			return SendLongMessage(phoneNumber, text, out TotalMessageToSend, out Sent, out Failed, false);
		}

		/// <summary>
		/// Sends the specified Long SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <param name="FlashMessage">A boolean value for Flash Message</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendLongMessage(string phoneNumber, string text, bool FlashMessage)
		{

			byte TotalMessageToSend, Sent, Failed;
			return SendLongMessage(phoneNumber, text, out TotalMessageToSend, out Sent, out Failed, FlashMessage);
		}

		public bool SendLongMessage(string phoneNumber, string text, out byte TotalMessageToSend, out byte SentMessages, out byte FailedMessages, bool FlashMessage)
		{
			SentMessages = 0;
			FailedMessages = 0;
			TotalMessageToSend = 0;
			byte FlagValue = 0;
			ArrayList PartsLengthList = new ArrayList();//57 Short for "PartsSizeList"
			ArrayList PDUsList = new ArrayList();

			// The length limit is checked before isStarted, so an over-long text throws even on a
			// stopped instance.
			if (text.Length > 40960)
			{
				string eMsg = "Cannot invoke the SendLongMessage method on the GsmDevice instance " +
					"because the Text length is not exceed 40960.";
				throw new ApplicationException(eMsg);
			}

			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;

				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				mess.MessageEncoding = 4;
				mess.ValidityPeriod = 8;
				mess.FlashSms = FlashMessage;
				mess.StatusReport = false;
				string result = "";
				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen = pdu.Length;
					totalLen /= 2;

					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							int strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							int myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					int stippedSmscLen = totalLen;

					PartsLengthList.Add(stippedSmscLen);
					PDUsList.Add(pdu);
				}

				// The counts are bytes. The part count must stay below 256 for the final
				// comparison to mean that all parts were sent.
				TotalMessageToSend = (byte)PDUsList.Count;



				string[] resultLines;
				// Unlike the single-part senders, every part is tried even after a failure, and
				// the out counts record how each went.
				for (int ii = 0; ii < PartsLengthList.Count; ii++)
				{
					
					string[] cmd = new string[] {
						ATCommands.CMGS((int)PartsLengthList[ii]),
						PDUsList[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};

					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));

					if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
					{
						SentMessages = (byte)(SentMessages + 1);
					}
					else
					{
						FailedMessages = (byte)(FailedMessages + 1);
						if (FlagValue > 0)
							if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
							{
								OnSendMessageFailed(new SendMessageResultEventArgs(FlagValue, new SmsMessage(phoneNumber, text)));
							}
					}
				}
			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}

			// If no part is built, 0 equals 0 and the method returns true.
			if (TotalMessageToSend == SentMessages)
				return true;
			return false;
		}

		public bool SendUCS2LongMessage(string phoneNumber, string text, out byte TotalMessageToSend, out byte SentMessages, out byte FailedMessages, bool FlashMessage)
		{
			SentMessages = 0;
			FailedMessages = 0;
			TotalMessageToSend = 0;
			byte FlagValue = 0;
			ArrayList PartsLengthList = new ArrayList();//57 Short for "PartsSizeList"
			ArrayList PDUsList = new ArrayList();

			if (text.Length > 8000)
			{
				string eMsg = "Cannot invoke the SendUCS2LongMessage method on the GsmDevice instance " +
					"because the Text length should not exceed the maximum.";
				throw new ApplicationException(eMsg);
			}

			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;

				string pdu = "";
				int msgRef = 0;
				string Smsc = "";


				mess.MessageEncoding = 6;
				mess.ValidityPeriod = 8;
				mess.FlashSms = FlashMessage;
				mess.StatusReport = false;
				string result = "";
				// Parts are counted with GetNoOfPartsUCS2 here, not GetNoOfParts.
				for (int part = 1; part <= mess.GetNoOfPartsUCS2(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen = pdu.Length;
					totalLen /= 2;

					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							int strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							int myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					int stippedSmscLen = totalLen;

					PartsLengthList.Add(stippedSmscLen);
					PDUsList.Add(pdu);
				}
				TotalMessageToSend = (byte)PDUsList.Count;

				string[] resultLines;
				for (int ii = 0; ii < PartsLengthList.Count; ii++)
				{
					string[] cmd = new string[] {
						ATCommands.CMGS((int)PartsLengthList[ii]),
						PDUsList[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};
					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
					
					if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
					{
						SentMessages = (byte)(SentMessages + 1);
					}
					else
					{
						FailedMessages = (byte)(FailedMessages + 1);
						if (FlagValue > 0)
							if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
							{
								OnSendMessageFailed(new SendMessageResultEventArgs(FlagValue, new SmsMessage(phoneNumber, text)));
							}
					}

				}
			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}
			if (TotalMessageToSend == SentMessages)
				return true;
			return false;
		}

		/// <summary>
		/// Nothing is sent. SentMessages and FailedMessages stay 0, and only the trimmed PDUs are
		/// returned.
		/// </summary>
		public ArrayList GetUCS2LongMessagePDUs(string phoneNumber, string text, out byte TotalMessageToSend, out byte SentMessages, out byte FailedMessages, bool FlashMessage)
		{
			SentMessages = 0;
			FailedMessages = 0;
			TotalMessageToSend = 0;
			ArrayList PartsLengthList = new ArrayList();//57 Short for "PartsSizeList"
			ArrayList PDUsList = new ArrayList();

			if (text.Length > 8000)
			{
				string eMsg = "Cannot invoke the SendUCS2LongMessage method on the GsmDevice instance " +
					"because the Text length should not exceed the maximum.";
				throw new ApplicationException(eMsg);
			}

			COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
			int totalLen = 0;

			string pdu = "";
			int msgRef = 0;
			string Smsc = "";

			mess.MessageEncoding = 6;
			mess.ValidityPeriod = 8;
			mess.FlashSms = FlashMessage;
			mess.StatusReport = false;
			for (int part = 1; part <= mess.GetNoOfPartsUCS2(); part++)
			{
				pdu = mess.GetPDU(Smsc, msgRef, part);
				totalLen = pdu.Length;
				totalLen /= 2;

				if (Smsc != null)
				{
					if (Smsc.Length == 0)
						totalLen--;
					else
					{
						int strlen = Smsc.Length;
						if (Smsc[0] == '+')
							strlen--;

						if ((strlen % 2) != 0)
							strlen++;

						int myValue = (2 + strlen) / 2;
						totalLen -= (myValue + 1);
					}
				}
				int stippedSmscLen = totalLen;
				PartsLengthList.Add(stippedSmscLen);
				PDUsList.Add(pdu.Substring(pdu.IndexOf("00085F") + 8));
			}

			TotalMessageToSend = (byte)PDUsList.Count;

			return PDUsList;

		}

		public bool IsValidBitmap(string BitmapPath)
		{
			// Image.FromFile throws if the file is missing or is not an image it can read.
			System.Drawing.Image img = System.Drawing.Image.FromFile(BitmapPath);
			// Only a 72 x 28 image in one-bit indexed format passes.
			if (img.Width != 72 || img.Height != 28 || img.PixelFormat != System.Drawing.Imaging.PixelFormat.Format1bppIndexed)
				return false;
			return true;
		}
		public int NumOfPicMessages(string BitmapLocation, string FronText, string BackText)
		{
			string text = "";
			string destNo = "";
			int parts;
			byte[] data_t = new byte[252];//max 63*4,
			OTAViewer.OTAFile oRaw = new OTAViewer.OTAFile();
			System.Drawing.Image img = System.Drawing.Image.FromFile(BitmapLocation);
			data_t = oRaw.FromBitmap(img);
			byte[] ohdata;//optional field in message
			string OH_hex = null;
			string OH_Length = null;
			text = SmsMessage.ConvertToHexString(data_t);

			if (BackText != null)
			{
				ohdata = new byte[BackText.Length];
				ohdata = StringToByte(BackText);
				OH_hex = SmsMessage.ConvertToHexString(ohdata);
				// The back text is prefixed by its length as four hex digits; "Hi" becomes "0002"
				// followed by "4869".
				OH_Length = BackText.Length.ToString("X4") + OH_hex;

				text = "3000" + OH_Length + "02010000481c01" + text;  //ascii text(max 200) more than 5500 will drop the connection
			}
			else
				text = "3000000002010000481c01" + text;
			// The limit counts hex characters of the whole payload, two per byte.
			if (text.Length > 625)
			{
				string eMsg = "Cannot invoke the SendPictureMessage method on the GsmDevice instance " +
					"because the data length is exceed The maximum";
				throw new ApplicationException(eMsg);
			}

			// The destination is empty because this message only serves to count parts.
			COutgoingMessage mess = new COutgoingMessage(destNo, text);
			mess.MessageEncoding = 5;
			parts = mess.GetNoOfParts();

			return parts;
		}

		public bool SendPictureMessage(string phoneNumber, string BitmapLocation, out byte TotalMessageToSend, out byte SentMessages, out byte FailedMessages, bool FlashMessage, string FrontText, string BackText)
		{
			//Convert BitmapFile To Nokia Raw Format
			byte[] data_t = new byte[252];//max 63*4,
			IsValidBitmap(BitmapLocation);
			OTAViewer.OTAFile oRaw = new OTAViewer.OTAFile();
			System.Drawing.Image img = System.Drawing.Image.FromFile(BitmapLocation);
			data_t = oRaw.FromBitmap(img);

			SentMessages = 0;
			FailedMessages = 0;
			TotalMessageToSend = 0;
			byte FlagValue = 0;
			string result = "";

			ArrayList PartsLengthList = new ArrayList();
			ArrayList PDUsList = new ArrayList();
			string text = "";
			byte[] ohdata;//optional field in message
			string OH_hex = null;
			string OH_Length = null;
			text = SmsMessage.ConvertToHexString(data_t);

			if (BackText != null)
			{
				ohdata = new byte[BackText.Length];
				ohdata = StringToByte(BackText);
				OH_hex = SmsMessage.ConvertToHexString(ohdata);
				OH_Length = BackText.Length.ToString("X4") + OH_hex;

				text = "3000" + OH_Length + "02010000481c01" + text;  //ascii text(max 200) more than 5500 will drop the connection
			}
			else
				text = "3000000002010000481c01" + text;
			// The file and length checks run before isStarted is tested, so they throw even on a
			// stopped instance.
			if (text.Length > 625)
			{
				string eMsg = "Cannot invoke the SendPictureMessage method on the GsmDevice instance " +
					"because the data length is exceed The maximum";
				throw new ApplicationException(eMsg);
			}

			if (isStarted)
			{
				COutgoingMessage mess = new COutgoingMessage(phoneNumber, text);
				int totalLen = 0;

				string pdu = "";
				int msgRef = 0;
				string Smsc = "";

				mess.MessageEncoding = 5;
				mess.ValidityPeriod = 8;
				mess.FlashSms = FlashMessage;
				mess.StatusReport = false;
				for (int part = 1; part <= mess.GetNoOfParts(); part++)
				{
					pdu = mess.GetPDU(Smsc, msgRef, part);
					totalLen = pdu.Length;
					totalLen /= 2;

					if (Smsc != null)
					{
						if (Smsc.Length == 0)
							totalLen--;
						else
						{
							int strlen = Smsc.Length;
							if (Smsc[0] == '+')
								strlen--;

							if ((strlen % 2) != 0)
								strlen++;

							int myValue = (2 + strlen) / 2;
							totalLen -= (myValue + 1);
						}
					}
					int stippedSmscLen = totalLen;

					PartsLengthList.Add(stippedSmscLen);
					PDUsList.Add(pdu);
				}
				TotalMessageToSend = (byte)PDUsList.Count;

				string[] resultLines;
				for (int ii = 0; ii < PartsLengthList.Count; ii++)
				{
					string[] cmd = new string[] {
						ATCommands.CMGS((int)PartsLengthList[ii]),
						PDUsList[ii].ToString() + (char)26
					};
					string[][] tokens = new string[][] {
						ATCommands.END_TOKENS,
						ATCommands.END_TOKENS
					};
					string[] waitFor = new string[] {
						">",
						Comm.CommDriver.MODEM_OK
					};

					result = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(20));
					if (Regex.IsMatch(result, Comm.CommDriver.MODEM_OK))
					{
						SentMessages = (byte)(SentMessages + 1);

					}
					else
					{
						FailedMessages = (byte)(FailedMessages + 1);
						if (FlagValue > 0)
							if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify)
							{
								OnSendMessageFailed(new SendMessageResultEventArgs(FlagValue, new SmsMessage(phoneNumber, text)));
							}
					}
				}
			}
			else
			{
				string eMsg = "Cannot invoke the SendMessage method on the GsmDevice instance " +
					"because the instance is not started.";
				throw new ApplicationException(eMsg);
			}
			if (TotalMessageToSend == SentMessages)
				return true;
			return false;
		}
		
    public ArrayList GetPictureMessagePDUs(string phoneNumber, string BitmapLocation,
																					 out byte TotalMessageToSend, out byte SentMessages, out byte FailedMessages,
																					 bool FlashMessage, string FrontText, string BackText)
		{
			//Convert BitmapFile To Nokia Raw Format
			byte[] data_t = new byte[252];//max 63*4,
			IsValidBitmap(BitmapLocation);
			OTAViewer.OTAFile oRaw = new OTAViewer.OTAFile();
			System.Drawing.Image img = System.Drawing.Image.FromFile(BitmapLocation);
			data_t = oRaw.FromBitmap(img);

			SentMessages = 0;
			FailedMessages = 0;
			TotalMessageToSend = 0;

			ArrayList PartsLengthList = new ArrayList();
			ArrayList PDUsList = new ArrayList();
			string input = "";
			byte[] ohdata;//optional field in message
			string OH_hex = null;
			string OH_Length = null;
			input = SmsMessage.ConvertToHexString(data_t);

			if (BackText != null)
      {
        ohdata = new byte[BackText.Length];
				ohdata = StringToByte(BackText);
				OH_hex = SmsMessage.ConvertToHexString(ohdata);
        OH_Length = BackText.Length.ToString("X4") + OH_hex;

				input = "3000" + OH_Length + "02010000481c01" + input;  //ascii text(max 200) more than 5500 will drop the connection
      }
      else
				input = "3000000002010000481c01" + input;

      if (input.Length > 625)
      {
        string eMsg = "Cannot invoke the SendPictureMessage method on the GsmDevice instance " +
          "because the data length is exceed The maximum";
        throw new ApplicationException(eMsg);
      }

      COutgoingMessage mess = new COutgoingMessage(phoneNumber, input);
      int totalLen = 0;

      string pdu = "";
      int msgRef = 0;
      string Smsc = "";

      mess.MessageEncoding = 5;
      mess.ValidityPeriod = 8;
      mess.FlashSms = FlashMessage;
      mess.StatusReport = false;

      for (int part = 1; part <= mess.GetNoOfParts(); part++)
      {
        pdu = mess.GetPDU(Smsc, msgRef, part);
        totalLen = pdu.Length;
        totalLen /= 2;

        if (Smsc != null)
        {
          if (Smsc.Length == 0)
            totalLen--;
          else
          {
            int strlen = Smsc.Length;
            if (Smsc[0] == '+')
              strlen--;

            if ((strlen % 2) != 0)
              strlen++;

            int myValue = (2 + strlen) / 2;
            totalLen -= (myValue + 1);
          }
        }
				// Each PDU is cut at the first "0B0504158A0000000301". If that text is absent,
				// IndexOf gives -1 and Substring throws.
				pdu = pdu.Substring(pdu.IndexOf("0B0504158A0000000301"));

        int stippedSmscLen = totalLen;
        PartsLengthList.Add(stippedSmscLen);
        PDUsList.Add(pdu);
      }

			return PDUsList;

		}

		public string PlaceCall(string phoneNumber)
		{
			string[] resultLines;

			string[] cmd = new string[] {ATCommands.D(phoneNumber)};
			string[][] tokens = new string[][] {ATCommands.END_TOKENS};
			string[] waitFor = new string[] {Comm.CommDriver.MODEM_OK};
			// There is no started check. The raw reply is returned after waiting up to 10 s for
			// OK.
			string Answer = commDriver.Transact(cmd, tokens, waitFor, out resultLines, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(10));
			return Answer;
		}

		public string HangUp()
		{
			// "OK" is returned without reading any reply from the device.
			commDriver.SendCommand(ATCommands.H());
			return "OK";
		}


		/// <summary>
		/// Sends the specified SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="text">A string containing the message text.</param>
		/// <param name="queued">A value indicating whether the message should be queued in the Outbox collection or not.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendMessage(string phoneNumber, string text, bool queued) {
			SmsMessage message = new SmsMessage(phoneNumber, text);
			return SendMessage(message, queued);
		}

		/// <summary>
		/// Sends the specified SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="data">A byte array containing the message data.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendMessage(string phoneNumber, byte[] data) {
			bool queued = ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive);
			return SendMessage(phoneNumber, data, queued);
		}

		/// <summary>
		/// Sends the specified SmsMessage instance through the GSM device.
		/// </summary>
		/// <param name="phoneNo">A string containing the recipient phone number.</param>
		/// <param name="data">A byte array containing the message data.</param>
		/// <param name="queued">A value indicating whether the message should be queued in the Outbox collection or not.</param>
		/// <returns><b>true</b> if the message has been successfully sent; <b>false</b> otherwise.</returns>

		public bool SendMessage(string phoneNumber, byte[] data, bool queued) {
			SmsMessage message = new SmsMessage(phoneNumber, data);
			return SendMessage(message, queued);
		}

		/// <summary>
		/// Gets the SMS messages available in the GSM device matching the specified status.
		/// </summary>
		/// <param name="status">A MessageStatus value for filtering the SMS messages.</param>
		/// <returns>An array of SmsMessage instances matching the specified status.</returns>
		/// <remarks>
		/// The SMS messages returned by the GetMessages method are not removed from the SMS storage in the GSM device.
		/// You can delete all the SMS messages matching a specified status through the
		/// <see cref="GsmLink.GsmDevice.DeleteMessage">DeleteMessage</see> method (invokig the DeleteMessage method
		/// with an index parameter of -1).
		/// </remarks>

		public SmsMessage[] GetMessages(MessageStatus status) {
			// With AutoSendReceive on, callers read the cache filled by the background loop
			// instead of querying the device.
			bool queued = ((syncOptions & SyncOptions.AutoSendReceive) == SyncOptions.AutoSendReceive);
			return GetMessages(status, queued);
		}

		/// <summary>
		/// Gets the SMS messages matching the specified status.
		/// </summary>
		/// <param name="status">A MessageStatus value for filtering the SMS messages.</param>
		/// <param name="fromCache">A boolean value indicating whether the SMS messages should be retrieved from the cached collections.</param>
		/// <returns>An array of SmsMessage instances matching the specified status.</returns>
		/// <remarks>
		/// The SMS messages returned by the GetMessages method are not removed from the SMS storage in the GSM device.
		/// You can delete all the SMS messages matching a specified status through the
		/// <see cref="GsmLink.GsmDevice.DeleteMessage">DeleteMessage</see> method (invokig the DeleteMessage method
		/// with an index parameter of -1).
		/// </remarks>

		public SmsMessage[] GetMessages(MessageStatus status, bool fromCache) {
			int j = 0;
			SmsMessage[] tempMessages = new SmsMessage[0];
			SmsMessage[] messages;

			if (fromCache) {
				if (isStarted) {
					System.Collections.ArrayList tempList = new System.Collections.ArrayList();
					// Inbox, outbox and sent are each locked in turn, so the result is not one
					// snapshot across all three. If the instance is not started, the cache path
					// yields no messages.
					if (status == MessageStatus.Unread || status == MessageStatus.Read || status == MessageStatus.All) {
						lock (inbox.SyncRoot) {
							foreach (SmsMessage message in inbox) {
								if ((status == MessageStatus.Unread && message.Status == MessageStatus.Unread) ||
									(status == MessageStatus.Read && message.Status == MessageStatus.Read) ||
									status == MessageStatus.All) {
									tempList.Add(message);
								}
							}
						}
					}
					if (status == MessageStatus.Unsent || status == MessageStatus.All) {
						lock (outbox.SyncRoot) {
							foreach (SmsMessage message in outbox) {
								tempList.Add(message);
							}
						}
					}
					if (status == MessageStatus.Sent || status == MessageStatus.All) {
						lock (sent.SyncRoot) {
							foreach (SmsMessage message in sent) {
								tempList.Add(message);
							}
						}
					}
					tempMessages = new SmsMessage[tempList.Count];
					tempList.CopyTo(tempMessages, 0);
				}
			} else {
				if (isConnected && supportsPduMode) {
					string result = commDriver.Transact(ATCommands.CMGL(status), ATCommands.END_TOKENS, TimeSpan.FromSeconds(10));
					if (result != "") {
						// For a reply line "+CMGL: 3,0,,24" followed by a line of hex PDU, the
						// header match is "3,0,,24", and its first number, 3, is the storage
						// index.
						string pduOkPattern = ATCommands.CRLF + @"[\d|A-F|a-f]+" + ATCommands.CRLF;
						string headerPattern = @"\d+,\d+,.*,\d+";	// type,status,address,tp_length
						string pattern = headerPattern + pduOkPattern;
						MatchCollection matches = Regex.Matches(result, pattern);
						if (matches.Count > 0) {
							tempMessages = new SmsMessage[matches.Count];
							for (int i = 0; i < matches.Count; ++i) {
								Match header = Regex.Match(matches[i].Value, headerPattern);
								string strHeader = header.Value;

								Match tmp = Regex.Match(matches[i].Value, pduOkPattern);
								string pduOK = tmp.Value.Replace(ATCommands.CRLF, "");
								// get index of this message in the message storage
								Match index = Regex.Match(strHeader, @"^\d+");
							    int indexno = Convert.ToInt32(index.Value);

								// parse the length (length in bytes of the TP layer)
								Match length = Regex.Match(strHeader, @",\d+");
								int len = Convert.ToInt32(length.Value.Replace(",", ""));
								// In the SIL check below, Mr gets the text after the first four
								// characters. The SIL entry is deleted from storage even when
								// nothing is recovered, and in that case its slot stays null.
								CIncomingMessage im = new CIncomingMessage(pduOK, indexno,"SM");

								// is this a message indicating that there are silent messages
								if (im.Text.Length > 3 && im.Text.Substring(0,3).CompareTo("SIL")==0)
								{
									// attempt to get the silent messages, if they exist, 
									// they will be returned as text, else nothing
									// will be reported back
									string temp = Mr.ReceivedMessage(im.Text.Substring(4));

									// delete SIL message 
									DeleteMessage(im.MemIndex, false);

									// only need do something if we have the message
									if (temp != "")
									{
										im.Text = temp;
									   
										tempMessages[i] = new SmsMessage(im.Originator, im.Text);
									   
										tempMessages[i].Index = im.MemIndex;
										tempMessages[i].TimeStamp = im.Date;
										tempMessages[i].SetMessageStatus(MessageStatus.Read);
										j++;
									}
								}



								else
								{
									tempMessages[i] = new SmsMessage(im.Originator, im.Text);
									tempMessages[i].Index = im.MemIndex;
									tempMessages[i].TimeStamp = im.Date;
									// Every returned message is marked Read, whatever status was
									// asked for.
									tempMessages[i].SetMessageStatus(MessageStatus.Read);
									j++;
								}
							}
							
							
						}
					}
				} else {
					string eMsg = "Cannot invoke the GetMessages method on the GsmDevice instance because ";
					if (!isConnected) {
						eMsg += "the GSM device is not connected";
					}
					if (isConnected && !supportsPduMode) {
						eMsg += "the GSM device does not support PDU mode.";
					}
					throw new ApplicationException(eMsg);
				}
			}

			// Slots left null on the device path are dropped here; j holds the number of filled
			// ones.
			messages = new SmsMessage[j];
			for (int i = 0, j2 = 0; i < tempMessages.Length; i++) {
				if (tempMessages[i] != null) {
					messages[j2] = tempMessages[i];
					j2++;
				}
			}
			return messages;
		}

		/// <summary>
		/// Gets the SMS message stored at the specified index.
		/// </summary>
		/// <param name="index">The index of a SMS message stored on the device.</param>
		/// <returns>A SmsMessage instance.</returns>
		/// <remarks>
		/// The SMS messages returned by the GetMessage method are not removed from the SMS storage in the GSM device.
		/// You can delete the SMS messages through the
		/// <see cref="GsmLink.GsmDevice.DeleteMessage">DeleteMessage</see> method.
		/// </remarks>

		public SmsMessage GetMessage(int index) {
			SmsMessage message = null;
			if (isConnected && supportsPduMode) {
				string result = commDriver.Transact(ATCommands.CMGR(index), ATCommands.END_TOKENS, TimeSpan.FromSeconds(30));
				if (result != "") {
					string headerPattern = @"\d+,.*,\d+";	// status,address,tp_length
					string pduOkPattern = ATCommands.CRLF + @"[\d|A-F|a-f]+" + ATCommands.CRLF;
					string pattern = headerPattern + pduOkPattern;
					Match match = Regex.Match(result, pattern);
					// A reply that is empty or does not fit the pattern returns null, which
					// DeleteMessage takes to mean there is no message at this index.
					if (match.Success) {
						Match header = Regex.Match(match.Value, headerPattern);
						Match pduOK = Regex.Match(match.Value, pduOkPattern);
						string strHeader = header.Value;
						string pduOk = pduOK.Value.Replace(ATCommands.CRLF, "");
						int status = Convert.ToInt32(Regex.Match(strHeader, @"^\d+").Value);

						message = new SmsMessage(pduOk);
						message.Index = index;
						// The first header number, the status, is cast directly to MessageStatus.
						message.SetMessageStatus((MessageStatus)status);
					}
				}
			} else {
				string eMsg = "Cannot invoke the GetMessage method on the GsmDevice instance because ";
				if (!isConnected) {
					eMsg += "the GSM device is not connected";
				}
				if (isConnected && !supportsPduMode) {
					eMsg += "the GSM device does not support PDU mode.";
				}
				throw new ApplicationException(eMsg);
			}
			return message;
		}

		/// <summary>
		/// Deletes all SMS messages from the SMS storage in the device
		/// </summary>
		/// <returns>
		///     <b>true</b> if all the SMS messages have succesfully been deleted.
		///     <b>false</b> If the delete operation failed, or the device is not connected or does not support PDU mode.
		/// </returns>
		public bool DeleteAllMessages()
		{
			if (isConnected && supportsPduMode)
			{
				// Unlike DeleteMessage, this returns false instead of throwing when the device is
				// not connected or lacks PDU mode.
				string result = CommDriver.Transact(ATCommands.CMGD("1,4"), ATCommands.END_TOKENS, TimeSpan.FromSeconds(15));
				return Regex.IsMatch(result, Comm.CommDriver.MODEM_OK);

			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Deletes the SMS message stored at the specified index.
		/// </summary>
		/// <param name="index">The index of a SMS message stored on the device.</param>
		/// <param name="verify">Indicate whether SMS message exsitence needs to be verified.</param>
		/// <returns>
		///		<b>true</b> if the SMS message has succesfully been deleted.
		///		<b>false</b> the SMS message stored at the specified index was not deleted, 
		///					 verify parameter was set to <b>false</b>, but the delete operation failed.
		///		<b>false</b> the SMS message stored at the specified index was not deleted, 
		///					 because it doesn't exist, verify parameter was set to <b>true</b>.								
		/// </returns>

		public bool DeleteMessage(int index, bool verify) {
			bool message_exist = false;
			if (isConnected && supportsPduMode) {
				// Read message before deletion to get phone memory index
				// since sim memory index might be different.
				if (verify) {
					// With verify, the message is read first, and CMGD is not sent when nothing is
					// found.
					SmsMessage message = GetMessage(index);
					if (message != null) {
						message_exist = true;
					} else {
						message_exist = false;
					}
				}
				// Delete the messsage if
				// user wants to delete without verifying
				// or message exists
				if (verify==false || (verify == true && message_exist != false)) {
					string result = CommDriver.Transact(ATCommands.CMGD(index), ATCommands.END_TOKENS, TimeSpan.FromSeconds(5));
					message_exist = Regex.IsMatch(result, Comm.CommDriver.MODEM_OK);
				}
			} else {
				string eMsg = "Cannot invoke the DeleteMessage method on the GsmDevice instance because ";
				if (!isConnected) {
					eMsg += "the GSM device is not connected";
				}
				if (isConnected && !supportsPduMode) {
					eMsg += "the GSM device does not support PDU mode.";
				}
				throw new ApplicationException(eMsg);
			}
			return message_exist;
		}

		private void SendReceive() {
			int maxSendCount = 1, getNewCount = 0;
			// The loop runs while this thread is still the device's send/receive thread;
			// StopAsyncTasks clears that field to end it.
			while (sendReceiveThread == Thread.CurrentThread) {
				try {
					CheckDeviceStatus();
					
					// The send budget for this pass equals the number of messages fetched on the
					// previous pass, with a minimum of 1. After 3 received messages, up to 3
					// outbox messages are sent.
					maxSendCount = getNewCount > 1 ? getNewCount : 1;
					SendUnsentMessages(maxSendCount);
					getNewCount = GetNewMessages();
					// The loop sleeps only when the outbox is empty or the device is unusable.
					// While messages are pending it loops straight away, pinging the device on
					// every pass.
					if (outbox.Count == 0 || !isConnected || !supportsPduMode) {
						// The signal is reset before waiting, so a Set from SendMessage or
						// setSendReceiveSleep during the wait wakes the loop early.
						sendReceiveSignal.Reset();
						if (sendReceiveSleep == -1) {
							sendReceiveSignal.WaitOne(-1, true);
						} else {
							sendReceiveSignal.WaitOne(TimeSpan.FromSeconds(sendReceiveSleep), true);
						}
					}
				} catch (ThreadAbortException) {
					throw;
				} catch (Exception e) {
				   e.Message.ToString();
					sendReceiveSignal.Reset();
					if (sendReceiveSleep == -1) {
						sendReceiveSignal.WaitOne(-1, true);
					} else {
						sendReceiveSignal.WaitOne(TimeSpan.FromSeconds(sendReceiveSleep), true);
					}
				}
			}
		}

		private void SendUnsentMessages(int messageCount) {
			int j = 0;
			while (outbox.Count > 0 && j < messageCount && isConnected && supportsPduMode) {
				// Each message is sent at once through SendMessage(message, false), which puts it
				// back in the outbox if it fails before its retries run out.
				SmsMessage message = outbox.GetMessage(0);
				if (message != null) {
					SendMessage(message, false);
					j++;
				}
			}
		}

		private int GetNewMessages() {
			int j = 0;
			SmsMessage[] messages = null;

			if (isConnected && supportsPduMode) {
				// This method will behave as a shortcut to GetMessages.
				messages = GetMessages(MessageStatus.Unread, false);
				// The count returned here sets how many outbox messages the next pass may send.
				j = messages.GetLength(0);
			}
			if (j > 0) {				
				for (int i = 0; i < j; i++) {
					SmsMessage message = messages[i];
					if (message != null) {
						// Each message is inserted at the front, so the inbox is newest first and
						// a fetched batch ends up reversed. A listing of A, B leaves B before A.
						inbox.Insert(0, message);
					}
				}
				if ((syncOptions & SyncOptions.AutoNotify) == SyncOptions.AutoNotify) {
					OnMessageReceived(new MessageReceivedEventArgs(messages));
				}
                // see bug https://sourceforge.net/p/smslib/bugs/171/ - 
                // We should delete any messages as soon as they are read.
                //  
                if ((syncOptions & SyncOptions.AutoDelete) == SyncOptions.AutoDelete)
                {
                    // The MessageReceived event above is only queued. Handlers on the notify
                    // thread may run after these messages are already gone from device storage.
                    for (int i = 0; i < j; i++)
                    {
                        SmsMessage message = messages[i];
                        if (message != null && isConnected && supportsPduMode)
                        {
                            bool deleted = DeleteMessage(message.Index, false);
                            if (!deleted)
                            {
                                // After a failed delete the connection is checked again, and
                                // deleting stops if the device is gone or has lost PDU mode.
                                CheckDeviceStatus();
                                if (!isConnected || !supportsPduMode)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                
            }
			return j;
		}

		private void EnqueueEvent(Delegate d, EventArgs e) {
			lock (notifyQueue.SyncRoot) {
				notifyQueue.Enqueue(new object[] { d, e });
				// Set happens inside the lock on purpose. Notify only resets the signal while it
				// holds the same lock and sees an empty queue, so a Reset can never come after an
				// enqueue and hide that item.
				if (notifySignal != null) {
					notifySignal.Set();
				}
			}
		}

		private void Notify() {
			while (notifyThread == Thread.CurrentThread) {
				try {
					object[] item = null;
					lock (notifyQueue.SyncRoot) {
						if (notifyQueue.Count > 0) {
							item = (object[])notifyQueue.Dequeue();
						} else {
							// The signal is reset only under the lock and only when the queue is
							// empty. If an item is enqueued after this point, its Set makes the
							// wait below return at once.
							notifySignal.Reset();
						}
					}
					if (item != null) {
						RaiseEvent((Delegate)item[0], (EventArgs)item[1]);
					} else {
						notifySignal.WaitOne();
					}
				} catch {
					// do not raise exceptions
				}
			}
		}

		private void RaiseEvent(Delegate d, EventArgs e) {
			if (d != null) {
				// Each handler is invoked on its own, so one that throws does not stop the rest.
				Delegate[] delegates = d.GetInvocationList();
				foreach (Delegate de in delegates) {
					try {
						Control obj = de.Target as Control;
						// Handlers on a Control are run through Invoke, which blocks this thread
						// until the UI thread has run them.
						if (obj != null && obj.InvokeRequired) {
							obj.Invoke(de, new object[] { this, e });
						} else {
							de.DynamicInvoke(new object[] { this, e });
						}
					} catch {
						// do not raise exceptions
					}
				}
			}
		}


		/// <summary>
		/// Occurs when the GsmDevice instance gets connected to a GSM device.
		/// </summary>

		public event EventHandler Connected {
			add { connectedEventHandler += value; }
			remove { connectedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when the GsmDevice instance gets disconnected from a GSM device.
		/// </summary>

		public event EventHandler Disconnected {
			add { disconnectedEventHandler += value; }
			remove { disconnectedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when the GsmDevice instance detects that  the GSM device has been managed by a driver of
		/// and the GSM device has been physically swapped with a different one or the driver has
		/// changed its behavior in some way (for example, the USB driver of a GSM device will no longer
		/// accept incoming connections).
		/// </summary>

		public event SwappedEventHandler Swapped {
			add { swappedEventHandler += value; }
			remove { swappedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when the battery level of a GSM device changes.
		/// </summary>

		public event BatteryLevelChangedEventHandler BatteryLevelChanged {
			add { batteryLevelChangedEventHandler += value; }
			remove { batteryLevelChangedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when the signal quality of a GSM device changes.
		/// </summary>

		public event SignalQualityChangedEventHandler SignalQualityChanged {
			add { signalQualityChangedEventHandler += value; }
			remove { signalQualityChangedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when an SMS message is received by the SMS storage in a GSM device.
		/// </summary>

		public event MessageReceivedEventHandler MessageReceived {
			add { messageReceivedEventHandler += value; }
			remove { messageReceivedEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when an SMS message has successfully been sent through a GSM device.
		/// </summary>

		public event SendMessageResultEventHandler SendMessageSucceeded {
			add { sendMessageSucceededEventHandler += value; }
			remove { sendMessageSucceededEventHandler -= value; }
		}

		/// <summary>
		/// Occurs when an SMS message could not be sent through a GSM device.
		/// </summary>

		public event SendMessageResultEventHandler SendMessageFailed {
			add { sendMessageFailedEventHandler += value; }
			remove { sendMessageFailedEventHandler -= value; }
		}

		/// <summary>
		/// Raises the Connected event.
		/// </summary>
		/// <param name="e">An EventArgs instance.</param>

		protected virtual void OnConnected(EventArgs e) {
			// The handler list is captured when the event is queued, so handlers added later are
			// not called for it.
			if (connectedEventHandler != null) {
				EnqueueEvent(connectedEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the Disconnected event.
		/// </summary>
		/// <param name="e">An EventArgs instance.</param>

		protected virtual void OnDisconnected(EventArgs e) {
			if (disconnectedEventHandler != null) {
				EnqueueEvent(disconnectedEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the Swapped event.
		/// </summary>
		/// <param name="e">A SwappedEventArgs instance containing the event data.</param>

		protected virtual void OnSwapped(SwappedEventArgs e) {
			if (swappedEventHandler != null) {
				EnqueueEvent(swappedEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the BatteryLevelChanged event.
		/// </summary>
		/// <param name="e">A BatteryLevelChangedEventArgs instance containing the event data.</param>

		protected virtual void OnBatteryLevelChanged(BatteryLevelChangedEventArgs e) {
			if (batteryLevelChangedEventHandler != null) {
				EnqueueEvent(batteryLevelChangedEventHandler, e);
			}
		}
		
		/// <summary>
		/// Raises the SignalQualityChanged event.
		/// </summary>
		/// <param name="e">A SignalQualiuChangedEventArgs instance containing the event data.</param>

		protected virtual void OnSignalQualityChanged(SignalQualityChangedEventArgs e) {
			if (signalQualityChangedEventHandler != null) {
				EnqueueEvent(signalQualityChangedEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the MessageReceived event.
		/// </summary>
		/// <param name="e">A MessageReceivedEventArgs instance containing the event data.</param>

		protected virtual void OnMessageReceived(MessageReceivedEventArgs e) {
			if (messageReceivedEventHandler != null) {
				EnqueueEvent(messageReceivedEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the SendMessageSucceeded event.
		/// </summary>
		/// <param name="e">A SendMessageResultEventArgs instance containing the event data.</param>

		protected virtual void OnSendMessageSucceeded(SendMessageResultEventArgs e) {
			if (sendMessageSucceededEventHandler != null) {
				EnqueueEvent(sendMessageSucceededEventHandler, e);
			}
		}

		/// <summary>
		/// Raises the SendMessageFailed event.
		/// </summary>
		/// <param name="e">A SendMessageResultEventArgs instance containing the event data.</param>

		protected virtual void OnSendMessageFailed(SendMessageResultEventArgs e) {
			if (sendMessageFailedEventHandler != null) {
				EnqueueEvent(sendMessageFailedEventHandler, e);
			}
		}


		public byte[] StringToByte(string Data)
		{
			string s = Data;
			byte[] arr = new byte[s.Length];
			int i = 0;

			for (i = 0; i < s.Length; i++)
			{
				// Each character keeps only its low eight bits: 'é' (0xE9) stays 0xE9, while '€'
				// (0x20AC) becomes 0xAC.
				arr[i] = (byte)s[i];
			}
			return arr;
		}
    public void setSendReceiveSleep(int aSendReceiveSleep)
    {
      // The value is in seconds, and -1 waits until signalled. 0 makes the loop poll without
      // pausing. The Set below applies the new value at once.
      sendReceiveSleep = aSendReceiveSleep;
      if (sendReceiveSignal != null) {
        sendReceiveSignal.Set();
      }
    }

		/// <summary>
		/// This is attached only by the parameterless constructor and is empty here, so subclasses
		/// override it to act on Mr's notifications.
		/// </summary>
		protected virtual void Mr_NotifyEventOnMessageReceiver(object sender, packetInfo e)
		{

		}
	}





}
