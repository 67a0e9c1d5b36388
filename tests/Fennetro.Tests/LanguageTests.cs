/*
 * Checks that choosing a language relabels the main window, ticks only the chosen menu entry and
 * is stored in the registry, so a new window opens in the same language. AssertLanguage compares
 * two captions and the tick on every entry of the language menu.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace Fennetro.Tests
{
    public class LanguageTests
    {
        /// <summary>
        /// Only the entry named by item may be ticked; every other entry in the language menu must
        /// be unticked.
        /// </summary>
        static void AssertLanguage(Form1 form1, string item, string typ, string datei)
        {
            Assert.Equal(typ, Priv.Get<Label>(form1, "lbTyp").Text);
            Assert.Equal(datei, Priv.Get<ToolStripMenuItem>(form1, "menDatei").Text);
            foreach (ToolStripMenuItem language in Priv.Get<ToolStripMenuItem>(form1, "menitemSprache").DropDownItems)
                Assert.Equal(language.Name == item, language.Checked);
        }

        [Fact]
        public void Language_RelabelsTheWindowTicksTheEntryAndIsKept()
        {
            using (Form1 form1 = new Form1(false, ""))
            {
                Priv.Get<ToolStripMenuItem>(form1, "menitemDeutsch").PerformClick();
                AssertLanguage(form1, "menitemDeutsch", "Typ", "Datei");
                Priv.Get<ToolStripMenuItem>(form1, "menitemEnglisch").PerformClick();
                AssertLanguage(form1, "menitemEnglisch", "Type", "File");
                // German is chosen again first, so the English captions seen after Czech must come
                // from the fallback and are not left over from English.
                Priv.Get<ToolStripMenuItem>(form1, "menitemDeutsch").PerformClick();
                // Czech has no texts of its own: English stands in
                Priv.Get<ToolStripMenuItem>(form1, "menitemTschechisch").PerformClick();
                AssertLanguage(form1, "menitemTschechisch", "Type", "File");
            }
            // Czech is stored as 3, and a new window reads it back.
            Assert.Equal(3, Registry.CurrentUser.OpenSubKey("Software\\FenneTroPlus").GetValue("LANGUAGE"));
            using (Form1 form1 = new Form1(false, ""))
                AssertLanguage(form1, "menitemTschechisch", "Type", "File");
        }
    }
}
