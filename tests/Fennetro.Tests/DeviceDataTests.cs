using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using OfficeOpenXml;
using Xunit;

namespace Fennetro.Tests
{
    /// <summary>
    /// The jobs of the device-data, data and start-text tabs and of the settings menu, against the
    /// device stand-in.
    /// </summary>
    public class DeviceDataTests
    {
        static TextBox Field(Form1 form1, string name)
        {
            return Priv.Get<TextBox>(form1, name);
        }

        static DataGridView Grid(Form1 form1)
        {
            return Priv.Get<DataGridView>(form1, "gridDaten");
        }

        /// <summary>
        /// Cell values of one row in column order; the first cell holds the record number as an
        /// int, as in 25 for the newest row.
        /// </summary>
        static object[] Row(DataGridView grid, int row)
        {
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
        }

        /// <summary>
        /// Each click sends command 0B with the new state: first 00 and the text turns off, then 01
        /// and it turns on again.
        /// </summary>
        [Fact]
        public void KeyTone_TogglesOnTheDevice()
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                Assert.Equal(form1.getUebersetzung("TastentonEIN", "TextBox"), Field(form1, "dfTastenTon").Text);

                Priv.Click(form1, "pbTastenton_Click");
                Assert.Contains("received 0B 00 ", device.Log);
                Assert.Equal(form1.getUebersetzung("TastentonAUS", "TextBox"), Field(form1, "dfTastenTon").Text);

