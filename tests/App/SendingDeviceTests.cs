using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DeviceManager.Tests.Gsm;
using DeviceManager.UI;
using GsmLink;
using Xunit;

namespace DeviceManager.Tests.App
{
	/// <summary>
	/// The dialogs that talk to the modem on the GSM modem stand-in: a call is
	/// dialled (ATD) and hung up (ATH), and a USSD code (AT+CUSD) gets the network's answer.
	/// </summary>
	[Collection("App")]
	public class SendingDeviceTests
	{
		static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(name);
		}

		/// <summary>
		/// Clicks the button through its OnClick: PerformClick does nothing while Mono keeps the
		/// form disabled for a modal dialog another test class has open at the same time.
		/// </summary>
		static void Click(object form, string button)
		{
			typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Button>(form, button), new object[] { EventArgs.Empty });
		}

		[Fact]
		public void CallIsDialledAndHungUpAndUssdIsAnswered()
		{
			using (ModemStandIn modem = new ModemStandIn())
			{
				File.WriteAllText(modem.Link + ".d/ussd.txt", "*123#=Balance 42.50\n");
				DmMainFrame frame = (DmMainFrame)FormatterServices.GetUninitializedObject(typeof(DmMainFrame));
				GC.SuppressFinalize(frame);
				frame.device = modem.Connect(SyncOptions.None);
				try
				{
					using (DmFrmPlaceCallToMobile call = new DmFrmPlaceCallToMobile(frame))
					{
						call.Show();
						Get<TextBox>(call, "txtNumber").Text = "+919845000601";
						Click(call, "btnDial");
						Assert.True(Get<Button>(call, "btnHangUp").Enabled);
						Click(call, "btnHangUp");
					}
					// HangUp sends ATH without waiting for the modem's answer.
					ModemStandIn.WaitFor(() => File.ReadAllLines(modem.Link + ".d/calls.log").Length > 1, 5);
					Assert.Equal(new[] { "dial +919845000601", "hangup +919845000601" }, File.ReadAllLines(modem.Link + ".d/calls.log"));

					using (SimServices sim = new SimServices(frame))
					{
						sim.Show();
						Get<TextBox>(sim, "txtCode").Text = "*123#";
						Click(sim, "btnSend");
						Assert.Equal("Balance 42.50", Get<TextBox>(sim, "txtAnswer").Text);
					}
				}
				finally
				{
					frame.device.Stop();
				}
			}
		}
	}
}
