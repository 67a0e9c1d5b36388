using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Fennetro.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensTheWindowOfThisBuildWithoutError()
        {
            using (Dialogs dialogs = new Dialogs())
            using (Form1 form1 = new Form1(false, ""))
            {
                Assert.Equal(new[] { "tabEvtetor", "tabGeraetedaten", "tabDatenspeicher", "tabStarttext" },
                    Priv.Get<TabControl>(form1, "tabControl1").TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.Equal(new[] { "menDatei", "menGeraet", "menEinstellungen", "menHilfe" },
                    form1.MainMenuStrip.Items.Cast<ToolStripItem>().Select(m => m.Name));
                Assert.False(Priv.Get<ToolStripMenuItem>(form1, "menitemKonfigdatei").Available);
                Assert.True(Priv.Get<ToolStripMenuItem>(form1, "menitemCOMPort").Available);
                Assert.Empty(dialogs.Texts);
            }
        }
    }
}
