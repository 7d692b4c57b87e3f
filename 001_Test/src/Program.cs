using System;
using System.Windows.Forms;

namespace Test
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new frmTest());
		}
	}
}
