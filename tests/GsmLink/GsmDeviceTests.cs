using System;
using System.Collections.Generic;
using System.Linq;
using GsmLink;
using GsmLink.Comm;
using Xunit;

namespace DeviceManager.Tests.Gsm
{
    /// <summary>
    /// GsmDevice with the serial driver on the GSM modem stand-in (stubs/GsmModem).
    /// </summary>
    public class GsmDeviceTests
    {
        const string Number = "+4915112345678";

        static string Joined(string[][] parts)
        {
            return string.Concat(parts.Select(p => p[3]));
        }

        [Fact]
        public void StartConnectsAndReadsSignalQuality()
        {
            using (ModemStandIn modem = new ModemStandIn("--csq 20 --operator TestNet"))
            {
                List<int> changes = new List<int>();
                GsmDevice device = new GsmDevice("Device", CommDriverFactory.GetCommDriver(modem.Link), modem.Link);
                device.SignalQualityChanged += (s, e) => changes.Add(e.SignalQuality);
                device.Start();
                try
                {
                    Assert.True(device.IsConnected);
                    Assert.True(device.SupportsPduMode);
                    Assert.Equal(65, device.SignalQuality);		// rssi 20 of 31
                    Assert.Contains("TestNet", device.NetworkProvider);
                    Assert.Equal(new[] { 65 }, changes);
                }
                finally
                {
                    device.Stop();
                }
                Assert.False(device.IsConnected);
            }
        }

        [Fact]
        public void StartWithoutModemLeavesDeviceUnconnected()
        {
            string port = "/tmp/no-gsmmodem-" + Guid.NewGuid().ToString("N");
            GsmDevice device = new GsmDevice("Device", CommDriverFactory.GetCommDriver(port), port);
            device.Start();
            Assert.False(device.IsConnected);
            Assert.Throws<ApplicationException>(() => device.SendMessage(new SmsMessage(Number, "x"), false));
        }

        [Fact]
        public void SendTextAndFlashMessage()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                GsmDevice device = modem.Connect(SyncOptions.AutoNotify);
                Assert.True(device.SendMessage(new SmsMessage(Number, "Hello [GSM] {world} 5€ @home"), false));
                Assert.True(device.SendFlashMessage("0123456789", "Flash!"));
                device.Stop();

