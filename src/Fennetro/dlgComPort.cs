using System;
using System.Windows.Forms;

namespace Fennetro
{
	public partial class dlgComPort : Form
	{
		public dlgComPort()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		void pbStatOk_Click(object sender, EventArgs e)
		{
          	// Setting DialogResult closes the dialog when it is shown modally; the caller then
          	// reads cbComPort.
          	this.DialogResult = DialogResult.OK;

		}
		void dlgComPort_Load(object sender, EventArgs e)
		{
			
		}
	}
}
