// Stand-in for the maker's component library, which can't be had: only the member the program calls.
using System;
using System.Runtime.InteropServices;

namespace TELTANOR.Components.Windows.Forms
{
	public static class DisplayScaling
	{
		/// <summary>
		/// Makes the process DPI aware on Windows; elsewhere it does nothing.
		/// </summary>
		public static void EnableHighDpiSupport()
		{
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				SetProcessDPIAware();
			}
		}

		[DllImport("user32.dll")]
		private static extern bool SetProcessDPIAware();
	}
}
