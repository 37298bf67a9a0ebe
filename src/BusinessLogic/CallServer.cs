using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	/// <summary>
	/// The call server that the IP phones are registered with, asked through its XML interface.
	/// </summary>
	public class CallServer
	{
		private readonly string hostname;
		private readonly string username;
		private readonly string password;

		public CallServer(string hostname, string username, string password)
		{
			this.hostname = hostname;
			this.username = username;
			this.password = password;
		}

		/// <summary>
		/// The address of the phone with this MAC address (written with or without ':', '-' or '.'),
		/// or null when the server knows none.
		/// </summary>
		public IPAddress FindIPPhoneIPAddress(string macAddress)
		{
			string deviceName = "SEP" + Regex.Replace(macAddress, "[:.-]", string.Empty).ToUpperInvariant();
			XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
			XElement envelope = new XElement(soap + "Envelope",
				new XElement(soap + "Body",
					new XElement("ISgetDevice",
						new XElement("ISkey", new XElement("type", "name"), new XElement("value", deviceName)))));

			XElement reply = IPPhone.Post(string.Format("http://{0}/ios_xml_app/cme", hostname), username, password,
				"text/xml", envelope.ToString(SaveOptions.DisableFormatting));
			string address = reply.Descendants()
				.Where(device => device.Name.LocalName == "ISDevice" &&
					(string)device.Elements().FirstOrDefault(e => e.Name.LocalName == "ISDevName") == deviceName)
				.Select(device => (string)device.Elements().FirstOrDefault(e => e.Name.LocalName == "ISDevIPAddr"))
				.FirstOrDefault();
			IPAddress ipAddress;
			return IPAddress.TryParse(address ?? string.Empty, out ipAddress) ? ipAddress : null;
		}
	}
}
