using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fennetro {
    /// <summary>
    /// Progress window of the configuration upload: the steps, the bytes sent, a summary box and
    /// a cancel button.
    /// </summary>
    public class dlgLaufbalken : dlgLaufbalkenSmall {
        private ProgressBar progressBarUpload;
        private Button pbAbbruch;
        public TextBox mlZusammenfassung;

        public dlgLaufbalken() {
            this.progressBarUpload = new ProgressBar();
            this.pbAbbruch = new Button();
            this.mlZusammenfassung = new TextBox();
            this.progressBarUpload.Location = new Point(12, 58);
            this.progressBarUpload.Size = new Size(360, 20);
            this.mlZusammenfassung.Location = new Point(12, 84);
            this.mlZusammenfassung.Multiline = true;
            this.mlZusammenfassung.ReadOnly = true;
            this.mlZusammenfassung.ScrollBars = ScrollBars.Vertical;
            this.mlZusammenfassung.Size = new Size(360, 240);
            this.pbAbbruch.Location = new Point(297, 330);
            this.pbAbbruch.Size = new Size(75, 23);
            this.pbAbbruch.Text = "Abbrechen";
            this.pbAbbruch.Click += new EventHandler(this.pbAbbruch_Click);
            this.Controls.Add(this.progressBarUpload);
            this.Controls.Add(this.mlZusammenfassung);
            this.Controls.Add(this.pbAbbruch);
            this.ClientSize = new Size(384, 365);
        }

        /// <summary>
        /// Shows nDone of nMax bytes sent. The pending events are handled here, so that a click
        /// on the cancel button reaches the upload loop.
        /// </summary>
        public void setStatusUpload(int nDone, int nMax) {
            progressBarUpload.Maximum = nMax;
            progressBarUpload.Value = nDone;
            Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Cancelling clears bKommunikationOK, which the upload loop checks before each block.
        /// </summary>
        private void pbAbbruch_Click(object sender, EventArgs e) {
            foreach (Form1 form1 in Application.OpenForms.OfType<Form1>())
                form1.bKommunikationOK = false;
        }
    }
}
