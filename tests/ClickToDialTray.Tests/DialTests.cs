using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using TELTANOR.OutlookClickToDial.BusinessLogic;
using TELTANOR.OutlookClickToDial.Tray;
using Xunit;

namespace ClickToDialTray.Tests
{
	/// <summary>
	/// Dials through the phone and call-server stand-in on loopback; the phone listens on 127.0.0.2:80.
	/// </summary>
	public class DialTests : IDisposable
	{
		private readonly StringWriter printed = new StringWriter();
		private readonly TextWriter console = Console.Out;
		private readonly List<HttpListener> phoneSystem;

		public DialTests()
		{
			Console.SetOut(TextWriter.Synchronized(printed));
			phoneSystem = PhoneSystem.Program.Start(new[] { "127.0.0.1:18081", "admin", "secret", "00:11:22:aa:bb:cc=127.0.0.2" });
		}

		public void Dispose()
		{
			phoneSystem.ForEach(listener => listener.Close());
			Console.SetOut(console);
		}

		private static AppSettings Rules()
		{
			return new AppSettings { OutboundDialPrefix = "9", TrunkPrefix = "1", HomeAreaCodes = "206",
				IPPhoneUsername = "admin", IPPhonePassword = "secret" };
		}

		[Fact]
		public void DirectDialReachesThePhoneOnTheSetLine()
		{
			AppSettings settings = Rules();
			settings.ConnectDirectlyToIPPhone = true;
			settings.IPPhoneHostname = "127.0.0.2";
			settings.Line = 2;
			FormTests.SaveSettings(settings);
			DialHelper.Dial("1-312-555-0123");
			// The digits 13125550123 start with trunk prefix 1, which leaves 3125550123. That is
			// not area 206, so the phone dials 9 + 1 + 3125550123.
			Assert.Equal("127.0.0.2: dialled 913125550123 on line 2", printed.ToString().Trim());
		}

		[Fact]
		public void CallServerDialReachesThePhoneOfTheMacOnly()
		{
			AppSettings settings = Rules();
			settings.CmeHostname = "127.0.0.1:18081";
			settings.CmeXmlUsername = "admin";
			settings.CmeXmlPassword = "secret";
			settings.IPPhoneMacAddress = "0000.1111.2222";
			FormTests.SaveSettings(settings);
			DialHelper.Dial("555-0123");
			// The call server knows no device for this MAC, so no phone prints anything.
			Assert.Equal("", printed.ToString());

			settings.IPPhoneMacAddress = "00-11-22-AA-BB-CC";
			FormTests.SaveSettings(settings);
			DialHelper.Dial("555-0123");
			// 5550123 matches no prefix, and PrependHomeAreaCode is false, so it is dialled as it
			// is.
			Assert.Equal("127.0.0.2: dialled 5550123", printed.ToString().Trim());
		}

		[Fact]
		public void RefusalsAndClosedPortsThrowPhoneCommunicationException()
		{
			// The wrong password gets HTTP 401, and nothing listens on port 18082; each failure
			// reaches the caller as PhoneCommunicationException.
			Assert.Throws<PhoneCommunicationException>(() => new IPPhone("127.0.0.2", "admin", "wrong").Dial("4567", null));
			Assert.Throws<PhoneCommunicationException>(() =>
				new CallServer("127.0.0.1:18082", "admin", "secret").FindIPPhoneIPAddress("001122AABBCC"));
		}
	}
}
