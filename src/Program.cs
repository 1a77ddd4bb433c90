using System;
using System.Windows.Forms;

namespace WirecastCrashReporter
{
	static class Program
	{
		/// <summary>
		/// Starts the Support Assistant; Form1 reads its own command line.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
