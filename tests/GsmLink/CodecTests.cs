using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using GsmLink;
using OTAViewer;
using SMSLib;
using Xunit;

namespace DeviceManager.Tests.Gsm
{
    /// <summary>
    /// The PDU codec (SMSLib) and the picture conversion (OTAViewer) on their own.
    /// </summary>
    public class CodecTests
    {
        [Fact]
        public void CodecMatchesPublishedPdus()
        {
            // Examples of 3GPP TS 23.040 PDUs as commonly published.
            COutgoingMessage submit = new COutgoingMessage("+46708251358", "hellohello");
            submit.ValidityPeriod = 96;	// four days
            Assert.Equal("0011000B916407281553F80000AA0AE8329BFD4697D9EC37", submit.GetPDU("", 0, 1));

            CIncomingMessage deliver = new CIncomingMessage("07911326040000F0040B911346610089F60000208062917314080CC8F71D14969741F977FD07", 3, "SM");
            Assert.Equal("+31641600986", deliver.Originator);
            Assert.Equal("How are you?", deliver.Text);
            Assert.Equal(new DateTime(2002, 8, 26, 19, 37, 41), deliver.Date);
            Assert.Equal(3, deliver.MemIndex);
        }

        [Fact]
        public void CodecRejectsWhatItCannotEncodeOrDecode()
        {
            COutgoingMessage tooLong = new COutgoingMessage("123", new string('a', 161));
            Assert.Throws<ApplicationException>(() => tooLong.GetPDU("", 0, 1));
            tooLong.MessageEncoding = 4;	// the same text split in parts
            Assert.Equal(2, tooLong.GetNoOfParts());
            Assert.Throws<ArgumentOutOfRangeException>(() => tooLong.GetPDU("", 0, 3));

            COutgoingMessage ucs2 = new COutgoingMessage("123", new string('ж', 71));
            ucs2.MessageEncoding = 3;
            Assert.Throws<ApplicationException>(() => ucs2.GetPDU("", 0, 1));

            Assert.Throws<ApplicationException>(() => new COutgoingMessage("12-34", "x").GetPDU("", 0, 1));
            COutgoingMessage picture = new COutgoingMessage("123", "30XY");
            picture.MessageEncoding = 5;
            Assert.Throws<ApplicationException>(() => picture.GetPDU("", 0, 1));

            Assert.Throws<ApplicationException>(() => new CIncomingMessage("07911326040000F0040B9113466100", 1, "SM"));
            Assert.Throws<ApplicationException>(() => new CIncomingMessage("0011000B916407281553F80000AA0AE8329BFD4697D9EC37", 1, "SM"));
            Assert.Throws<ApplicationException>(() => new CIncomingMessage("07911326040000F0040B911346610089F6000020806291731408ZZ", 1, "SM"));
        }

        [Fact]
        public void OtaFileRoundTripsBitmap()
        {
            string path = Path.GetTempFileName();
            try
            {
                byte[] rows = Picture.Save(path);
                byte[] data = new OTAFile().FromBitmap(Image.FromFile(path));
                // A set bit is a black pixel in the OTA format, a clear bit in the bitmap's palette.
                Assert.Equal(rows.Select(b => (byte)~b), data);

                File.WriteAllBytes(path, data);
                Assert.Equal(data, new OTAFile().FromFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ClusterNotifiesWhenItsLastPartArrives()
        {
            MessageReceiver receiver = new MessageReceiver();
            Assert.Equal("", receiver.ReceivedMessage("gateway,r1,2,1,Hello "));
            int raised = 0;
            receiver.GetSubscriber("gateway").GetRC("r1").NotifiyEvent += (s, e) => raised++;
            Assert.Equal("Hello world", receiver.ReceivedMessage("gateway,r1,2,2,world"));
            Assert.Equal(1, raised);
        }
    }

    static class Picture
    {
        /// <summary>
        /// Saves a 72x28 black-and-white bitmap with a pattern at path and returns its rows,
        /// 9 bytes each, as the bitmap holds them.
        /// </summary>
        public static byte[] Save(string path)
        {
            byte[] rows = new byte[9 * 28];
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = (byte)(i * 37 + i / 9);
            }
            using (Bitmap bmp = new Bitmap(72, 28, PixelFormat.Format1bppIndexed))
            {
                BitmapData bits = bmp.LockBits(new Rectangle(0, 0, 72, 28), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
                for (int y = 0; y < 28; y++)
                {
                    Marshal.Copy(rows, y * 9, bits.Scan0 + y * bits.Stride, 9);
                }
                bmp.UnlockBits(bits);
                bmp.Save(path, ImageFormat.Bmp);
            }
            return rows;
        }
    }
}
