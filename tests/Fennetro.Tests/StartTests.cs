/*
 * Starts the real Form1 without a device and checks what the user sees: tabs, menus and texts in
 * the chosen language, the port from the registry, the About box and the help files. The start
 * test writes language and port values under the current user's registry key before constructing
 * the form, since the form reads them while starting. The error log in the common application data
 * folder is shared by all tests. Its length is taken before an action, so only what that action
 * appended is compared or searched.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Fennetro.Tests
{
    public class StartTests
    {
        static readonly string errorlog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "EvteTor", "FennetroPlus", "Data Manager", "errorlog.txt");

        static long Logged()
        {
            // A missing log counts as length 0, so the comparison also works on a machine where
            // nothing has been logged yet.
            return File.Exists(errorlog) ? new FileInfo(errorlog).Length : 0;
        }

        [Fact]
        public void Start_OpensTheWindowOfThisBuildWithItsTextsAndSettings()
        {
            long logged = Logged();
            RegistryKey settings = Registry.CurrentUser.CreateSubKey("Software\\FenneTroPlus");
            // The asserts below show language 2 as English, and port 7 comes back as COM7.
            settings.SetValue("LANGUAGE", 2, RegistryValueKind.DWord);
            settings.SetValue("CURRPORT", 7, RegistryValueKind.DWord);

            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = new Form1(false, ""))
            {
                // Only these four tabs remain, in this order.
                Assert.Equal(new[] { "tabEvtetor", "tabGeraetedaten", "tabDatenspeicher", "tabStarttext" },
                    Priv.Get<TabControl>(form1, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.Equal(new[] { "File", "Device", "Settings", "Help" },
                    form1.MainMenuStrip.Items.Cast<ToolStripItem>().Select(m => m.Text));
                // menitemKonfigdatei stays in its menu, but Available false keeps it hidden.
                Assert.False(Priv.Get<ToolStripMenuItem>(form1, "menitemKonfigdatei").Available);
                Assert.Equal("FenneTro Plus / Data Manager", form1.Text);
                Assert.Equal("Device data", Priv.Get<TabPage>(form1, "tabGeraetedaten").Text);
                Assert.Equal("Device number", Priv.Get<Label>(form1, "lbGeraetenummer").Text);
                Assert.Equal("The connection to the device was lost.", form1.getUebersetzung("msgboxVerbindungUnterbrochen", "Messagebox"));
                Assert.True(Priv.Get<ToolStripMenuItem>(form1, "menitemEnglisch").Checked);
                Assert.Equal("COM7", form1.CURRPORT);

                // No dialog and no new log bytes together show that the start raised no error.
                Assert.Empty(dialogs.Texts);
                Assert.Equal(logged, Logged());
            }
        }

        [Fact]
        public void About_ShowsTheVersionBox()
        {
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = new Form1(false, ""))
            {
                Priv.Get<ToolStripMenuItem>(form1, "menitemAbout").PerformClick();

                // The box text must contain the window title followed by the version line,
                // separated by CRLF.
                Assert.Contains(form1.Text + "\r\nVersion 1.0\r\n", dialogs.Texts.Single());
            }
        }

        [Fact]
        public void Help_OpensTheCompiledHelpFileOfTheLanguage()
        {
            // Each pass selects a language through its menu item, then opens help and checks the
            // help file of that language.
            using (Form1 form1 = new Form1(false, ""))
                foreach (string[] language in new[] { new[] { "menitemDeutsch", "Service6020de.chm" }, new[] { "menitemEnglisch", "Service6020en.chm" }, new[] { "menitemSpanisch", "Service6020.chm" } })
                {
                    Priv.Get<ToolStripMenuItem>(form1, language[0]).PerformClick();
                    // The log length is taken after the language switch, so only messages written
                    // by the help click are searched.
                    long logged = Logged();
                    Priv.Get<ToolStripMenuItem>(form1, "menitemHilfe").PerformClick();

                    // Mono hands no document to a viewer: the file is found, then refused
                    Assert.DoesNotContain("Cannot find", File.ReadAllText(errorlog).Substring((int)logged));
                    // The file must exist and begin with the ITSF signature of compiled HTML help,
                    // so a missing or wrong file fails even though no viewer opens it.
                    using (BinaryReader chm = new BinaryReader(File.OpenRead(Path.Combine(form1.workingpath, "help", language[1]))))
                        Assert.Equal("ITSF", new string(chm.ReadChars(4)));
                }
        }
    }
}
