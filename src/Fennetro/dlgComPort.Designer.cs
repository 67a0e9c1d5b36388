namespace Fennetro
{
	partial class dlgComPort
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
            this.pbStatOk = new System.Windows.Forms.Button();
            this.menitemCOMPort = new System.Windows.Forms.Label();
            this.cbComPort = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pbStatOk
            // 
            this.pbStatOk.Location = new System.Drawing.Point(167, 36);
            this.pbStatOk.Name = "pbStatOk";
            this.pbStatOk.Size = new System.Drawing.Size(75, 23);
            this.pbStatOk.TabIndex = 3;
            this.pbStatOk.Text = "Ok";
            this.pbStatOk.UseVisualStyleBackColor = true;
            this.pbStatOk.Click += new System.EventHandler(this.pbStatOk_Click);
            // 
            // menitemCOMPort
            // 
            this.menitemCOMPort.AutoSize = true;
            this.menitemCOMPort.Location = new System.Drawing.Point(13, 41);
            this.menitemCOMPort.Name = "menitemCOMPort";
            this.menitemCOMPort.Size = new System.Drawing.Size(47, 13);
            this.menitemCOMPort.TabIndex = 4;
            this.menitemCOMPort.Text = "ComPort";
            // 
            // cbComPort
            // 
            this.cbComPort.FormattingEnabled = true;
            this.cbComPort.Location = new System.Drawing.Point(66, 38);
            this.cbComPort.Name = "cbComPort";
            this.cbComPort.Size = new System.Drawing.Size(76, 21);
            this.cbComPort.TabIndex = 5;
            // 
            // dlgComPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 87);
            this.Controls.Add(this.cbComPort);
            this.Controls.Add(this.menitemCOMPort);
            this.Controls.Add(this.pbStatOk);
            this.Name = "dlgComPort";
            this.Text = "dlgComPort";
            this.Load += new System.EventHandler(this.dlgComPort_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.Windows.Forms.Button pbStatOk;
		private System.Windows.Forms.Label menitemCOMPort;
		public System.Windows.Forms.ComboBox cbComPort;
	}
}
