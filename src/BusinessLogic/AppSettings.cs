/*
 * Holds the dialling, IP-phone and call-server settings as public properties that XmlSerializer
 * writes to one file and reads back, and that a PropertyGrid can show grouped by category. Load
 * builds a new instance from the file, or an empty one when there is no file. Save writes this
 * instance, creating the folder first. RefreshSettings replaces the shared Current with a fresh
 * Load. FilePath is a writable static, so every Load and Save uses whatever path it holds at the
 * moment of the call.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	/// <summary>
	/// The user's settings, kept in one XML file under the user's application-data folder. No file
	/// means empty defaults.
	/// </summary>
	public class AppSettings
	{
		/// <summary>
		/// A PropertyGrid shows properties that share one of these category names under a single
		/// heading.
		/// </summary>
		private const string DialingRulesCategory = "Dialing rules";
		private const string IPPhoneCategory = "IP phone";
		private const string CallServerCategory = "Call server";

		/// <summary>
		/// Not readonly: assigning it redirects every later Load and Save. By default it points to
		/// Settings.xml in a Click to Dial folder under the roaming application-data folder.
		/// </summary>
		internal static string FilePath = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Click to Dial", "Settings.xml");

		/// <summary>
		/// Only RefreshSettings sets this, so it is null until RefreshSettings is first called.
		/// </summary>
		public static AppSettings Current { get; private set; }

		[Category(DialingRulesCategory), Description("Dial the number as + country code and number (E.164).")]
		public bool EnableE164Dialing { get; set; }

		[Category(DialingRulesCategory), Description("Dialled before every outside number, e.g. 9.")]
		public string OutboundDialPrefix { get; set; }

		[Category(DialingRulesCategory), Description("Dialled before a number abroad, e.g. 011 or 00.")]
		public string InternationalDialPrefix { get; set; }

		[Category(DialingRulesCategory), Description("The country code of this phone, e.g. 1.")]
		public string HomeCountryCode { get; set; }

		[Category(DialingRulesCategory), Description("Dialled before a national number outside the home area, e.g. 1 or 0.")]
		public string TrunkPrefix { get; set; }

		[Category(DialingRulesCategory), Description("The local area codes, comma separated; the first is this phone's own.")]
		public string HomeAreaCodes { get; set; }

		[Category(DialingRulesCategory), Description("Numbers starting with this are dialled as they are, e.g. 1800.")]
		public string NationalSpecialNumberPrefix { get; set; }

		[Category(DialingRulesCategory), Description("With E.164 dialling, put the home country code before national numbers.")]
		public bool PrependHomeCountryCode { get; set; }

		[Category(DialingRulesCategory), Description("Put the home area code before numbers given without one, and keep it on local calls.")]
		public bool PrependHomeAreaCode { get; set; }

		[Category(IPPhoneCategory), Description("Dial through the phone's address below, not by asking the call server.")]
		public bool ConnectDirectlyToIPPhone { get; set; }

		[Category(IPPhoneCategory)]
		public string IPPhoneHostname { get; set; }

		[Category(IPPhoneCategory)]
		public string IPPhoneUsername { get; set; }

		[Category(IPPhoneCategory), PasswordPropertyText(true)]
		public string IPPhonePassword { get; set; }

		[Category(IPPhoneCategory)]
		public string IPPhoneMacAddress { get; set; }

		[Category(IPPhoneCategory), Description("The line to dial on; 0 for the phone's default.")]
		public int Line { get; set; }

		[Category(CallServerCategory)]
		public string CmeHostname { get; set; }

		[Category(CallServerCategory)]
		public string CmeXmlUsername { get; set; }

		[Category(CallServerCategory), PasswordPropertyText(true)]
		public string CmeXmlPassword { get; set; }

		/// <summary>
		/// Reads the saved settings again into Current.
		/// </summary>
		public static void RefreshSettings()
		{
			Current = Load();
		}

		/// <summary>
		/// Each call reads the file again and returns a separate instance. With no file, strings
		/// are null, flags are false and Line is 0. A file that exists but cannot be deserialized
		/// makes Deserialize throw InvalidOperationException, and nothing here catches it.
		/// </summary>
		public static AppSettings Load()
		{
			if (!File.Exists(FilePath))
			{
				return new AppSettings();
			}
			using (FileStream stream = File.OpenRead(FilePath))
			{
				return (AppSettings)new XmlSerializer(typeof(AppSettings)).Deserialize(stream);
			}
		}

		public void Save()
		{
			// File.Create fails when the folder is missing, so the folder is created first;
			// CreateDirectory does nothing when the folder already exists.
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			// File.Create truncates an existing file, so the saved XML holds only this instance's
			// values.
			using (FileStream stream = File.Create(FilePath))
			{
				new XmlSerializer(typeof(AppSettings)).Serialize(stream, this);
			}
		}
	}
}
