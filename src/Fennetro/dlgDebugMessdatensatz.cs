/*
 * Reads one measurement record from the connected device and lists its fields in a read-only text
 * box. The constructor builds the four controls in code and wires the button to pbLesen_Click. The
 * click handler gets the record number from the entry field through Form1 and stops pinging for
 * the length of the exchange. It asks for the date in one of two ways, depending on the device's
 * software date, then for the value and for each extra field. The collected text is shown only
 * after pinging is switched back on.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Fennetro {
    /// <summary>
    /// Debug window: reads the measurement record with the number typed in from the device and
    /// shows its date, time, value and extra fields.
    /// </summary>
    public class dlgDebugMessdatensatz : Form {
        /// <summary>
        /// Owner form that carries the serial exchange; every device read in this dialog goes
        /// through it.
        /// </summary>
        private Form1 form1;
        private Label lbNummer;
        private TextBox dfNummer;
        private Button pbLesen;
        private TextBox mlMessdatensatz;

        /// <summary>
        /// The owning Form1 must be passed in, because the click handler makes all of its reads
        /// through it.
        /// </summary>
        public dlgDebugMessdatensatz(Form1 _Form1) {
            form1 = _Form1;
            this.lbNummer = new Label();
            this.dfNummer = new TextBox();
            this.pbLesen = new Button();
            this.mlMessdatensatz = new TextBox();
            this.lbNummer.Location = new Point(12, 15);
            this.lbNummer.Size = new Size(100, 20);
            this.lbNummer.Text = "Messdatensatz";
            this.dfNummer.Location = new Point(118, 12);
            this.dfNummer.Size = new Size(80, 20);
            this.pbLesen.Location = new Point(204, 10);
            this.pbLesen.Size = new Size(75, 23);
            this.pbLesen.Text = "lesen";
            this.pbLesen.Click += new EventHandler(this.pbLesen_Click);
            this.mlMessdatensatz.Location = new Point(12, 40);
            this.mlMessdatensatz.Multiline = true;
            this.mlMessdatensatz.ReadOnly = true;
            this.mlMessdatensatz.ScrollBars = ScrollBars.Vertical;
            // Multiline with a vertical scroll bar, so a device with many extra fields still fits
            // in the 360 by 210 box.
            this.mlMessdatensatz.Size = new Size(360, 210);
            this.Controls.Add(this.lbNummer);
            this.Controls.Add(this.dfNummer);
            this.Controls.Add(this.pbLesen);
            this.Controls.Add(this.mlMessdatensatz);
            this.ClientSize = new Size(384, 262);
            this.ShowIcon = false;
            this.Text = "Messdatensatz";
        }

        private void pbLesen_Click(object sender, EventArgs e) {
            // The label text is passed along with the typed text; a negative result ends the click
            // before anything is sent to the device.
            int nMessungNr = form1.get_int_from_text(lbNummer.Text, dfNummer.Text);
            if (nMessungNr < 0) return;

            // Pinging is paused so that no ping frame falls between the record requests; it is
            // switched back on before the text box is filled.
            form1.PingEnable(false);
            StringBuilder sb = new StringBuilder();
            // Device software from 2012-07-01 on gives date and time apart, as in datenAuslesen.
            if (form1.geraeteSWDatum >= new DateTime(2012, 7, 1)) {
                sb.AppendLine("Datum: " + form1.alcoGetMessdatensatz_Datum(nMessungNr));
                sb.AppendLine("Uhrzeit: " + form1.alcoGetMessdatensatz_Uhrzeit(nMessungNr));
            }
            else
                sb.AppendLine("Datum: " + form1.alcoGetMessdatensatz_Datum_Alt(nMessungNr));
            sb.AppendLine("Wert: " + form1.alcoGetMessdatensatz_Wert(nMessungNr));
            // The number of extra fields per record; the fields are numbered from 1, so a count of
            // 3 adds lines for fields 1, 2 and 3, and a count of 0 adds none.
            int nZusatzfelder = form1.alcoSetGetAnzahlMessdatenzusatzfelder(false, 0);
            for (int i = 1; i <= nZusatzfelder; i++)
                sb.AppendLine(form1.alcoGetMessdatensatzZusatzfeldBezeichnung(i) + ": " + form1.alcoGetMessdatensatzZusatzfeldWert(nMessungNr, i));
            form1.PingEnable(true);
            mlMessdatensatz.Text = sb.ToString();
        }
    }
}
