using System;
using System.Windows.Forms;

namespace Fennetro
{
	static class Program
	{
		/// <summary>
		/// Without arguments the port comes from the registry. The start center hands over the
		/// COM port and, as second argument, its window handle.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Form1 form1;
			if (args.Length == 0)
				form1 = new Form1(false, "");
			else
			{
				form1 = new Form1(true, args[0]);
				if (args.Length > 1)
					form1.WNDHANDLE = int.Parse(args[1]);
			}
			Application.Run(form1);
		}
	}
}
