using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace TELTANOR.OutlookClickToDial.BusinessLogic
{
	/// <summary>
	/// An IP phone, commanded through its HTTP push interface.
	/// </summary>
	public class IPPhone
	{
		private readonly string hostname;
		private readonly string username;
		private readonly string password;

		public IPPhone(string hostname, string username, string password)
		{
			this.hostname = hostname;
			this.username = username;
			this.password = password;
		}

		/// <summary>
		/// Has the phone dial the number, on the given line when there is one.
		/// </summary>
		public void Dial(string number, int? line)
		{
			XElement execute = new XElement("CiscoIPPhoneExecute");
			if (line.HasValue)
			{
				execute.Add(new XElement("ExecuteItem", new XAttribute("URL", "Key:Line" + line.Value)));
			}
			execute.Add(new XElement("ExecuteItem", new XAttribute("URL", "Dial:" + number)));

			XElement reply = Post(string.Format("http://{0}/CGI/Execute", hostname), username, password,
				"application/x-www-form-urlencoded",
				"XML=" + Uri.EscapeDataString(execute.ToString(SaveOptions.DisableFormatting)));
			if (reply.Name == "CiscoIPPhoneError")
			{
				throw new PhoneCommunicationException(string.Format(
					"The IP phone answered error {0}. ", (string)reply.Attribute("Number")));
			}
			if (reply.Name != "CiscoIPPhoneResponse" ||
				reply.Elements("ResponseItem").Any(item => (string)item.Attribute("Status") != "0"))
			{
				throw new PhoneCommunicationException("The IP phone did not carry out the dial. ");
			}
		}

		/// <summary>
		/// Posts the body with Basic authentication and reads the XML reply. A refused connection,
		/// an HTTP error or an unreadable reply throws PhoneCommunicationException.
		/// </summary>
		internal static XElement Post(string url, string username, string password, string contentType, string body)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "POST";
				request.ContentType = contentType;
				request.Headers[HttpRequestHeader.Authorization] = "Basic " +
					Convert.ToBase64String(Encoding.UTF8.GetBytes(username + ":" + password));
				byte[] data = Encoding.UTF8.GetBytes(body);
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(data, 0, data.Length);
				}
				using (WebResponse response = request.GetResponse())
				using (Stream stream = response.GetResponseStream())
				{
					return XElement.Load(stream);
				}
			}
			catch (WebException ex)
			{
				throw new PhoneCommunicationException(string.Format("The request to {0} failed: {1} ", url, ex.Message), ex);
			}
			catch (XmlException ex)
			{
				throw new PhoneCommunicationException(string.Format("{0} gave an unreadable reply. ", url), ex);
			}
		}
	}
}
