using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Fennetro.Tests
{
    /// <summary>
    /// Print, report editor and the start from the start center, read off what the stand-ins of the
    /// outside programs received.
    /// </summary>
    public class OutsideProgramTests
    {
        /// <summary>
        /// Lines starting with "row: ", trimmed, in the order they were written.
        /// </summary>
        static string[] Rows(string report)
        {
            return report.Split('\n').Where(l => l.StartsWith("row: ")).Select(l => l.Trim()).ToArray();
        }

        [Fact]
        public void PrintOne_HandsTheSelectedRowAndTheHeaderToTheReportViewer()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                DataGridView grid = Priv.Get<DataGridView>(form1, "gridDaten");
                // Row index 2 of a grid that starts at measurement 25 is measurement 23.
                grid.CurrentCell = grid[0, 2];

                string report = new ChildOutput(() => Priv.Click(form1, "pbDrucken_Click")).WaitFor("end of report");

                // The viewer is handed a .dat data file and the single-record layout
                // report_default_one.lst from the program folder.
                Assert.Matches("Fennetro_Report_Viewer.exe \".*\\.dat\" \"" + Regex.Escape(Path.Combine(Device.Folder, "report_default_one.lst")) + "\"", report);
                Assert.Contains("__Typ:AL 6020", report);
                Assert.Contains("__Sensor_Nr:B654321", report);
                // Only the selected row reaches the viewer, its value shown as 0.00.
                Assert.Equal(new[] { "row: 23 | 23.11.2026 | 21:04:00 | 0.00 | mg/L AAK | Nowak | HRO-122" }, Rows(report));
            }
        }

        [Fact]
        public void PrintAll_HandsEveryRowToTheReportViewer()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                Priv.Click(form1, "pbAlleDaten_Click");

                string report = new ChildOutput(() => Priv.Click(form1, "pbDruckenAlle_Click")).WaitFor("end of report");

                // Printing all uses the all-records layout and hands over all 25 rows, the last
                // being measurement 1.
                Assert.Contains(Path.Combine(Device.Folder, "report_default_all.lst"), report);
                Assert.Equal(25, Rows(report).Length);
                Assert.Equal("row: 1 | 01.11.2026 | 07:30:00 | 0.10 | mg/L AAK | Meier | HRO-100", Rows(report).Last());
            }
        }

        [Fact]
        public void ReportEditor_WritesReportDatenBesideTheProgramAndStartsTheEditor()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = device.Connect())
            {
                ToolStripMenuItem menitemReportEditor = Priv.Get<ToolStripMenuItem>(form1, "menitemReportEditor");
                Assert.True(menitemReportEditor.Available);
                Priv.Click(form1, "pbDatenspeicherLesen_Click");
                // The question asked before starting the editor is answered Yes.
                dialogs.Answer = DialogResult.Yes;

                string report = new ChildOutput(() => menitemReportEditor.PerformClick()).WaitFor("end of report");

                Assert.Contains("Fennetro_Report_Editor.exe", report);
                Assert.Contains("data file: " + Path.Combine(Device.Folder, "Report_Daten.dat"), report);
                // Report_Daten.dat holds the 20 rows of the one block read and the header fields
                // such as the device number.
                Assert.Equal(20, Rows(report).Length);
                Assert.Contains("__Gerätenummer:A123456", File.ReadAllText(Path.Combine(Device.Folder, "Report_Daten.dat")));
            }
        }

        [Fact]
        public void StartCenter_PostsItsMessageAndConnectsOnTheHandedPort()
        {
            using (Device device = new Device())
            {
                // The program is given a COM port and a window handle, 4711, to report to.
                ProcessStartInfo start = new ProcessStartInfo("mono", "Fennetro.exe COM" + Device.Port + " 4711");
                start.UseShellExecute = false;
                start.RedirectStandardError = true;
                start.WorkingDirectory = Device.Folder;
                Process program = Process.Start(start);
                // Mono's X11 code may warn on standard error first (seen: "Could not set X locale modifiers")
                string posted;
                // Skips lines until one starts with PostMessage, or until the stream ends and
                // ReadLine returns null.
                do posted = program.StandardError.ReadLine(); while (posted != null && !posted.StartsWith("PostMessage"));
                try
                {
                    Assert.Equal("PostMessage(hWnd=4711, Msg=0x4004, wParam=0, lParam=0)", posted);
                    Priv.Until(() => device.Log.Contains("received 01 00 01"));
                    Assert.Contains("received 02 04 02 06", device.Log);
                }
                finally
                {
                    // Killed in finally, so the process ends even when an assertion fails.
                    program.Kill();
                }
            }
        }
    }
}
