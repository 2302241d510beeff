/*
 * Starts the converter window in a single-threaded apartment, handing the command-line arguments
 * to the form.
 */
using System;
using System.Windows.Forms;

namespace LDD2LDraw
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new LDD2LDrawForm(args));
		}
	}
}
