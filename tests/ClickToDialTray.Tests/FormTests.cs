/*
 * Drives DialNumberForm and the settings file. Parallel runs are turned off because the tests
 * share the static FilePath, the console, the clipboard and the form's static default instance.
 * The constructor clears the private defaultInstance field by reflection, so that DefaultInstance
 * builds a new form for each test.
 */
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using TELTANOR.OutlookClickToDial.BusinessLogic;
using TELTANOR.OutlookClickToDial.Tray;
using TELTANOR.OutlookClickToDial.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClickToDialTray.Tests
{
	public class FormTests
	{
		private readonly DialNumberForm form;

		public FormTests()
		{
			// Each test builds its form on its own thread.
			typeof(DialNumberForm).GetField("defaultInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			form = DialNumberForm.DefaultInstance;
		}

		internal static void SaveSettings(AppSettings settings)
		{
			// Each call points FilePath at a new temporary file, which is also what DialTests
			// relies on. FilePath is never set back afterwards.
			AppSettings.FilePath = Path.GetTempFileName();
			settings.Save();
		}

		private Control Find(string name)
		{
			// Searches nested controls too. It throws IndexOutOfRangeException when no control has
			// the given name.
			return form.Controls.Find(name, true)[0];
		}

		[Fact]
		public void TheLicenceStandInRefuses()
		{
			// The licence stub reports not activated and zero trial days, so EnsureActivated gives
			// false.
			Assert.False(ActivationHelper.EnsureActivated());
		}

		[Fact]
		public void ProxyCalledFromAnotherThreadFillsTheBoxWithSpacesRestored()
		{
			// DoEvents keeps this thread's messages flowing until the background call ends. Wait
			// then rethrows any exception the call raised.
			form.CreateHandle();
			Task call = Task.Run(() => form.ApplicationInstance.PrepareDialNumber("555%200123"));
			while (!call.IsCompleted)
			{
				Application.DoEvents();
			}
			call.Wait();
			// The %20 in the passed text is expected back as a space.
			Assert.Equal("555 0123", Find("numberTextBox").Text);
		}

		[Fact]
		public void NumberFillsTheBoxAndDialAsByTheSavedRulesAndBlankDisablesDial()
		{
			SaveSettings(new AppSettings { OutboundDialPrefix = "9", TrunkPrefix = "1", HomeAreaCodes = "206" });
			form.PrepareDialNumber("Call 1-312-555-0123 today");
			Assert.Equal("1-312-555-0123", Find("numberTextBox").Text);
			// The text 1-312-555-0123 goes through trunk prefix 1 and is not in area 206, so it is
			// dialled as 9 + 1 + 3125550123.
			Assert.Equal("913125550123", Find("dialAsNumberLabel").Text);
			Assert.True(Find("dialButton").Enabled);

			Find("numberTextBox").Text = " ";
			Assert.Equal("", Find("dialAsNumberLabel").Text);
			Assert.False(Find("dialButton").Enabled);

			Find("numberTextBox").Text = "";
			Clipboard.SetText("Ring 555-0199");
			// After Show, the empty box is expected to be filled with the number found in the
			// clipboard text.
			form.Show();
			form.Hide();
			Assert.Equal("555-0199", Find("numberTextBox").Text);
		}

		[Fact]
		public void RefreshSettingsReadsWhatIsOnDisk()
		{
			SaveSettings(new AppSettings { CmeHostname = "first", Line = 2 });
			AppSettings.RefreshSettings();
			Assert.Equal("first", AppSettings.Current.CmeHostname);

			// Edits the XML on disk directly, to show that RefreshSettings reads the file again
			// rather than keeping the earlier values; Line must still come back as 2.
			File.WriteAllText(AppSettings.FilePath, File.ReadAllText(AppSettings.FilePath).Replace("first", "second"));
			AppSettings.RefreshSettings();
			Assert.Equal("second", AppSettings.Current.CmeHostname);
			Assert.Equal(2, AppSettings.Current.Line);
		}
	}
}
