using System.Windows.Forms;

namespace TELTANOR.OutlookClickToDial.Windows.Forms
{
	/// <summary>
	/// The box a phone number is typed or pasted into.
	/// </summary>
	public class PhoneNumberTextBox : TextBox
	{
	}
}
