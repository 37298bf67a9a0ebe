using System.Text.RegularExpressions;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	public static class PhoneNumber
	{
		private static readonly Regex NumberPattern = new Regex(@"[\d+()\-./ ]*\d[\d+()\-./ ]*");

		/// <summary>
		/// The first run of phone-number characters in the text that holds a digit, trimmed; empty
		/// when the text holds no digit.
		/// </summary>
		public static string ExtractNumbers(string text)
		{
			return NumberPattern.Match(text).Value.Trim();
		}
	}
}
