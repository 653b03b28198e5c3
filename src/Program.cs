/*
 * Runs the PDF processing form as the app's single-threaded-apartment main window.
 */
using System;
using System.Windows.Forms;

namespace PDF2CSV
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmProcesaPDF());
		}
	}
}
