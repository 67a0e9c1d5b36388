/*
 * A modal dialog that shows the computer's current date and time in two text boxes and lets the
 * user set a device date and time with two pickers. Each of its three buttons only sets
 * DialogResult, which closes the dialog: Yes from the system-time button, OK for the picker
 * values, Cancel to abort. The caller then reads GeraetDatumUhrzeit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Fennetro {
    public class dlgEdDatum : Form {
        private GroupBox groupBox1;
        private TextBox dfSystemUhrzeit;
        private Label label2;
        private TextBox dfSystemDatum;
        private Label label1;
        private GroupBox groupBox2;
        private Label label3;
        private Label label4;
        private Button pbSystemzeit;
        private Button pbOk;
        private Button pbAbruch;
        private DateTimePicker dtpGeraetUhrzeit;
        private DateTimePicker dtpGeraetDatum;
        private Timer timerUhrzeit;
        private IContainer components = null;

        /// <summary>
        /// The timer was created with components as its container, so disposing components also
        /// disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.groupBox1 = new GroupBox();
            this.dfSystemUhrzeit = new TextBox();
            this.label2 = new Label();
            this.dfSystemDatum = new TextBox();
            this.label1 = new Label();
            this.groupBox2 = new GroupBox();
            this.dtpGeraetUhrzeit = new DateTimePicker();
            this.dtpGeraetDatum = new DateTimePicker();
            this.label3 = new Label();
            this.label4 = new Label();
            this.pbSystemzeit = new Button();
            this.pbOk = new Button();
            this.pbAbruch = new Button();
            this.timerUhrzeit = new Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dfSystemUhrzeit);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dfSystemDatum);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(13, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(184, 77);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "System";
            // 
            // dfSystemUhrzeit
            // 
            this.dfSystemUhrzeit.Location = new Point(72, 43);
            this.dfSystemUhrzeit.Name = "dfSystemUhrzeit";
            this.dfSystemUhrzeit.Size = new Size(100, 20);
            this.dfSystemUhrzeit.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(40, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Uhrzeit";
            // 
            // dfSystemDatum
            // 
            this.dfSystemDatum.Location = new Point(72, 17);
            this.dfSystemDatum.Name = "dfSystemDatum";
            this.dfSystemDatum.Size = new Size(100, 20);
            this.dfSystemDatum.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Datum";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dtpGeraetUhrzeit);
            this.groupBox2.Controls.Add(this.dtpGeraetDatum);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new Point(203, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(184, 77);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Gerät";
            // 
            // dtpGeraetUhrzeit
            // 
            this.dtpGeraetUhrzeit.Format = DateTimePickerFormat.Time;
            this.dtpGeraetUhrzeit.ImeMode = ImeMode.NoControl;
            this.dtpGeraetUhrzeit.Location = new Point(72, 42);
            this.dtpGeraetUhrzeit.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpGeraetUhrzeit.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpGeraetUhrzeit.Name = "dtpGeraetUhrzeit";
            this.dtpGeraetUhrzeit.ShowUpDown = true;
            this.dtpGeraetUhrzeit.Size = new Size(100, 20);
            this.dtpGeraetUhrzeit.TabIndex = 5;
            // 
            // dtpGeraetDatum
            // 
            this.dtpGeraetDatum.Format = DateTimePickerFormat.Short;
            this.dtpGeraetDatum.Location = new Point(72, 16);
            this.dtpGeraetDatum.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
            this.dtpGeraetDatum.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpGeraetDatum.Name = "dtpGeraetDatum";
            this.dtpGeraetDatum.Size = new Size(100, 20);
            this.dtpGeraetDatum.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(7, 46);
            this.label3.Name = "label3";
            this.label3.Size = new Size(40, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Uhrzeit";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(7, 20);
            this.label4.Name = "label4";
            this.label4.Size = new Size(38, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Datum";
            // 
            // pbSystemzeit
            // 
            this.pbSystemzeit.Location = new Point(94, 96);
            this.pbSystemzeit.Name = "pbSystemzeit";
            this.pbSystemzeit.Size = new Size(131, 23);
            this.pbSystemzeit.TabIndex = 2;
            this.pbSystemzeit.Text = "Systemzeit übernehmen";
            this.pbSystemzeit.UseVisualStyleBackColor = true;
            this.pbSystemzeit.Click += new EventHandler(this.pbSystemzeit_Click);
            // 
            // pbOk
            // 
            this.pbOk.Location = new Point(231, 96);
            this.pbOk.Name = "pbOk";
            this.pbOk.Size = new Size(75, 23);
            this.pbOk.TabIndex = 3;
            this.pbOk.Text = "Ok";
            this.pbOk.UseVisualStyleBackColor = true;
            this.pbOk.Click += new EventHandler(this.pbOk_Click);
            // 
            // pbAbruch
            // 
            this.pbAbruch.Location = new Point(312, 96);
            this.pbAbruch.Name = "pbAbruch";
            this.pbAbruch.Size = new Size(75, 23);
            this.pbAbruch.TabIndex = 4;
            this.pbAbruch.Text = "Abbrechen";
            this.pbAbruch.UseVisualStyleBackColor = true;
            this.pbAbruch.Click += new EventHandler(this.pbAbruch_Click);
            // 
            // timerUhrzeit
            // 
            this.timerUhrzeit.Enabled = true;
            this.timerUhrzeit.Tick += new EventHandler(this.timerUhrzeit_Tick);
            // 
            // dlgEdDatum
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(396, 125);
            this.Controls.Add(this.pbAbruch);
            this.Controls.Add(this.pbOk);
            this.Controls.Add(this.pbSystemzeit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEdDatum";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Datum Uhrzeit einstellen";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        public dlgEdDatum() {
            InitializeComponent();
        }

        /// <summary>
        /// The timer keeps its default 100 ms interval, so the text boxes follow the system clock
        /// closely. It is switched off while the boxes are written.
        /// </summary>
        private void timerUhrzeit_Tick(object sender, EventArgs e) {
            timerUhrzeit.Enabled = false;
            dfSystemDatum.Text = DateTime.Now.ToShortDateString();
            dfSystemUhrzeit.Text = DateTime.Now.ToLongTimeString();
            timerUhrzeit.Enabled = true;
        }

        private void pbSystemzeit_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Yes;
        }

        private void pbOk_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.OK;
        }

        private void pbAbruch_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        public DateTime GeraetDatumUhrzeit {
            get {
                DateTime dt = new DateTime();
                try {
                    // The date parts come from the date picker and the time parts from the time
                    // picker, to whole seconds. If this fails, the result is DateTime's default, 1
                    // January of year 1.
                    dt = new DateTime(dtpGeraetDatum.Value.Year, dtpGeraetDatum.Value.Month, dtpGeraetDatum.Value.Day,
                                      dtpGeraetUhrzeit.Value.Hour, dtpGeraetUhrzeit.Value.Minute, dtpGeraetUhrzeit.Value.Second);
                }
                catch {
                    dt = new DateTime();
                }
                return dt;
            }
            // Both pickers get the full value and each shows only its own part. Values outside the
            // pickers' 2000 to 2099 range throw, and the pickers then show their first date.
            set {
                try {
                    dtpGeraetDatum.Value = value;
                    dtpGeraetUhrzeit.Value = value;
                }
                catch {
                    dtpGeraetDatum.Value = dtpGeraetDatum.MinDate;
                    dtpGeraetUhrzeit.Value = dtpGeraetUhrzeit.MinDate;
                }
            }
        }
    }
}
