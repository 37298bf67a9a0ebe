using TELTANOR.OutlookClickToDial.BusinessLogic;
using Xunit;

namespace ClickToDialTray.Tests
{
	public class NumberTests
	{
		[Theory]
		[InlineData("Call me at +1 (312) 555-0123 today", "+1 (312) 555-0123")]
		[InlineData("no number here", "")]
		public void ExtractNumbersFindsTheFirstNumber(string text, string expected)
		{
			Assert.Equal(expected, PhoneNumber.ExtractNumbers(text));
		}

		[Theory]
		[InlineData(false, "+1 (206) 555-0123", "95550123")] // home country, local area
		[InlineData(false, "+1 (312) 555-0123", "913125550123")] // home country, other area
		[InlineData(false, "011 44 20 7946 0958", "9011442079460958")] // international prefix
		[InlineData(false, "1-312-555-0123", "913125550123")] // trunk prefix
		[InlineData(false, "1-800-555-0100", "918005550100")] // special number
		[InlineData(false, "4567", "4567")] // extension
		[InlineData(true, "+44 20 7946 0958", "+442079460958")] // E.164 international
		[InlineData(true, "1-312-555-0123", "+13125550123")] // E.164 national
		[InlineData(true, "555-0123", "+12065550123")] // home area code prepended
		[InlineData(true, "1-800-555-0100", "918005550100")] // special number in E.164 too
		public void NormalizeNumberFollowsTheDialingRules(bool e164AndPrepends, string number, string expected)
		{
			PhoneNumberNormalizer normalizer = new PhoneNumberNormalizer(e164AndPrepends, "9", "011", "1", "1",
				"206, 425", "1800", e164AndPrepends, e164AndPrepends);
			Assert.Equal(expected, normalizer.NormalizeNumber(number));
		}
	}
}
