using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Threading;
using System.Security.Principal;
using System.Windows.Forms;
using TELTANOR.OutlookClickToDial.Windows.Forms;
using TELTANOR.Components.Windows.Forms;

namespace TELTANOR.OutlookClickToDial.Tray
{
	static class Program
	{
		private const string MutexGuid = "{867d46bf-95de-46a1-94b5-527c400870fa}";

		private static ObjRef remoteObjectRef;

		[STAThread]
		public static void Main()
		{
			DisplayScaling.EnableHighDpiSupport();

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Get command-line arguments
			string[] args = Environment.GetCommandLineArgs();

			string number = null; // filled in if a number was given
			bool background = false; // whether or not to not display the Dial Number form
			if (args.Length > 1)
			{
				// The argument is lowercased, so the scheme checks also match "TEL:" and the
				// number is lowercased too.
				string arg = args[1].ToLower();
				string specifiedNumber;
				if (arg == "/background")
				{
					// Starts without the Dial form
					background = true;
					specifiedNumber = (args.Length > 2) ? args[2].ToLower() : null;
				}
				else
				{
					specifiedNumber = arg;
				}

				if (specifiedNumber != null)
				{
					// Parse protocol schemes
					if (specifiedNumber.StartsWith("tel:") || specifiedNumber.StartsWith("callto:"))
					{
						// Takes everything after the first colon, e.g. "callto:+1 555" gives "+1
						// 555". A bare "tel:" leaves number null.
						int colonIndex = specifiedNumber.IndexOf(':');
						if (colonIndex < specifiedNumber.Length - 1)
						{
							number = specifiedNumber.Substring(colonIndex + 1, specifiedNumber.Length - colonIndex - 1);
						}
					}
					else
					{
						number = specifiedNumber;
					}
				}
			}

			// Multiple instances shouldn't run at the same time
			bool mutexGranted;
			using (Mutex mutex = new Mutex(false, MutexGuid, out mutexGranted))
			{
				// Inter-process messaging needs to be unique per user
				NTAccount account = new NTAccount(Environment.UserDomainName, Environment.UserName);
				// Mono maps no user accounts; there the user name keeps the channel unique per user.
				SecurityIdentifier sid = null;
				try
				{
					sid = account.Translate(typeof(SecurityIdentifier)) as SecurityIdentifier;
				}
				catch (IdentityNotMappedException)
				{
				}
				string channelName = string.Format("ClickToDialTray-{0}", (object)sid ?? Environment.UserName);
				IpcServerChannel channel = null;
				try
				{
					if (mutexGranted)
					{
						// This is the main process
						Dictionary<string, object> properties = new Dictionary<string, object>();
						properties.Add("portName", channelName);
						properties.Add("exclusiveAddressUse", false);
						// Limits connections to the current user's account.
						if (sid != null)
						{
							properties.Add("authorizedGroup", sid.Translate(typeof(NTAccount)).Value);
						}

						// Register IPC channel
						channel = ChannelServices.GetChannel(channelName) as IpcServerChannel;
						// Reuses a channel with this name if one is already registered.
						if (channel == null)
						{
							channel = new IpcServerChannel(properties, null);
							ChannelServices.RegisterChannel(channel, false);
						}

						string uri = string.Format("ipc://{0}/ApplicationInstanceProxy", channelName);
						RemotingConfiguration.RegisterWellKnownServiceType(typeof(IApplicationInstanceProxy),
							uri, WellKnownObjectMode.Singleton);

						if (number != null)
						{
							// The proxy restores URL-escaped spaces, as for a second launch.
							DialNumberForm.DefaultInstance.ApplicationInstance.PrepareDialNumber(number);
							DialNumberForm.DefaultInstance.ShowAndBringToFront();
						}
						else
						{
							if (background)
							{
								// Creates the handle without showing the form, so later remote
								// calls can Invoke.
								DialNumberForm.DefaultInstance.CreateHandle();
							}
							else
							{
								DialNumberForm.DefaultInstance.ShowAndBringToFront();
							}
						}

						// Published after the form is set up. The client connects by this
						// "ApplicationInstance" name, so both must match.
						remoteObjectRef = RemotingServices.Marshal(DialNumberForm.DefaultInstance.ApplicationInstance,
							"ApplicationInstance");

						ActivationHelper.InitializeBackgroundValidation();
						// Runs with no main form. The loop ends only through Application.Exit.
						Application.Run();
					}
					else
					{
						// Client process
						IpcClientChannel clientChannel = new IpcClientChannel(channelName, null);
						try
						{
							ChannelServices.RegisterChannel(clientChannel, true);

							// Create a local proxy for the remoted type in the main process and call the main process
							string uri = string.Format("ipc://{0}/ApplicationInstance", channelName);
							IApplicationInstanceProxy proxy = (IApplicationInstanceProxy)Activator.GetObject(
								typeof(IApplicationInstanceProxy), uri);
							if (number != null)
							{
								proxy.PrepareDialNumber(number);
							}
							// Always called, so a launch without a number still brings the
							// existing window forward.
							proxy.ShowAndBringToFront();
						}
						finally
						{
							ChannelServices.UnregisterChannel(clientChannel);
						}
					}
				}
				finally
				{
					if (remoteObjectRef != null)
					{
						// Unmarshal gives back the published object, so Disconnect stops serving it.
						RemotingServices.Disconnect((MarshalByRefObject)RemotingServices.Unmarshal(remoteObjectRef));
					}
					if (channel != null)
					{
						ChannelServices.UnregisterChannel(channel);
					}
				}
			}
		}
	}
}
