using System.Drawing;
using System.Windows.Forms;

namespace Fennetro {
    /// <summary>
    /// Progress window of the configuration export: the step running and a bar over all steps.
    /// </summary>
    public class dlgLaufbalkenSmall : Form {
        private Label lbStatus;
        private ProgressBar progressBarStatus;

        public dlgLaufbalkenSmall() {
            this.lbStatus = new Label();
            this.progressBarStatus = new ProgressBar();
            this.lbStatus.Location = new Point(12, 9);
            this.lbStatus.Size = new Size(360, 20);
            this.progressBarStatus.Location = new Point(12, 32);
            this.progressBarStatus.Size = new Size(360, 20);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.progressBarStatus);
            this.ClientSize = new Size(384, 64);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.Text = "Konfiguration";
        }

        /// <summary>
        /// Shows step n of nMax with its text.
        /// </summary>
        public void setStatus(int n, int nMax, string sText) {
            progressBarStatus.Maximum = nMax;
            progressBarStatus.Value = n;
            lbStatus.Text = sText;
            Refresh();
        }
    }
}
