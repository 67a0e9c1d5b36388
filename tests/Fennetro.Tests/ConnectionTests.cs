using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Fennetro.Tests
{
    /// <summary>
    /// Connect, ping, disconnect, switch off, exit and lost connection against the device stand-in.
    /// </summary>
    public class ConnectionTests
    {
        /// <summary>
        /// Reconnects through the menu after dropping the connection made by device.Connect, so the
        /// header is read a second time from scratch.
        /// </summary>
        [Fact]
        public void Connect_ReadsTheHeaderDataBuildsTheTableAndPings()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                // started by the Gerät > verbinden entry as well as at start
                Priv.Click(form1, "pbGeraetMessmodus_Click");
                Priv.Get<ToolStripMenuItem>(form1, "menitemGeraetVerbinden").PerformClick();
                Device.WaitConnected(form1);

                Assert.Equal("AL 6020", Priv.Get<TextBox>(form1, "dfGeraetetyp").Text);
                Assert.Equal("A123456", Priv.Get<TextBox>(form1, "dfGeraetenummer").Text);
                Assert.StartsWith("V 2.14 / ", Priv.Get<TextBox>(form1, "dfSoftwareVersion").Text);
                Assert.Equal("25", Priv.Get<TextBox>(form1, "dfAnzMesswerte").Text);
                // Trailing zeros are trimmed, so the check holds however many decimals the field
                // is formatted with.
                Assert.Equal("0.215", Priv.Get<TextBox>(form1, "dfGeraetKonzentration").Text.TrimEnd('0'));
                Assert.Equal("1200", Priv.Get<TextBox>(form1, "dfEinblasvolumen").Text);
                Assert.Equal("Standard", Priv.Get<TextBox>(form1, "dfName").Text);
                Assert.Equal(10, Priv.Get<ComboBox>(form1, "cbEditSprache").Items.Count);
                Assert.Equal("English", Priv.Get<TextBox>(form1, "dfSprache").Text);
                Assert.Equal("mg/L AAK", Priv.Get<TextBox>(form1, "dfEinheit").Text);
                Assert.Equal("Gute Fahrt", Priv.Get<TextBox>(form1, "dfGeraetStarttext4").Text);
                // The first five grid columns are fixed; the extra-field names from the header
                // follow them.
                Assert.Equal(new[] { "Name", "Kennzeichen" },
                    Priv.Get<DataGridView>(form1, "gridDaten").Columns.Cast<DataGridViewColumn>().Skip(5).Select(c => c.HeaderText));

                // Ping frames counted so far; after 2.5 s at least one more must have arrived,
                // which shows pinging runs on its own after the connect.
                int pings = device.Log.Split('\n').Count(l => l.StartsWith("received 01 00 01"));
                Thread.Sleep(2500);
                Priv.Until(() => device.Log.Split('\n').Count(l => l.StartsWith("received 01 00 01")) > pings);
                Assert.Empty(dialogs.Texts);
            }
        }

        /// <summary>
        /// With either count left unanswered, the grid ends up with only its five fixed columns and
        /// no extra-field columns.
        /// </summary>
        [Fact]
        public void Connect_ACountLeftUnansweredEndsTheHeaderReadAndTheTableIsStillBuilt()
        {
            // asked without a number, an "L" line gets the acknowledgement only
            foreach (string unanswered in new[] { "14 L 1 -", "80 L 1 -" })
                using (Device device = new Device(unanswered))
                using (Form1 form1 = device.Connect())
                    Assert.Equal(5, Priv.Get<DataGridView>(form1, "gridDaten").ColumnCount);
        }

        [Fact]
        public void LostConnection_AfterTwoMissedPingsDisconnectsAndSaysSo()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                device.Dispose();
                Priv.Until(() => dialogs.Texts.Count > 0);

                Assert.Equal(form1.getUebersetzung("msgboxVerbindungUnterbrochen", "Messagebox"), dialogs.Texts.Single());
                Assert.False(form1.serialPortAlco.IsOpen);
                // The connect button is enabled again, so the user can reconnect.
                Assert.True(Priv.Get<Button>(form1, "pbVerbind").Enabled);
            }
        }

        /// <summary>
        /// The measuring-mode frame is command 03 with content 00 and checksum 03 03.
        /// </summary>
        [Fact]
        public void Disconnect_SendsMeasuringModeAndClosesThePort()
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbGeraetMessmodus_Click");

                Assert.Contains("received 03 00 03 03", device.Log);
                AssertNotConnected(form1);
            }
        }

        /// <summary>
        /// 4B is command 75; the only dialog text is the confirmation question asked before it is
        /// sent.
        /// </summary>
        [Fact]
        public void SwitchOff_AsksThenSends75AndDisconnects()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbGeraetAus_Click");

                Assert.Equal(form1.getUebersetzung("msgboxAusschalten", "Messagebox"), dialogs.Texts.Single());
                Assert.Contains("received 4B 00 4B", device.Log);
                AssertNotConnected(form1);
            }
        }

        /// <summary>
        /// Closing the main window must also send the measuring-mode frame before the port is
        /// closed.
        /// </summary>
        [Fact]
        public void Exit_SetsTheDeviceBackToMeasuringModeAndClosesThePort()
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                form1.Close();

                Assert.Contains("received 03 00 03 03", device.Log);
                Assert.False(form1.serialPortAlco.IsOpen);
            }
        }

        [Fact]
        public void PortSearch_ASearchThreadFindsTheDevicesPortAndKillAllEndsTheThreads()
        {
            using (Device device = new Device())
            using (Form1 form1 = new Form1(false, ""))
            {
                DeviceChooser.threads pool = new DeviceChooser.threads();
                Priv.Set(form1, "bFound", false);
                Priv.Set(form1, "bBreakConn", false);
                foreach (int port in new[] { Device.Port, 6 })
                    pool.start_thread(pool.add_thread(o => Priv.Call(form1, "search_loop", o)), port);
                // The list is copied, so the threads can still be joined after kill_all has run.
                List<Thread> searching = Priv.Get<List<Thread>>(pool, "thread_list").ToList();

                Priv.Until(() => Priv.Get<bool>(form1, "bFound"));
                Assert.Equal(Device.Port, Priv.Get<int>(form1, "iPortFound"));
                // The connect frame the search sent to the found port.
                Assert.Contains("received 02 01 02 03", device.Log);

                pool.kill_all();
                // Every search thread must end within 2 s of kill_all.
                Assert.All(searching, t => Assert.True(t.Join(2000)));
            }
        }

        /// <summary>
        /// Shared check for the disconnected state: port closed, connect button enabled, tabs
        /// disabled.
        /// </summary>
        static void AssertNotConnected(Form1 form1)
        {
            Assert.False(form1.serialPortAlco.IsOpen);
            Assert.True(Priv.Get<Button>(form1, "pbVerbind").Enabled);
            Assert.False(Priv.Get<TabControl>(form1, "tabControl1").Enabled);
        }
    }
}
