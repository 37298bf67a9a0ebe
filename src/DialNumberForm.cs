/*
 * Runs the single Dial Number window and its tray icon. The window fills its number from a caller
 * or the clipboard, previews the normalized form and hands the text to DialHelper. The form is
 * created lazily through DefaultInstance and owns the ApplicationInstanceProxy that other
 * processes call. A user close only hides the window; application exit, Task Manager or shutdown
 * really close it, which hides the icon, exits the application and clears the default instance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TELTANOR.OutlookClickToDial.BusinessLogic;
using TELTANOR.OutlookClickToDial.Windows.Forms;
using TELTANOR.Components.Activation.Windows.Forms;

namespace TELTANOR.OutlookClickToDial.Tray
{
	public partial class DialNumberForm : Form
	{
		#region Fields

		/// <summary>
		/// Cleared in OnClosed, so the next DefaultInstance access builds a new form.
		/// </summary>
		private static DialNumberForm defaultInstance;

		#endregion

		#region Constructors

		private DialNumberForm()
		{
			InitializeComponent();
			ApplicationInstance = new ApplicationInstanceProxy(this);
		}

		#endregion

		#region Properties

		public static DialNumberForm DefaultInstance
		{
			get
			{
				if (defaultInstance == null)
				{
					defaultInstance = new DialNumberForm();
				}
				return defaultInstance;
			}
		}

		public ApplicationInstanceProxy ApplicationInstance
		{
			get; private set;
		}

		#endregion

		#region Methods

		/// <summary>
		/// The tray Options item stays disabled while the modal dialog is open, so a second copy
		/// cannot be opened. The preview is recomputed only when the dialog returns OK.
		/// </summary>
		private void ShowOptionsDialog()
		{
			optionsToolStripMenuItem.Enabled = false;
			using (OptionsForm form = new OptionsForm())
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					// Settings could've changed
					ShowNormalizedNumber();
				}
			}
			optionsToolStripMenuItem.Enabled = true;
		}

		/// <summary>
		/// Uses the same refreshed settings as DialHelper.Dial, so the label shows what would be
		/// sent for this text.
		/// </summary>
		private void ShowNormalizedNumber()
		{
			if (!string.IsNullOrWhiteSpace(numberTextBox.Text))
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
				string normalizedNumber = normalizer.NormalizeNumber(numberTextBox.Text);
				dialAsNumberLabel.Text = normalizedNumber;
			}
			else
			{
				dialAsNumberLabel.Text = string.Empty;
			}
		}

		/// <summary>
		/// A null number means read the clipboard; a blank extraction result leaves the box
		/// unchanged.
		/// </summary>
		public void PrepareDialNumber(string number)
		{
			if (number != null)
			{
				string preparedNumber = TELTANOR.OutlookClickToDial.BusinessLogic.PhoneNumber.ExtractNumbers(number);
				if (!string.IsNullOrWhiteSpace(preparedNumber))
				{
					numberTextBox.Text = preparedNumber;
				}
			}
			else
			{
				// GetText throws ExternalException while another program holds the clipboard; the
				// read is then skipped.
				try
				{
					string clipText = Clipboard.GetText();
					if (clipText.Length > 0)
					{
						string preparedNumber = TELTANOR.OutlookClickToDial.BusinessLogic.PhoneNumber.ExtractNumbers(clipText);
						if (!string.IsNullOrWhiteSpace(preparedNumber))
						{
							numberTextBox.Text = preparedNumber;
						}
					}
				}
				catch (ExternalException)
				{
					// Clipboard currently open
				}
			}
		}

		public void ShowAndBringToFront()
		{
			// Null shows nothing, true shows the window, false shows the license error.
			bool? ensureActivated = ActivationHelper.EnsureActivated();
			if (ensureActivated != null)
			{
				if (ensureActivated.Value)
				{
					// Ensure form is properly focused
					// The following method calls do not raise exceptions when
					// placing the window in the foreground.
					NativeMethods.SetForegroundWindow(new HandleRef(this, Handle));
					Show();
					BringToFront();
					Focus();
					numberTextBox.Focus();
					numberTextBox.SelectionStart = numberTextBox.Text.Length;
				}
				else
				{
					ActivationHelper.ShowLicenseError();
				}
			}
		}

		/// <summary>
		/// Lets startup create the window handle without showing the form, so Invoke from the proxy
		/// works while it stays hidden.
		/// </summary>
		public new void CreateHandle()
		{
			base.CreateHandle();
		}

		#endregion

		#region Event Handlers

		private void DialNumberForm_Load(object sender, EventArgs e)
		{
			// Default to showing at bottom right
			Rectangle workingRectangle = Screen.FromControl(this).WorkingArea;
			// Eight pixels in from the working area's edges; a right edge of 1920 with Width 296
			// gives Left 1616.
			Left = workingRectangle.Right - Width - 8;
			Top = workingRectangle.Bottom - Height - 8;
		}

		private void DialNumberForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.ApplicationExitCall &&
				e.CloseReason != CloseReason.TaskManagerClosing &&
				e.CloseReason != CloseReason.WindowsShutDown)
			{
				// Other reasons, such as the title bar button, are cancelled and the window
				// hidden, keeping the tray icon and proxy alive.
				e.Cancel = true;
				Hide();
			}
		}

		private void DialNumberForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			notifyIcon.Visible = false;
			Application.Exit();
		}

		private void DialNumberForm_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
			{
				// Only an empty box is filled from the clipboard, so a typed or passed-in number
				// is kept.
				if (numberTextBox.Text.Length == 0)
				{
					PrepareDialNumber(null); // Grab text off clipboard
				}
			}
		}

		private void dialButton_Click(object sender, EventArgs e)
		{
			DialHelper.Dial(numberTextBox.Text);
		}

		private void optionsButton_Click(object sender, EventArgs e)
		{
			ShowOptionsDialog();
		}

		private void numberTextBox_TextChanged(object sender, EventArgs e)
		{
			ShowNormalizedNumber();
			dialButton.Enabled = !string.IsNullOrWhiteSpace(numberTextBox.Text);
		}

		private void notifyIcon_DoubleClick(object sender, EventArgs e)
		{
			ShowAndBringToFront();
		}

		private void dialNumberToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowAndBringToFront();
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowOptionsDialog();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutDialog about = new AboutDialog(ActivationHelper.ActivationWizard)
			{
				AutoUpdateProductName = "Cick to Dial",
				ShowCheckForUpdate = true
			};
			about.ShowDialog();
			about.Dispose();

			// Close if trial expires
			if (!ActivationHelper.ActivationWizard.ActivationService.ActivationProduct.IsActivated &&
				ActivationHelper.ActivationWizard.ActivationService.ActivationProduct.DaysRemaining == 0)
			{
				Close();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		#endregion

		#region Basic Form Overrides

		protected override void OnClosed(EventArgs e)
		{
			defaultInstance = null;
			base.OnClosed(e);
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Escape without modifiers hides the window instead of closing it.
			if (ModifierKeys == Keys.None && keyData == Keys.Escape)
			{
				Hide();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		#endregion

	}
}