                Priv.Click(form1, "pbTastenton_Click");
                Assert.Contains("received 0B 01 ", device.Log);
                Assert.Equal(form1.getUebersetzung("TastentonEIN", "TextBox"), Field(form1, "dfTastenTon").Text);
            }
        }

        [Fact]
        public void Clock_AsksAndSetsTheDeviceToThePcTime()
        {
            using (Device device = new Device("10 T 17 01.01.2020 10:00:00"))
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Assert.Equal(new DateTime(2020, 1, 1).ToShortDateString(), Field(form1, "dfDatum").Text);

                Priv.Click(form1, "pbDateEinstellungen1_Click");

                Assert.Equal(form1.getUebersetzung("msgboxDATUMUHRZEIT", "Messagebox"), dialogs.Texts.Single());
                Assert.Equal(DateTime.Now.ToShortDateString(), Field(form1, "dfDatum").Text);
                // The time shown must lie within 5 s of the PC's clock.
                Assert.True(Math.Abs((DateTime.Parse(Field(form1, "dfUhrzeit").Text) - DateTime.Now).TotalSeconds) < 5);
            }
        }

        /// <summary>
        /// After deleting, both counts read 0, and reading all measurements yields an empty grid.
        /// </summary>
        [Fact]
        public void DeleteMeasurements_AsksSetsBothCountsToZeroAndNothingIsLeftToRead()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbMessungenLoeschen_Click");

                Assert.Equal(form1.getUebersetzung("msgboxMessdatenLoeschen", "Messagebox"), dialogs.Texts.Single());
                Assert.Equal("0", Field(form1, "dfAnzMesswerte").Text);
                Assert.Equal("0", Field(form1, "dfAnzNull").Text);
                Priv.Click(form1, "pbAlleDaten_Click");
                Assert.Equal(0, Grid(form1).RowCount);
            }
        }

        /// <summary>
        /// Newest first: row 0 is measurement 25 and row 24 is measurement 1, with values shown to
        /// two decimals.
        /// </summary>
        [Fact]
        public void ReadAll_ShowsEveryMeasurementNewestFirst()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbAlleDaten_Click");

                DataGridView grid = Grid(form1);
                Assert.Equal(25, grid.RowCount);
                Assert.Equal(new object[] { 25, "25.11.2026", "22:18:00", "0.34", "mg/L AAK", "Wolf", "HRO-124" }, Row(grid, 0));
                Assert.Equal(new object[] { 1, "01.11.2026", "07:30:00", "0.10", "mg/L AAK", "Meier", "HRO-100" }, Row(grid, 24));
                Assert.True(Priv.Get<Button>(form1, "pbDatenSpeichern").Enabled);
            }
        }

        /// <summary>
        /// Blocks of 20: the first click shows 25 down to 6, so row 19 is 6, and the button stays
        /// on with its second caption. The second click shows the remaining 25 - 20 = 5 rows and
        /// turns the button off.
        /// </summary>
        [Fact]
        public void ReadNext20_ShowsBlocksOf20UntilAllAreRead()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Button pbDatenspeicherLesen = Priv.Get<Button>(form1, "pbDatenspeicherLesen");
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                Assert.Equal(20, Grid(form1).RowCount);
                Assert.Equal(6, Grid(form1).Rows[19].Cells[0].Value);
                Assert.True(pbDatenspeicherLesen.Enabled);
                Assert.Equal(form1.getUebersetzung("pbDatenspeicherLesen2", "Button"), pbDatenspeicherLesen.Text);

                // the table is built anew: it shows the next block
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                Assert.Equal(5, Grid(form1).RowCount);
                Assert.Equal(new object[] { 5, "05.11.2026", "09:58:00", "0.14", "mg/L AAK", "Wolf", "HRO-104" }, Row(Grid(form1), 0));
                Assert.False(pbDatenspeicherLesen.Enabled);
            }
        }

        /// <summary>
        /// After clearing, both read buttons are back with their first caption, while saving and
        /// printing are off until something is read again.
        /// </summary>
        [Fact]
        public void ClearDisplay_EmptiesTheTableAndResetsTheButtons()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                Priv.Click(form1, "pbAnzeigeLoeschen_Click");

                Assert.Equal(0, Grid(form1).RowCount);
                Assert.True(Priv.Get<Button>(form1, "pbAlleDaten").Enabled);
                Assert.True(Priv.Get<Button>(form1, "pbDatenspeicherLesen").Enabled);
                Assert.Equal(form1.getUebersetzung("pbDatenspeicherLesen", "Button"), Priv.Get<Button>(form1, "pbDatenspeicherLesen").Text);
                Assert.False(Priv.Get<Button>(form1, "pbDatenSpeichern").Enabled);
                Assert.False(Priv.Get<Button>(form1, "pbDrucken").Enabled);
            }
        }

        /// <summary>
        /// The file is deleted first so that what is read back can only come from this export;
        /// File.Delete does not throw when the file is missing.
        /// </summary>
        [Fact]
        public void Save_WritesTheTableToAnXlsxFile()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                string file = Path.Combine(Path.GetTempPath(), "fennetro-test.xlsx");
                File.Delete(file);

                // the file name the save dialog is answered with
                Priv.Call(form1, "exportExcel", file);

                using (ExcelPackage excel = new ExcelPackage(new FileInfo(file)))
                {
                    ExcelWorksheet sheet = excel.Workbook.Worksheets[1];
                    // Row 1 holds the grid's seven column headers; data starts at row 2, so row 21
                    // is the 20th row read, measurement 6.
                    Assert.Equal(Grid(form1).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText),
                        Enumerable.Range(1, 7).Select(c => sheet.Cells[1, c].Text));
                    Assert.Equal("Kennzeichen", sheet.Cells[1, 7].Text);
                    Assert.Equal(new[] { "25", "25.11.2026", "22:18:00", "0.34", "mg/L AAK", "Wolf", "HRO-124" },
                        Enumerable.Range(1, 7).Select(c => sheet.Cells[2, c].Text));
                    Assert.Equal("6", sheet.Cells[21, 1].Text);
                    // The value column carries a two-decimal number format.
                    Assert.Equal("0.00", sheet.Cells[2, 4].Style.Numberformat.Format);
                }
            }
        }

        /// <summary>
        /// A 21-character line turns red and disables the switch, and a shorter line enables it
        /// again. The text is then written with the switch off, and the test disconnects and
        /// reconnects, so the values checked afterwards come back from the device.
        /// </summary>
        [Fact]
        public void StartText_LinesAndSwitchReachTheDeviceAndComeBack()
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                CheckBox cbGeraetStarttext = Priv.Get<CheckBox>(form1, "cbGeraetStarttext");
                TextBox line2 = Field(form1, "dfGeraetStarttext2");
                line2.Text = "123456789012345678901";
                Assert.Equal(System.Drawing.Color.Red, line2.BackColor);
                Assert.False(cbGeraetStarttext.Enabled);
                line2.Text = "Bitte pusten";
                Assert.True(cbGeraetStarttext.Enabled);
                cbGeraetStarttext.Checked = false;

                Priv.Click(form1, "pbGeraetStarttext_Click");
                Priv.Click(form1, "pbGeraetMessmodus_Click");
                Priv.Click(form1, "pbVerbind_Click");
                Device.WaitConnected(form1);

                // Command 4A is the start-text write.
                Assert.Contains("received 4A 00 ", device.Log);
                Assert.Equal("Bitte pusten", line2.Text);
                Assert.Equal("Willkommen", Field(form1, "dfGeraetStarttext1").Text);
                Assert.False(cbGeraetStarttext.Checked);
            }
        }

        [Fact]
        public void ServiceCode_ShownWhenGrantedSetsThePinToZero()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                ToolStripMenuItem menitemServiceCode = Priv.Get<ToolStripMenuItem>(form1, "menitemServiceCode");
                Assert.True(menitemServiceCode.Available && menitemServiceCode.Enabled);

                menitemServiceCode.PerformClick();

                Assert.Contains("received 4E 00 00 ", device.Log);
                Assert.Equal("SERVICE PIN = 0000", dialogs.Texts.Single());
            }
        }

        [Fact]
        public void Port_TheNumberChosenIsStoredAndUsedByTheNextConnect()
        {
            // The stored port is first set to 7, so the check after choosing shows the value
            // changed; CreateSubKey opens the key if it already exists.
            Registry.CurrentUser.CreateSubKey("Software\\FenneTroPlus").SetValue("CURRPORT", 7, RegistryValueKind.DWord);
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = new Form1(false, ""))
            {
                dialogs.OnForm = f =>
                {
                    dlgComPort dlg = (dlgComPort)f;
                    dlg.cbComPort.Text = Device.Port.ToString();
                    Priv.Click(dlg, "pbStatOk_Click");
                };
                Priv.Get<ToolStripMenuItem>(form1, "menitemCOMPort").PerformClick();

                Assert.Equal(form1.getUebersetzung("msgboxCOMPort", "Messagebox"), dialogs.Texts.Single());
                Assert.Equal(Device.Port, Registry.CurrentUser.OpenSubKey("Software\\FenneTroPlus").GetValue("CURRPORT"));
                Priv.Click(form1, "pbVerbind_Click");
                Device.WaitConnected(form1);
                Assert.Equal("A123456", Field(form1, "dfGeraetenummer").Text);
            }
        }

        [Fact]
        public void SerialTrace_WritesTheExchangeToTheLogFolder()
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                string folder = Path.Combine(form1.programdatapath, "log");
                // Files present before the click are set aside, so Except().Single() finds exactly
                // the trace this test wrote.
                string[] before = Directory.GetFiles(folder, "protokoll *.txt");

                Priv.Click(form1, "pbSerialPortProtokoll_Click");

                string trace = File.ReadAllText(Directory.GetFiles(folder, "protokoll *.txt").Except(before).Single());
                Assert.Contains("Kopfdaten lesen start", trace);
                Assert.Contains("PC->Gerät  02 04 02 06", trace);
                // Reply to request 04: a leading 00, the id 04, permission 01 and the type text
                // "AL" as wide characters.
                Assert.Contains("Gerät->PC  00 04 01 41 00 4C 00", trace);
            }
        }
    }
}
