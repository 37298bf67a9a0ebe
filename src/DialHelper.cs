/*
 * Normalizes a number with the current settings and dials it on an IP phone. The phone is reached
 * either directly by its configured hostname or at the IP address the call server reports for the
 * phone's MAC address. Settings are refreshed on every call, so edits made in the options dialog
 * apply to the next dial. Missing connection settings lead to a prompt offering the options
 * dialog. Phone communication failures are shown in an error box rather than thrown to the caller.
 */
using System.Net;
using TELTANOR.OutlookClickToDial.BusinessLogic;
using TELTANOR.OutlookClickToDial.Windows.Forms;

namespace TELTANOR.OutlookClickToDial.Tray
{
	internal static class DialHelper
	{
		public static void Dial(string number)
		{
			AppSettings.RefreshSettings();
			PhoneNumberNormalizer normalizer = new PhoneNumberNormalizer(
				AppSettings.Current.EnableE164Dialing,
				AppSettings.Current.OutboundDialPrefix, 
				AppSettings.Current.InternationalDialPrefix,
				AppSettings.Current.HomeCountryCode, 
				AppSettings.Current.TrunkPrefix, 
				AppSettings.Current.HomeAreaCodes,
				AppSettings.Current.NationalSpecialNumberPrefix, 
				AppSettings.Current.PrependHomeCountryCode, 
				AppSettings.Current.PrependHomeAreaCode);
			string normalizedNumber = normalizer.NormalizeNumber(number);

			if (AppSettings.Current.ConnectDirectlyToIPPhone)
			{
				// Hostname, username and password must all be non-empty; any empty one goes to the
				// configuration prompt instead.
				if (!(string.IsNullOrEmpty(AppSettings.Current.IPPhoneHostname) ||
					string.IsNullOrEmpty(AppSettings.Current.IPPhoneUsername) ||
					string.IsNullOrEmpty(AppSettings.Current.IPPhonePassword)))
				{
					IPPhone phone = new IPPhone(AppSettings.Current.IPPhoneHostname,
						AppSettings.Current.IPPhoneUsername, AppSettings.Current.IPPhonePassword);
					try
					{
						// A Line of zero or less is sent as null rather than a line number; a Line
						// of 2 is passed as 2.
						phone.Dial(normalizedNumber,
							AppSettings.Current.Line > 0 ? AppSettings.Current.Line : null);
					}
					catch (PhoneCommunicationException ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message + "Details: " + ex.ToString(),
							System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
				else
				{
					PromptOptionsNotConfigured();
				}
			}
			else
			{
				// This path checks the MAC address and call server credentials; the phone username
				// and password are passed on without a check.
				if (!(string.IsNullOrEmpty(AppSettings.Current.IPPhoneMacAddress) ||
					string.IsNullOrEmpty(AppSettings.Current.CmeHostname) ||
					string.IsNullOrEmpty(AppSettings.Current.CmeXmlUsername) ||
					string.IsNullOrEmpty(AppSettings.Current.CmeXmlPassword)))
				{
					CallServer callServer = new CallServer(
						AppSettings.Current.CmeHostname, AppSettings.Current.CmeXmlUsername, AppSettings.Current.CmeXmlPassword);
					try
					{
						IPAddress ipPhoneAddress = callServer.FindIPPhoneIPAddress(AppSettings.Current.IPPhoneMacAddress);
						// When the call server returns no address for the MAC, nothing is dialed
						// and no message is shown.
						if (ipPhoneAddress != null)
						{
							IPPhone phone = new IPPhone(ipPhoneAddress.ToString(),
								AppSettings.Current.IPPhoneUsername, AppSettings.Current.IPPhonePassword);
							phone.Dial(normalizedNumber,
								AppSettings.Current.Line > 0 ? AppSettings.Current.Line : null);
						}
					}
					catch (PhoneCommunicationException ex)
					{
						System.Windows.Forms.MessageBox.Show(ex.Message + "Details: " + ex.ToString(),
							System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
					}
				}
				else
				{
					PromptOptionsNotConfigured();
				}
			}
		}

		/// <summary>
		/// Answering No returns without dialing, and the number is not dialed after the options
		/// dialog closes either.
		/// </summary>
		private static void PromptOptionsNotConfigured()
		{
			System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(
				"IP Phone Dialing Options are not configured. Would you like to configure them now?",
				System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.YesNo,
				System.Windows.Forms.MessageBoxIcon.Question);
			if (result == System.Windows.Forms.DialogResult.Yes)
			{
				using (OptionsForm form = new OptionsForm())
				{
					form.ShowDialog();
				}
			}
		}
	}
}
