/*
 * Forwards requests to prefill a number and to show the Dial Number window on to a DialNumberForm.
 * When a call arrives off the form's UI thread, as calls from another process do, it is marshalled
 * onto that thread with Invoke. As a MarshalByRefObject whose lease never expires, one instance
 * can stay published for as long as the host runs.
 */
using System;
using System.Threading;

namespace TELTANOR.OutlookClickToDial.Tray
{
	public interface IApplicationInstanceProxy
	{
		void PrepareDialNumber(string number);
		void ShowAndBringToFront();
	}

	public class ApplicationInstanceProxy : MarshalByRefObject, IApplicationInstanceProxy
	{
		readonly DialNumberForm dialNumberForm;

		public ApplicationInstanceProxy(DialNumberForm dialNumberForm)
		{
			this.dialNumberForm = dialNumberForm;
		}

		public void PrepareDialNumber(string number)
		{
			if (dialNumberForm.InvokeRequired)
			{
				PrepareDialNumberDelegate method = new PrepareDialNumberDelegate(PrepareDialNumber);
				dialNumberForm.Invoke(method, new object[] { number });
			}
			else
			{
				// URL-escaped spaces are restored before the form sees the number; "555%201234"
				// becomes "555 1234".
				string preparedNumber = number.Replace("%20", " ");
				dialNumberForm.PrepareDialNumber(preparedNumber);
			}
		}

		public void ShowAndBringToFront()
		{
			if (dialNumberForm.InvokeRequired)
			{
				ThreadStart method = new ThreadStart(ShowAndBringToFront);
				dialNumberForm.Invoke(method);
			}
			else
			{
				dialNumberForm.ShowAndBringToFront();
			}
		}

		// The lease of this object never expires.
		public override object InitializeLifetimeService()
		{
			return null;
		}

		#region Delegates
		private delegate void PrepareDialNumberDelegate(string number);
		#endregion
	}
}
