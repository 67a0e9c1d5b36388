/*
 * Exercises the form's initialisation, calibration, settings save, date dialog and configuration
 * upload, and the Ini settings file class. Each device test builds a Device, connects a Form1
 * through it and calls private members by name through Priv. Dialogs is opened before the form, so
 * the texts of messages raised during a call can be asserted afterwards. Every disposable sits in
 * a using scope, so each test starts with a fresh form. The initialisation tests share one backup
 * path in the temp folder and delete it first, so a file left by an earlier run cannot satisfy or
 * spoil an assertion.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Fennetro.Tests
{
    /// <summary>
    /// The code behind the tabs this build removes (initialisation, calibration, factory settings,
    /// configuration upload and its settings file), run through its own methods.
    /// </summary>
    public class RemovedTabsTests
    {
        /// <summary>
        /// Shared by both initialisation tests; xUnit runs the tests of one class one after
        /// another, so the two never write this file at the same time.
        /// </summary>
        static readonly string backup = Path.Combine(Path.GetTempPath(), "fennetro-init.txt");

        [Fact]
        public void Initialisation_SendsTheSelfTestFirstAndRefusesWhileTheSignalCounterStays()
        {
            // the signal counter reads 3 and takes no set
            using (Device device = new Device("24 1 1 3"))
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                // File.Delete does nothing when the file is absent, so this also works on a first
                // run, and it lets the File.Exists check below prove that the refused
                // initialisation wrote no backup.
                File.Delete(backup);

                Priv.Call(form1, "initialisierung", backup);

                // once for the backup, once after the counters are deleted
                Assert.Equal(2, device.Log.Split('\n').Count(l => l.StartsWith("received 4D 00 4D")));
                // Single also fails if any other message was shown, so the self-test error must be
                // the only dialog of the whole run.
                Assert.Equal("Fehler während Selbsttest, Initialisierung nicht möglich!", dialogs.Texts.Single());
                Assert.False(File.Exists(backup));
            }
        }

        [Fact]
        public void Initialisation_BacksUpEveryRowOfADeviceWithOldSoftware()
        {
            // software from before 2012-07-01: date and time come in one field, the time column stays empty
            using (Device device = new Device("19 D 1 15.03.2010"))
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                File.Delete(backup);

                Priv.Call(form1, "initialisierung", backup);

                // No message at all means the backup ran to its end without an error dialog.
                Assert.Empty(dialogs.Texts);
                string text = File.ReadAllText(backup);
                // Each expected row keeps an empty field after its first and second values, so the
                // match fails if the time column were filled or a value moved to another column.
                Assert.Contains("\t25\t\t0.34\t\t25.11.2026", text);
                Assert.Contains("\t1\t\t0.10\t\t01.11.2026", text);
            }
        }

        [Fact]
        public void Calibration_ShowsEveryStatusAndALostPortEndsItAsAnError()
        {
            // the stand-in answers 'S' with a data frame: A8 00 53, then 01 02 03 come as status bytes
            using (Device device = new Device("83 2 1 770"))
            using (Form1 form1 = device.Connect())
            {
                // The calibration goes on in a background worker after this call returns, so the
                // test polls the dialog it left in the dlgKali field.
                Priv.Call(form1, "kalibrierungStart");
                dlgKaliStatus dlg = Priv.Get<dlgKaliStatus>(form1, "dlgKali");
                // Waits, with a limit of 3000, until the ready, running and success labels are all
                // visible, which shows every status the device sent was displayed.
                Priv.Until(() => new[] { "_lbKaliBereitOK", "_lbKaliLaeuftOK", "_lbKaliErfolgOK" }.All(l => Priv.Get<Label>(dlg, l).Visible), 3000);

                // Closing the port while the worker still uses it is the lost connection, and the
                // next wait requires the worker to finish instead of hanging.
                form1.serialPortAlco.Close();
                Priv.Until(() => !Priv.Get<BackgroundWorker>(form1, "backgroundWorkerKali").IsBusy);

                // After the error the status bar must not report OK, and the connect button must
                // be usable again.
                Assert.NotEqual("OK", Priv.Get<ToolStripStatusLabel>(form1, "lbStatus3").Text);
                Assert.True(Priv.Get<Button>(form1, "pbVerbind").Enabled);
                // The dialog is outside the using scopes, so it is disposed here.
                dlg.Dispose();
            }
        }

        [Theory]
        [InlineData("dfKalibrierintervall", "")]
        // the thousands separator typed for the decimal one: refused, not read as 5
        [InlineData("dfKalibrierkonzentration", "0{0}5")]
        public void SaveSettings_AFieldThatDoesNotParseIsReportedAndPingingGoesOn(string field, string text)
        {
            using (Device device = new Device())
            using (Form1 form1 = device.Connect())
            {
                // string.Format puts the current culture's group separator into the placeholder;
                // under an English culture this gives 0,5, so the case holds under any locale.
                Priv.Get<TextBox>(form1, field).Text = string.Format(text, NumberFormatInfo.CurrentInfo.NumberGroupSeparator);

                Priv.Click(form1, "pbSaveEinstellungen_Click");

                // FALSE marks the failed save, and _bPing being true shows that pinging goes on
                // after the failure.
                Assert.Equal("FALSE", Priv.Get<ToolStripStatusLabel>(form1, "lbStatus3").Text);
                Assert.True(Priv.Get<bool>(form1, "_bPing"));
            }
        }

        [Fact]
        public void DateDialog_OpensAtItsFirstDateForADeviceClockPast2099()
        {
            using (Device device = new Device("10 T 17 01.01.2100 10:00:00"))
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                DateTime shown = DateTime.MaxValue;
                // The captured dialog is cancelled at once so the click returns; shown starts at
                // MaxValue, so a dialog that never opened fails the check.
                dialogs.OnForm = f => { shown = ((dlgEdDatum)f).GeraetDatumUhrzeit; f.DialogResult = DialogResult.Cancel; };

                Priv.Click(form1, "pbDateEinstellungen_Click");

                Assert.Empty(dialogs.Texts);
                // The device clock lies outside the dialog's range, so the dialog must open at its
                // first date instead of raising an error.
                Assert.Equal(new DateTime(2000, 1, 1), shown);
            }
        }

        [Fact]
        public void ConfigurationUpload_WithoutAnOpenWorkbookStopsAtItsMessage()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                // Mono attaches to no running Excel: the save says so and writes nothing
                new Konfiguration().SaveAndLoadKonfiguration(form1);

                // The exception's type name appears in the one message shown, and no dlgLaufbalken
                // form is left open after the failure.
                Assert.Contains("NotImplementedException", dialogs.Texts.Single());
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is dlgLaufbalken);
            }
        }

        [Fact]
        public void SettingsFile_TheHashCoversTheBinaryTail()
        {
            string file = Path.GetTempFileName();
            // The text part and the raw bytes after the line of # are written as one byte array,
            // so no text encoding touches the binary tail.
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes("[SPEICHER]\r\nnEinheiten=3\r\n##########\r\n").Concat(new byte[] { 1, 2, 3 }).ToArray());
            Ini ini = new Ini();
            ini.load(file);
            string md5 = ini.getMD5();

            // Only the last tail byte changes, so a different hash proves the tail is part of what
            // getMD5 covers.
            ini.setBytes(new byte[] { 1, 2, 4 });

            Assert.NotEqual(md5, ini.getMD5());
            File.Delete(file);
        }

        [Fact]
        public void SettingsFile_GetCutsTheValueOfAnIndentedLineAndOfALineWithoutValue()
        {
            Ini ini = new Ini();
            ini.addString("[SPEICHER]");
            // The leading spaces and the line with no '=' are the two cases get must handle: the
            // key still matches after the indent, and a key with no value reads as empty.
            ini.addString("  nEinheiten=3");
            ini.addString("nTextZeilen");

            Assert.Equal("3", ini.get("SPEICHER", "nEinheiten"));
            Assert.Equal("", ini.get("SPEICHER", "nTextZeilen"));
        }
    }
}