                string[][] sent = modem.Sent();
                Assert.Equal(new[] { Number, "7bit", "1/1", "Hello [GSM] {world} 5€ @home" }, sent[0]);
                Assert.Equal(new[] { "0123456789", "7bit-flash", "1/1", "Flash!" }, sent[1]);
                Assert.Single(device.Sent.Cast<SmsMessage>());
            }
        }

        [Fact]
        public void SendLongMessageInParts()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                GsmDevice device = modem.Connect(SyncOptions.AutoNotify);
                string text = string.Concat(Enumerable.Range(0, 40).Select(i => "Part " + i % 10 + " €")).Substring(0, 300);	// 330 septets
                int length;
                Assert.Equal(3, device.NumberOfParts(text, out length));
                Assert.True(device.SendLongMessage(Number, text));
                device.Stop();

                string[][] sent = modem.Sent();
                Assert.Equal(new[] { "1/3", "2/3", "3/3" }, sent.Select(p => p[2]));
                Assert.All(sent, p => Assert.Equal("7bit", p[1]));
                Assert.Equal(text, Joined(sent));
            }
        }

        [Fact]
        public void SendUcs2Messages()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                GsmDevice device = modem.Connect(SyncOptions.AutoNotify);
                string longText = string.Concat(Enumerable.Repeat("Привет, мир! ", 12));	// 156 characters
                byte total, sentParts, failed;
                Assert.True(device.SendUCS2Message(Number, "Привет, мир"));
                Assert.True(device.SendUCS2LongMessage(Number, longText, out total, out sentParts, out failed, false));
                device.Stop();

                string[][] sent = modem.Sent();
                Assert.Equal(new[] { Number, "ucs2", "1/1", "Привет, мир" }, sent[0]);
                Assert.Equal(3, total);
                Assert.Equal(new[] { "1/3", "2/3", "3/3" }, sent.Skip(1).Select(p => p[2]));
                Assert.Equal(longText, Joined(sent.Skip(1).ToArray()));
            }
        }

        [Fact]
        public void SendPictureMessage()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                string path = System.IO.Path.GetTempFileName();
                GsmDevice device = modem.Connect(SyncOptions.AutoNotify);
                try
                {
                    Picture.Save(path);
                    byte[] ota = new OTAViewer.OTAFile().FromBitmap(System.Drawing.Image.FromFile(path));
                    byte total, sentParts, failed;
                    Assert.True(device.IsValidBitmap(path));
                    Assert.True(device.SendPictureMessage(Number, path, out total, out sentParts, out failed, false, null, "Hi"));
                    Assert.Equal(3, total);

                    // Smart messaging picture: version, text item "Hi", then the 72x28 OTA bitmap.
                    string[][] sent = modem.Sent();
                    Assert.All(sent, p => Assert.Equal("8bit-port5514", p[1]));
                    Assert.Equal("3000" + "0002" + "4869" + "02010000481C01" + SmsMessage.ConvertToHexString(ota), Joined(sent));
                }
                finally
                {
                    device.Stop();
                    System.IO.File.Delete(path);
                }
            }
        }

        [Fact]
        public void ReceivedMessagesAreRaisedAndDeleted()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                List<SmsMessage> received = new List<SmsMessage>();
                GsmDevice device = new GsmDevice("Device", CommDriverFactory.GetCommDriver(modem.Link), modem.Link);
                device.MessageReceived += (s, e) => { lock (received) received.AddRange(e.Messages); };
                device.Start();
                modem.Deliver(Number, "Hello from the SIM");
                modem.Deliver("0301234567", "Grüße, Ελλάδα");
                try
                {
                    Assert.True(ModemStandIn.WaitFor(() => { lock (received) return received.Count == 2; }, 30));
                    Assert.True(ModemStandIn.WaitFor(() => modem.Sim().Length == 0, 10));
                }
                finally
                {
                    device.Stop();
                }
                SmsMessage first = received.Single(m => m.Destination == Number);
                Assert.Equal("Hello from the SIM", first.Body);
                Assert.Equal(EncodingScheme.Text, first.EncodingScheme);
                Assert.Equal("Grüße, Ελλάδα", received.Single(m => m.Destination == "0301234567").Body);
            }
        }

        [Fact]
        public void SilentPartsAreJoinedIntoOneMessage()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                List<SmsMessage> received = new List<SmsMessage>();
                GsmDevice device = new GsmDevice("Device", CommDriverFactory.GetCommDriver(modem.Link), modem.Link);
                device.MessageReceived += (s, e) => { lock (received) received.AddRange(e.Messages); };
                device.Start();
                // SMSLib's MessageReceiver joins "SIL,subscriber,request,total,part,text" parts; a
                // message of one part, from a sender not seen before, comes through as it is.
                modem.Deliver(Number, "SIL,gateway,r7,3,3,world, again");
                modem.Deliver(Number, "SIL,gateway,r7,3,1,Hello ");
                modem.Deliver(Number, "SIL,gateway,r7,3,2,wide ");
                modem.Deliver(Number, "SIL,alerts,r1,1,1,One part only");
                try
                {
                    Assert.True(ModemStandIn.WaitFor(() => { lock (received) return received.Count > 1; }, 30));
                    Assert.True(ModemStandIn.WaitFor(() => modem.Sim().Length == 0, 10));
                }
                finally
                {
                    device.Stop();
                }
                Assert.Equal(new[] { "Hello wide world, again", "One part only" }, received.Select(m => m.Body).OrderBy(b => b));
            }
        }

        [Fact]
        public void DeleteAllMessagesEmptiesTheSim()
        {
            using (ModemStandIn modem = new ModemStandIn())
            {
                GsmDevice device = modem.Connect(SyncOptions.AutoNotify);
                modem.Deliver(Number, "one");
                modem.Deliver(Number, "two");
                Assert.True(ModemStandIn.WaitFor(() => modem.Sim().Length == 2, 10));
                Assert.Equal(new[] { "one", "two" }, device.GetMessages(MessageStatus.All, false).Select(m => (string)m.Body));

                Assert.True(device.DeleteAllMessages());
                Assert.Empty(modem.Sim());
                Assert.Empty(device.GetMessages(MessageStatus.All, false));
                device.Stop();
            }
        }
    }
}
