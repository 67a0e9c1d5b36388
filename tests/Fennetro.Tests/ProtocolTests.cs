using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fennetro.Tests
{
    /// <summary>
    /// The rules the device exchange rests on: checksum, byte stuffing, decoding, permissions and
    /// giving up after the retries.
    /// </summary>
    public class ProtocolTests
    {
        /// <summary>
        /// The two checksum bytes come back through the by-ref slots 2 and 3 of the argument array
        /// after the reflective call.
        /// </summary>
        static byte[] Checksum(Form1 form1, byte[] content)
        {
            object[] args = { content, content.Length, (byte)0, (byte)0 };
            Priv.Call(form1, "ChecksummeBerechnen", args);
            return new[] { (byte)args[2], (byte)args[3] };
        }

        /// <summary>A device frame between its flags: content and checksum, stuffed.</summary>
        static byte[] Frame(Form1 form1, byte[] content)
        {
            // The checksum is taken over the unstuffed content and appended, then A8 and A9 are
            // stuffed as A9 followed by the byte minus 0x20, so A8 becomes A9 88 and A9 becomes A9
            // 89.
            return content.Concat(Checksum(form1, content))
                .SelectMany(b => b == 0xA8 || b == 0xA9 ? new byte[] { 0xA9, (byte)(b - 0x20) } : new[] { b }).ToArray();
        }

        /// <summary>
        /// DatenFormat is a non-public nested enum, so the format is parsed from its name; the
        /// decoded data and the permission come back through slots 4 and 5.
        /// </summary>
        static int Decode(Form1 form1, byte[] frame, byte id, string format, out object data, out byte perm)
        {
            object[] args = { frame, frame.Length, id, Enum.Parse(typeof(Form1).GetNestedType("DatenFormat", System.Reflection.BindingFlags.NonPublic), format), null, (byte)0 };
            int result = (int)Priv.Call(form1, "DecodeMessage", args);
            data = args[4];
            perm = (byte)args[5];
            return result;
        }

        static byte[] Hex(string hex)
        {
            return hex.Split(' ').Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        /// <summary>
        /// Opens the port directly, with no connect exchange and no header read.
        /// </summary>
        static Form1 OnPort()
        {
            Form1 form1 = new Form1(false, "");
            form1.serialPortAlco.PortName = "COM" + Device.Port;
            form1.serialPortAlco.Open();
            return form1;
        }

        [Fact]
        public void SendTo_ChecksumsAndStuffsTheFrame()
        {
            using (Device device = new Device())
            using (Form1 form1 = OnPort())
            {
                // the protocol's examples: connect with code 4, ping, measuring mode
                Assert.Equal(Hex("02 06"), Checksum(form1, Hex("02 04")));
                Assert.Equal(Hex("00 01"), Checksum(form1, Hex("01")));
                Assert.Equal(Hex("03 03"), Checksum(form1, Hex("03 00")));

                // flag and escape bytes inside the frame reach the device whole and are acknowledged
                Assert.True(form1._SendTo(0x2A, Hex("2A A8 A9"), 3));
                Assert.Contains("received 2A A8 A9 " + BitConverter.ToString(Checksum(form1, Hex("2A A8 A9"))).Replace("-", " "), device.Log);
            }
        }

        /// <summary>
        /// Numbers are little-endian, so 34 12 is 0x1234 = 4660 and 56 34 12 is 0x123456 = 1193046.
        /// Dates are day, month and year after 2000, so 0F 03 0E is 15 March 2014.
        /// </summary>
        [Theory]
        [InlineData("_WideString", "41 00 4C 00", "AL")]
        [InlineData("_String", "41 31", "A1")]
        [InlineData("_Zahl1Byte", "07", "7")]
        [InlineData("_Zahl2Byte", "34 12", "4660")]
        [InlineData("_Zahl3Byte", "56 34 12", "1193046")]
        [InlineData("_Date", "0F 03 0E", "2014-03-15 00:00:00")]
        [InlineData("_DateTime", "0F 03 0E 0A 14 1E", "2014-03-15 10:20:30")]
        [InlineData("_ByteArray", "A8 A9 01", "A8-A9-01")]
        public void DecodeMessage_ReadsEachFormat(string format, string payload, string expected)
        {
            using (Form1 form1 = new Form1(false, ""))
            {
                object data;
                byte perm;
                byte[] content = Hex("00 21 11 " + payload);

                // The result is the payload length: the content minus its three leading bytes 00,
                // id and permission.
                Assert.Equal(content.Length - 3, Decode(form1, Frame(form1, content), 0x21, format, out data, out perm));
                // The permission byte is the third content byte, 0x11.
                Assert.Equal(0x11, perm);
                Assert.Equal(expected, data is byte[] ? BitConverter.ToString((byte[])data)
                    : data is DateTime ? ((DateTime)data).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(data, CultureInfo.InvariantCulture));
            }
        }

        [Fact]
        public void DecodeMessage_RejectsAnotherIdAndAWrongChecksumAndTakesABareAcknowledgement()
        {
            using (Form1 form1 = new Form1(false, ""))
            {
                object data;
                byte perm;
                byte[] frame = Frame(form1, Hex("00 04 01 41 00"));

                // A frame for id 04 decoded as id 05 gives -1.
                Assert.Equal(-1, Decode(form1, frame, 0x05, "_WideString", out data, out perm));
                // Flipping the lowest bit of the last checksum byte makes the checksum fail.
                frame[frame.Length - 1] ^= 1;
                Assert.Equal(-1, Decode(form1, frame, 0x04, "_WideString", out data, out perm));
                // A bare acknowledgement with no permission or payload decodes to length 0.
                Assert.Equal(0, Decode(form1, Frame(form1, Hex("00 04")), 0x04, "_ByteArray", out data, out perm));
            }
        }

        /// <summary>
        /// Permission 0 hides the key-tone button and field, 1 shows them with the button disabled,
        /// and 17 also enables it.
        /// </summary>
        [Theory]
        [InlineData(0, false, false)]
        [InlineData(1, true, false)]
        [InlineData(17, true, true)]
        public void Permission_HidesShowsOrEnablesTheField(int permission, bool visible, bool enabled)
        {
            using (Device device = new Device("11 1 " + permission + " 1"))
            using (Form1 form1 = device.Connect())
            {
                Button pbTastenton = Priv.Get<Button>(form1, "pbTastenton");
                // Visible reads false while a parent is not shown, so the tab must be selected for
                // the check to reflect the permission.
                Priv.Get<TabControl>(form1, "tabControl1").SelectedTab = Priv.Get<TabPage>(form1, "tabGeraetedaten");

                Assert.Equal(visible, pbTastenton.Visible);
                Assert.Equal(visible, Priv.Get<TextBox>(form1, "dfTastenTon").Visible);
                if (visible) Assert.Equal(enabled, pbTastenton.Enabled);
            }
        }

        /// <summary>
        /// Reading value 0x36, that is 54, gets no data back, so the request goes out 5 times and
        /// then communication is marked failed. After that, a further request sends no frame at
        /// all.
        /// </summary>
        [Fact]
        public void SendTo_GivesUpAfterFiveRoundsAndThenSendsNothing()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = OnPort())
            {
                // the stand-in holds no value 54 and acknowledges without data
                form1.alcoSetGetKontrast(false, 0);
                Assert.False(form1.bKommunikationOK);
                Assert.Equal(5, device.Log.Split('\n').Count(l => l.StartsWith("received 36 ")));

                Assert.False(form1.alcoGetGeraetetyp());
                Assert.DoesNotContain("received 04 ", device.Log);
            }
        }
    }
}
