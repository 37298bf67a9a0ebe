/*
 * Reduces a written number to its digits and decides whether it is international, from a leading +
 * or the international dial prefix. It then applies one rule: E.164 form, stripping the home
 * country code, dialling a special number as it is, stripping the trunk prefix, or adding the home
 * area code. National numbers go through NormalizeNationalNumber. That method writes them in E.164
 * form, dials them as local calls (keeping or dropping the area code), or dials them as long
 * distance with the trunk prefix. All rules are fixed when the object is constructed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	/// <summary>
	/// Turns a number as it was written into the string the phone dials, by the dialling rules.
	/// </summary>
	public class PhoneNumberNormalizer
	{
		private readonly bool enableE164Dialing;
		private readonly string outboundDialPrefix;
		private readonly string internationalDialPrefix;
		private readonly string homeCountryCode;
		private readonly string trunkPrefix;
		private readonly string[] homeAreaCodes;
		private readonly string nationalSpecialNumberPrefix;
		private readonly bool prependHomeCountryCode;
		private readonly bool prependHomeAreaCode;

		/// <summary>
		/// Null outbound prefix, country code and trunk prefix become empty strings. The
		/// international and special prefixes may stay null, because StartsWith treats a null
		/// prefix as never matching.
		/// </summary>
		public PhoneNumberNormalizer(bool enableE164Dialing, string outboundDialPrefix, string internationalDialPrefix,
			string homeCountryCode, string trunkPrefix, string homeAreaCodes, string nationalSpecialNumberPrefix,
			bool prependHomeCountryCode, bool prependHomeAreaCode)
		{
			this.enableE164Dialing = enableE164Dialing;
			this.outboundDialPrefix = outboundDialPrefix ?? string.Empty;
			this.internationalDialPrefix = internationalDialPrefix;
			this.homeCountryCode = homeCountryCode ?? string.Empty;
			this.trunkPrefix = trunkPrefix ?? string.Empty;
			// For example, "206, 425" gives {"206", "425"}, and null or "" gives an empty array,
			// which switches off the area-code rules.
			this.homeAreaCodes = (homeAreaCodes ?? string.Empty).Split(',')
				.Select(code => code.Trim()).Where(code => code.Length > 0).ToArray();
			this.nationalSpecialNumberPrefix = nationalSpecialNumberPrefix;
			this.prependHomeCountryCode = prependHomeCountryCode;
			this.prependHomeAreaCode = prependHomeAreaCode;
		}

		public string NormalizeNumber(string number)
		{
			// For example, "(555) 0123" gives "5550123"; text with no digit gives "".
			string digits = Regex.Replace(number, @"\D", string.Empty);
			if (digits.Length == 0)
			{
				return string.Empty;
			}

			// The + must be checked on the raw text, because removing every non-digit has already
			// dropped it.
			bool international = number.Trim().StartsWith("+");
			if (!international && StartsWith(digits, internationalDialPrefix))
			{
				international = true;
				digits = digits.Substring(internationalDialPrefix.Length);
			}

			if (international)
			{
				if (enableE164Dialing)
				{
					return "+" + digits;
				}
				// For example, "+1 (312) 555-0123" with E.164 off gives 13125550123. Removing
				// country code 1 leaves 3125550123, which NormalizeNationalNumber dials as 9 + 1 +
				// 3125550123.
				if (StartsWith(digits, homeCountryCode))
				{
					return NormalizeNationalNumber(digits.Substring(homeCountryCode.Length));
				}
				return outboundDialPrefix + internationalDialPrefix + digits;
			}

			// This test comes before the trunk test and ignores E.164. With special prefix 1800,
			// "1-800-555-0100" gives 9 + 18005550100.
			if (StartsWith(digits, nationalSpecialNumberPrefix))
			{
				return outboundDialPrefix + digits;
			}
			if (StartsWith(digits, trunkPrefix))
			{
				return NormalizeNationalNumber(digits.Substring(trunkPrefix.Length));
			}
			// Reached only when no prefix matched. For example, "555-0123" with area codes 206 and
			// 425 becomes 2065550123.
			if (prependHomeAreaCode && homeAreaCodes.Length > 0)
			{
				return NormalizeNationalNumber(homeAreaCodes[0] + digits);
			}
			// An extension, or a number given as it is dialled
			return digits;
		}

		private string NormalizeNationalNumber(string number)
		{
			if (enableE164Dialing && prependHomeCountryCode)
			{
				return "+" + homeCountryCode + number;
			}
			// The first listed code that prefixes the number wins, and a match makes the call
			// local.
			string areaCode = homeAreaCodes.FirstOrDefault(code => StartsWith(number, code));
			if (areaCode != null)
			{
				// A local call
				return outboundDialPrefix + (prependHomeAreaCode ? number : number.Substring(areaCode.Length));
			}
			return outboundDialPrefix + trunkPrefix + number;
		}

		/// <summary>
		/// A null or empty prefix never matches, so leaving a setting blank switches its rule off.
		/// </summary>
		private static bool StartsWith(string digits, string prefix)
		{
			return !string.IsNullOrEmpty(prefix) && digits.StartsWith(prefix, StringComparison.Ordinal);
		}
	}
}
