/*
 * Imports user32's SetForegroundWindow, which brings the window behind a handle forward.
 */
using System.Runtime.InteropServices;

namespace TELTANOR.OutlookClickToDial.Tray
{
	internal static class NativeMethods
	{
		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool SetForegroundWindow(HandleRef hWnd);
	}
}
