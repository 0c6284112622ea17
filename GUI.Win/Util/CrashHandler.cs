/*
 * Reports an unhandled exception to Raygun and then ends the process. Exception objects that are
 * not `Exception` are ignored. For a real exception, the handler logs it and builds a client whose
 * version is marked as the GUI. It attaches the user's identity and a set of environment tags,
 * sends the report, asks the SSApp service over IPC to flush its logs, flushes the local log, and
 * exits. Each step that gathers data is wrapped in its own try, so a failure only leaves the
 * report with less data.
 */
using Mindscape.Raygun4Net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using Branding.Desktop;
using Utilizr;
using Utilizr.Hardware;
using Engine.Win;
using System.Web;

using Utilizr.Info;
using Utilizr.Logging;
using Utilzr.WPF.Util;
using CyleRia;
using CyleRia.User;
using User = CyleRia.User;
using Engine.Win.ipc;
using Engine.Win.ipc.SSApp;
using Utilizr.IPC;

namespace GUI.Win.Util
{
	public static partial class CrashHandler
	{
		public static void HandleCrash(object sender, UnhandledExceptionEventArgs e)
		{
			// grab just the exception
			var ex = e.ExceptionObject as Exception;
			// Non-`Exception` objects return here without a report and without the
			// `Environment.Exit` call below.
			if (ex == null) return;

			// A failing logger must not stop the report from being sent.
			try
			{ 
				Log.Exception(LogCat, ex);
			}
			catch (Exception)
			{
			}

			RaygunClient client = new RaygunClient(CrashReporter.ApiKey);
			client.ApplicationVersion = SSApp.VERSION_STRING + " (GUI)";


			// attach any error metadata we want
			Dictionary<string, object> tags = new Dictionary<string, object>();
			try
			{
				// If reading the user details throws, `UserInfo` stays unset. `IsAnonymous` is
				// true when the email address is null or empty.
				client.UserInfo = new RaygunIdentifierMessage(Loadable<User.Details>.Instance.EmailAddress)
				{
					IsAnonymous = Loadable<User.Details>.Instance.EmailAddress.IsNullOrEmpty(),
					FullName = Loadable<User.Details>.Instance.Name,
					UUID = UniqueID.GenerateUniqueHardwareID()
				};
			}
			catch (Exception )
			{
				
			}
			// All tags share this one try, so a throw stops every tag after it. For example, if
			// `GetInstalledKnownAVs` throws, `uptime` is missing too.
			try
			{
				tags["planName"] = Loadable<User.Account>.Instance.PlanName;
				tags["planExpires"] = Loadable<User.Account>.Instance.PlanExpires;
				tags["osVersion"] = Environment.OSVersion.ToString();
				tags["osVersionHuman"] = Platform.OSVersionHuman;
				tags["osArch"] = Platform.Is64BitOS ? ".Net 64" : ".Net 32";
				tags["culture"] = Thread.CurrentThread.CurrentCulture.IetfLanguageTag;
				tags["brand"] = Loadable<Config>.Instance.BrandName;
				tags["dotNetFrameworksInstalled"] = String.Join(", ", Platform.DotNetFrameworksInstalled);
				tags["clrVersion"] = Environment.Version.ToString();
				tags["frameworkDescription"] = RuntimeInformation.FrameworkDescription;
				tags["commandLineArguments"] = string.Join(Environment.NewLine, Environment.GetCommandLineArgs() ?? new string[0]);
				tags["appProviders"] = "n/a";
				tags["hardwareRendering"] = string.Format("{0}/{1}/{2}",
					WpfSpec.IsHardwareRendering,
					WpfSpec.IsFullHardwareRendering,
					System.Windows.Media.RenderCapability.Tier);
				tags["conflictingAVs"] = JalleLix.ConflictingAntivirusCheck.GetInstalledKnownAVs();
				try
				{
					// The format pads days to four digits, so 1 day 2h 3m 4s becomes
					// "0001.02:03:04".
					tags["uptime"] = (DateTime.Now - Process.GetCurrentProcess().StartTime).ToString("dddd\\.hh\\:mm\\:ss");
				}
				catch
				{
				}
			}
			catch (Exception )
			{

			}
			
			// `Send` runs outside any try and gets whichever tags were filled in before a failure.
			client.Send(ex, null, tags);
			try
			{
				// ensure ssapp logs are flushed out
				IpcClients.EndInvoke(IpcClients.Invoke<ISSAppService>((svc) => svc.Wrapper().FlushLogs()));
				LogC.Flush();
			}
			catch (Exception )
			{
				
			}
			Environment.Exit(0);
		}
	}
}
