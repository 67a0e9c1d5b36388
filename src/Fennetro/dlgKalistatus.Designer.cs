namespace Fennetro
{
	partial class dlgKaliStatus
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbKaliBereit = new System.Windows.Forms.Label();
            this.lbKaliLaeuft = new System.Windows.Forms.Label();
            this.lbKaliErfolg = new System.Windows.Forms.Label();
            this.lbKaliFlowBereit = new System.Windows.Forms.Label();
            this.lbKaliFlowLaeuft = new System.Windows.Forms.Label();
            this.lbKaliTestZahl = new System.Windows.Forms.Label();
            this.lbKaliTestErfolg = new System.Windows.Forms.Label();
            this.lbKaliTestLaeuft = new System.Windows.Forms.Label();
            this.lbKaliTestBereit = new System.Windows.Forms.Label();
            this.lbKaliFlowErfolg = new System.Windows.Forms.Label();
            this._lbKaliTestZahlOK = new System.Windows.Forms.Label();
            this._lbKaliTestErfolgOK = new System.Windows.Forms.Label();
            this._lbKaliTestLaeuftOK = new System.Windows.Forms.Label();
            this._lbKaliTestBereitOK = new System.Windows.Forms.Label();
            this._lbKaliFlowErfolgOK = new System.Windows.Forms.Label();
            this._lbKaliFlowLaeuftOK = new System.Windows.Forms.Label();
            this._lbKaliFlowBereitOK = new System.Windows.Forms.Label();
            this._lbKaliErfolgOK = new System.Windows.Forms.Label();
            this._lbKaliLaeuftOK = new System.Windows.Forms.Label();
            this._lbKaliBereitOK = new System.Windows.Forms.Label();
            this.pbKaliAbbruch = new System.Windows.Forms.Button();
            this.pbKaliClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbKaliBereit
            // 
            this.lbKaliBereit.AutoSize = true;
            this.lbKaliBereit.Location = new System.Drawing.Point(39, 9);
            this.lbKaliBereit.Name = "lbKaliBereit";
            this.lbKaliBereit.Size = new System.Drawing.Size(137, 13);
            this.lbKaliBereit.TabIndex = 0;
            this.lbKaliBereit.Text = "Bereit zur Alkoholkalibration";
            // 
            // lbKaliLaeuft
            // 
            this.lbKaliLaeuft.AutoSize = true;
            this.lbKaliLaeuft.Location = new System.Drawing.Point(39, 35);
            this.lbKaliLaeuft.Name = "lbKaliLaeuft";
            this.lbKaliLaeuft.Size = new System.Drawing.Size(113, 13);
            this.lbKaliLaeuft.TabIndex = 1;
            this.lbKaliLaeuft.Text = "Alkoholkalibration läuft";
            // 
            // lbKaliErfolg
            // 
            this.lbKaliErfolg.AutoSize = true;
            this.lbKaliErfolg.Location = new System.Drawing.Point(39, 61);
            this.lbKaliErfolg.Name = "lbKaliErfolg";
            this.lbKaliErfolg.Size = new System.Drawing.Size(142, 13);
            this.lbKaliErfolg.TabIndex = 2;
            this.lbKaliErfolg.Text = "Alkoholkalibration erfolgreich";
            // 
            // lbKaliFlowBereit
            // 
            this.lbKaliFlowBereit.AutoSize = true;
            this.lbKaliFlowBereit.Location = new System.Drawing.Point(39, 87);
            this.lbKaliFlowBereit.Name = "lbKaliFlowBereit";
            this.lbKaliFlowBereit.Size = new System.Drawing.Size(128, 13);
            this.lbKaliFlowBereit.TabIndex = 3;
            this.lbKaliFlowBereit.Text = "Bereit zur Flow Kalibration";
            // 
            // lbKaliFlowLaeuft
            // 
            this.lbKaliFlowLaeuft.AutoSize = true;
            this.lbKaliFlowLaeuft.Location = new System.Drawing.Point(39, 113);
            this.lbKaliFlowLaeuft.Name = "lbKaliFlowLaeuft";
            this.lbKaliFlowLaeuft.Size = new System.Drawing.Size(104, 13);
            this.lbKaliFlowLaeuft.TabIndex = 4;
            this.lbKaliFlowLaeuft.Text = "Flow Kalibration läuft";
            // 
            // lbKaliTestZahl
            // 
            this.lbKaliTestZahl.AutoSize = true;
            this.lbKaliTestZahl.Location = new System.Drawing.Point(39, 243);
            this.lbKaliTestZahl.Name = "lbKaliTestZahl";
            this.lbKaliTestZahl.Size = new System.Drawing.Size(160, 13);
            this.lbKaliTestZahl.TabIndex = 19;
            this.lbKaliTestZahl.Text = "Testmessungszähler +1 erhöhen";
            // 
            // lbKaliTestErfolg
            // 
            this.lbKaliTestErfolg.AutoSize = true;
            this.lbKaliTestErfolg.Location = new System.Drawing.Point(39, 217);
            this.lbKaliTestErfolg.Name = "lbKaliTestErfolg";
            this.lbKaliTestErfolg.Size = new System.Drawing.Size(122, 13);
            this.lbKaliTestErfolg.TabIndex = 18;
            this.lbKaliTestErfolg.Text = "Testmessung erfolgreich";
            // 
            // lbKaliTestLaeuft
            // 
            this.lbKaliTestLaeuft.AutoSize = true;
            this.lbKaliTestLaeuft.Location = new System.Drawing.Point(39, 191);
            this.lbKaliTestLaeuft.Name = "lbKaliTestLaeuft";
            this.lbKaliTestLaeuft.Size = new System.Drawing.Size(93, 13);
            this.lbKaliTestLaeuft.TabIndex = 17;
            this.lbKaliTestLaeuft.Text = "Testmessung läuft";
            // 
            // lbKaliTestBereit
            // 
            this.lbKaliTestBereit.AutoSize = true;
            this.lbKaliTestBereit.Location = new System.Drawing.Point(39, 165);
            this.lbKaliTestBereit.Name = "lbKaliTestBereit";
            this.lbKaliTestBereit.Size = new System.Drawing.Size(115, 13);
            this.lbKaliTestBereit.TabIndex = 16;
            this.lbKaliTestBereit.Text = "Bereit für Testmessung";
            // 
            // lbKaliFlowErfolg
            // 
            this.lbKaliFlowErfolg.AutoSize = true;
            this.lbKaliFlowErfolg.Location = new System.Drawing.Point(39, 139);
            this.lbKaliFlowErfolg.Name = "lbKaliFlowErfolg";
            this.lbKaliFlowErfolg.Size = new System.Drawing.Size(133, 13);
            this.lbKaliFlowErfolg.TabIndex = 15;
            this.lbKaliFlowErfolg.Text = "Flow Kalibration erfolgreich";
            // 
            // _lbKaliTestZahlOK
            // 
            this._lbKaliTestZahlOK.AutoSize = true;
            this._lbKaliTestZahlOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliTestZahlOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliTestZahlOK.Location = new System.Drawing.Point(7, 239);
            this._lbKaliTestZahlOK.Name = "_lbKaliTestZahlOK";
            this._lbKaliTestZahlOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliTestZahlOK.TabIndex = 39;
            this._lbKaliTestZahlOK.Text = "\uF0FE";
            this._lbKaliTestZahlOK.Visible = false;
            // 
            // _lbKaliTestErfolgOK
            // 
            this._lbKaliTestErfolgOK.AutoSize = true;
            this._lbKaliTestErfolgOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliTestErfolgOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliTestErfolgOK.Location = new System.Drawing.Point(7, 213);
            this._lbKaliTestErfolgOK.Name = "_lbKaliTestErfolgOK";
            this._lbKaliTestErfolgOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliTestErfolgOK.TabIndex = 38;
            this._lbKaliTestErfolgOK.Text = "\uF0FE";
            this._lbKaliTestErfolgOK.Visible = false;
            // 
            // _lbKaliTestLaeuftOK
            // 
            this._lbKaliTestLaeuftOK.AutoSize = true;
            this._lbKaliTestLaeuftOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliTestLaeuftOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliTestLaeuftOK.Location = new System.Drawing.Point(7, 187);
            this._lbKaliTestLaeuftOK.Name = "_lbKaliTestLaeuftOK";
            this._lbKaliTestLaeuftOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliTestLaeuftOK.TabIndex = 37;
            this._lbKaliTestLaeuftOK.Text = "\uF0FE";
            this._lbKaliTestLaeuftOK.Visible = false;
            // 
            // _lbKaliTestBereitOK
            // 
            this._lbKaliTestBereitOK.AutoSize = true;
            this._lbKaliTestBereitOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliTestBereitOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliTestBereitOK.Location = new System.Drawing.Point(7, 161);
            this._lbKaliTestBereitOK.Name = "_lbKaliTestBereitOK";
            this._lbKaliTestBereitOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliTestBereitOK.TabIndex = 36;
            this._lbKaliTestBereitOK.Text = "\uF0FE";
            this._lbKaliTestBereitOK.Visible = false;
            // 
            // _lbKaliFlowErfolgOK
            // 
            this._lbKaliFlowErfolgOK.AutoSize = true;
            this._lbKaliFlowErfolgOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliFlowErfolgOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliFlowErfolgOK.Location = new System.Drawing.Point(7, 135);
            this._lbKaliFlowErfolgOK.Name = "_lbKaliFlowErfolgOK";
            this._lbKaliFlowErfolgOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliFlowErfolgOK.TabIndex = 35;
            this._lbKaliFlowErfolgOK.Text = "\uF0FE";
            this._lbKaliFlowErfolgOK.Visible = false;
            // 
            // _lbKaliFlowLaeuftOK
            // 
            this._lbKaliFlowLaeuftOK.AutoSize = true;
            this._lbKaliFlowLaeuftOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliFlowLaeuftOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliFlowLaeuftOK.Location = new System.Drawing.Point(7, 109);
            this._lbKaliFlowLaeuftOK.Name = "_lbKaliFlowLaeuftOK";
            this._lbKaliFlowLaeuftOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliFlowLaeuftOK.TabIndex = 34;
            this._lbKaliFlowLaeuftOK.Text = "\uF0FE";
            this._lbKaliFlowLaeuftOK.Visible = false;
            // 
            // _lbKaliFlowBereitOK
            // 
            this._lbKaliFlowBereitOK.AutoSize = true;
            this._lbKaliFlowBereitOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliFlowBereitOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliFlowBereitOK.Location = new System.Drawing.Point(7, 83);
            this._lbKaliFlowBereitOK.Name = "_lbKaliFlowBereitOK";
            this._lbKaliFlowBereitOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliFlowBereitOK.TabIndex = 33;
            this._lbKaliFlowBereitOK.Text = "\uF0FE";
            this._lbKaliFlowBereitOK.Visible = false;
            // 
            // _lbKaliErfolgOK
            // 
            this._lbKaliErfolgOK.AutoSize = true;
            this._lbKaliErfolgOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliErfolgOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliErfolgOK.Location = new System.Drawing.Point(7, 57);
            this._lbKaliErfolgOK.Name = "_lbKaliErfolgOK";
            this._lbKaliErfolgOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliErfolgOK.TabIndex = 32;
            this._lbKaliErfolgOK.Text = "\uF0FE";
            this._lbKaliErfolgOK.Visible = false;
            // 
            // _lbKaliLaeuftOK
            // 
            this._lbKaliLaeuftOK.AutoSize = true;
            this._lbKaliLaeuftOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliLaeuftOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliLaeuftOK.Location = new System.Drawing.Point(7, 31);
            this._lbKaliLaeuftOK.Name = "_lbKaliLaeuftOK";
            this._lbKaliLaeuftOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliLaeuftOK.TabIndex = 31;
            this._lbKaliLaeuftOK.Text = "\uF0FE";
            this._lbKaliLaeuftOK.Visible = false;
            // 
            // _lbKaliBereitOK
            // 
            this._lbKaliBereitOK.AutoSize = true;
            this._lbKaliBereitOK.Font = new System.Drawing.Font("Wingdings", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this._lbKaliBereitOK.ForeColor = System.Drawing.Color.Green;
            this._lbKaliBereitOK.Location = new System.Drawing.Point(7, 5);
            this._lbKaliBereitOK.Name = "_lbKaliBereitOK";
            this._lbKaliBereitOK.Size = new System.Drawing.Size(30, 23);
            this._lbKaliBereitOK.TabIndex = 30;
            this._lbKaliBereitOK.Text = "\uF0FE";
            this._lbKaliBereitOK.Visible = false;
            // 
            // pbKaliAbbruch
            // 
            this.pbKaliAbbruch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbKaliAbbruch.Location = new System.Drawing.Point(55, 273);
            this.pbKaliAbbruch.Name = "pbKaliAbbruch";
            this.pbKaliAbbruch.Size = new System.Drawing.Size(160, 23);
            this.pbKaliAbbruch.TabIndex = 40;
            this.pbKaliAbbruch.Text = "Abbruch";
            this.pbKaliAbbruch.UseVisualStyleBackColor = true;
            this.pbKaliAbbruch.Click += new System.EventHandler(this.pbKaliAbbruch_Click);
            // 
            // pbKaliClose
            // 
            this.pbKaliClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pbKaliClose.Location = new System.Drawing.Point(55, 273);
            this.pbKaliClose.Name = "pbKaliClose";
            this.pbKaliClose.Size = new System.Drawing.Size(160, 23);
            this.pbKaliClose.TabIndex = 41;
            this.pbKaliClose.Text = "Schließen";
            this.pbKaliClose.UseVisualStyleBackColor = true;
            this.pbKaliClose.Visible = false;
            this.pbKaliClose.Click += new System.EventHandler(this.pbKaliClose_Click);
            // 
            // dlgKaliStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 302);
            this.Controls.Add(this.pbKaliClose);
            this.Controls.Add(this.pbKaliAbbruch);
            this.Controls.Add(this._lbKaliTestZahlOK);
            this.Controls.Add(this._lbKaliTestErfolgOK);
            this.Controls.Add(this._lbKaliTestLaeuftOK);
            this.Controls.Add(this._lbKaliTestBereitOK);
            this.Controls.Add(this._lbKaliFlowErfolgOK);
            this.Controls.Add(this._lbKaliFlowLaeuftOK);
            this.Controls.Add(this._lbKaliFlowBereitOK);
            this.Controls.Add(this._lbKaliErfolgOK);
            this.Controls.Add(this._lbKaliLaeuftOK);
            this.Controls.Add(this._lbKaliBereitOK);
            this.Controls.Add(this.lbKaliTestZahl);
            this.Controls.Add(this.lbKaliTestErfolg);
            this.Controls.Add(this.lbKaliTestLaeuft);
            this.Controls.Add(this.lbKaliTestBereit);
            this.Controls.Add(this.lbKaliFlowErfolg);
            this.Controls.Add(this.lbKaliFlowLaeuft);
            this.Controls.Add(this.lbKaliFlowBereit);
            this.Controls.Add(this.lbKaliErfolg);
            this.Controls.Add(this.lbKaliLaeuft);
            this.Controls.Add(this.lbKaliBereit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "dlgKaliStatus";
            this.Text = "Kalibrierung";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.Windows.Forms.Label lbKaliBereit;
		private System.Windows.Forms.Label lbKaliLaeuft;
		private System.Windows.Forms.Label lbKaliErfolg;
		private System.Windows.Forms.Label lbKaliFlowBereit;
		private System.Windows.Forms.Label lbKaliFlowLaeuft;
		private System.Windows.Forms.Label lbKaliTestZahl;
		private System.Windows.Forms.Label lbKaliTestErfolg;
		private System.Windows.Forms.Label lbKaliTestLaeuft;
		private System.Windows.Forms.Label lbKaliTestBereit;
		private System.Windows.Forms.Label lbKaliFlowErfolg;
		private System.Windows.Forms.Label _lbKaliTestZahlOK;
		private System.Windows.Forms.Label _lbKaliTestErfolgOK;
		private System.Windows.Forms.Label _lbKaliTestLaeuftOK;
		private System.Windows.Forms.Label _lbKaliTestBereitOK;
		private System.Windows.Forms.Label _lbKaliFlowErfolgOK;
		private System.Windows.Forms.Label _lbKaliFlowLaeuftOK;
		private System.Windows.Forms.Label _lbKaliFlowBereitOK;
		private System.Windows.Forms.Label _lbKaliErfolgOK;
		private System.Windows.Forms.Label _lbKaliLaeuftOK;
		private System.Windows.Forms.Label _lbKaliBereitOK;
		private System.Windows.Forms.Button pbKaliAbbruch;
		private System.Windows.Forms.Button pbKaliClose;
	}
}
