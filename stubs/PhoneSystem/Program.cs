// Stand-in for the IP phones and their call server, which are devices: not the real thing. It plays
// the call server's XML interface on the address it is given and, for each MAC=ADDRESS, a phone's
// HTTP push interface on ADDRESS (port 80 unless one is given). Every answer is computed from the
// request and the table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace PhoneSystem
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.WriteLine("usage: PhoneSystem HOST:PORT USERNAME PASSWORD [MAC=ADDRESS ...]");
				return;
			}
			Start(args);
			Console.WriteLine("call server on {0}; phones: {1}", args[0], string.Join(" ", args.Skip(3)));
			Thread.Sleep(Timeout.Infinite);
		}

		/// <summary>
		/// Starts the call server and the phones; stopping the returned listeners ends them.
		/// </summary>
		public static List<HttpListener> Start(string[] args)
		{
			string authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(args[1] + ":" + args[2]));
			Dictionary<string, string> devices = args.Skip(3).Select(entry => entry.Split('='))
				.ToDictionary(entry => "SEP" + entry[0].Replace(":", "").Replace("-", "").Replace(".", "").ToUpperInvariant(),
					entry => entry[1]);
			List<HttpListener> listeners = new List<HttpListener>
			{
				Listen(args[0], authorization, body => CallServer(body, devices))
			};
			foreach (string address in devices.Values.Distinct())
			{
				listeners.Add(Listen(address, authorization, body => Phone(address, body)));
			}
			return listeners;
		}

		private static HttpListener Listen(string hostAndPort, string authorization, Func<string, string> answer)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://" + hostAndPort + "/");
			listener.Start();
			new Thread(() =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try
					{
						context = listener.GetContext();
					}
					catch (HttpListenerException)
					{
						return;
					}
					using (HttpListenerResponse response = context.Response)
					{
						if (context.Request.Headers["Authorization"] != authorization)
						{
							response.StatusCode = 401;
							response.AddHeader("WWW-Authenticate", "Basic realm=\"PhoneSystem\"");
							continue;
						}
						string body = new StreamReader(context.Request.InputStream).ReadToEnd();
						byte[] data = Encoding.UTF8.GetBytes(answer(body));
						response.ContentType = "text/xml";
						response.OutputStream.Write(data, 0, data.Length);
					}
				}
			}) { IsBackground = true }.Start();
			return listener;
		}

		/// <summary>
		/// The call server: the device of the asked name from the table, or none.
		/// </summary>
		private static string CallServer(string body, Dictionary<string, string> devices)
		{
			string name = XElement.Parse(body).Descendants("value").Select(value => value.Value).FirstOrDefault() ?? "";
			XElement reply = new XElement("ISgetDeviceResponse");
			if (devices.ContainsKey(name))
			{
				reply.Add(new XElement("ISDevice", new XElement("ISDevName", name), new XElement("ISDevIPAddr", devices[name])));
			}
			XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
			return new XElement(soap + "Envelope", new XElement(soap + "Body", reply)).ToString();
		}

		/// <summary>
		/// A phone: carries out each ExecuteItem, Status 0 for a dial or a line key, 1 for a URL it does not know.
		/// </summary>
		private static string Phone(string address, string body)
		{
			XElement execute = XElement.Parse(WebUtility.UrlDecode(body.Substring(body.IndexOf('=') + 1)));
			XElement reply = new XElement("CiscoIPPhoneResponse");
			string line = null;
			foreach (string url in execute.Elements("ExecuteItem").Select(item => (string)item.Attribute("URL")))
			{
				string status = "0";
				if (url.StartsWith("Key:Line"))
				{
					line = url.Substring("Key:Line".Length);
				}
				else if (url.StartsWith("Dial:"))
				{
					Console.WriteLine("{0}: dialled {1}{2}", address, url.Substring("Dial:".Length),
						line == null ? "" : " on line " + line);
				}
				else
				{
					status = "1";
				}
				reply.Add(new XElement("ResponseItem", new XAttribute("URL", url), new XAttribute("Data", ""),
					new XAttribute("Status", status)));
			}
			return reply.ToString();
		}
	}
}
