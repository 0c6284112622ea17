/*
 * Shows Windows toast notifications and registers the app so the system can deliver and activate
 * them. Toasts go through a notifier created with Shortcut.APP_ID. InstallShortcut writes that
 * same id onto an application-data shortcut, together with the CLSID of SSNotificationActivator,
 * and then registers that class as the COM activator. A URL toast opens its URL by protocol
 * activation from both its button and its body. Analytics events are recorded when a toast is
 * shown and again when it is activated.
 */
using aea;
using Branding.Desktop;
using Engine.Win;
using Microsoft.Toolkit.Uwp.Notifications;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Utilizr;
using Utilizr.FileSystem;
using Utilizr.Info;
using Utilizr.Logging;
using Utilzr.WPF.Util;
using Utilzr.WPF.DesktopToast;
using Windows.Foundation;
using Windows.UI.Notifications;

namespace GUI.Win.Notifications.DesktopToast
{
	public class Manager
	{
		/// <summary>
		/// Each call rewrites the logo file in the data directory from the embedded image before
		/// the toast refers to it by URI. An empty or null buttonText falls back to a localized
		/// default label.
		/// </summary>
		public static void ShowToastWithUrlNotification(string title, string text, string buttonText, string url, string analyticsKeyName, string uniqueId = null)
		{
			//get icon
			string tempImagePath = System.IO.Path.Combine(AppInfo.DataDirectory, aqd.Nj());
			byte[] imgBytes = ResourceHelper.GetImageBytes(aqd.NK());
			System.IO.File.WriteAllBytes(tempImagePath, imgBytes);

			//build notification
			var content = new ToastContentBuilder()
				.SetToastScenario(ToastScenario.Reminder)
				.AddText(title)
				.AddText(text)
				.AddButton(string.IsNullOrEmpty(buttonText) ? GetText.L._(aqd.Nk()) : buttonText, ToastActivationType.Protocol, url)
				.AddToastActivationInfo(url, ToastActivationType.Protocol)
				.AddAppLogoOverride(new Uri(aqd.NL() + tempImagePath.Replace(aqd.Nl(), aqd.NM())));

			var toast = new ToastNotification(content.GetToastContent().GetXml());

			// Without a uniqueId the toast gets no tag, and the analytics properties use a
			// fallback value instead.
			if (uniqueId != null)
			{
				toast.Tag = uniqueId;
			}

			//event args
			var analyticsProps = new Dictionary<string, string>();
			// Both analytics events below send this same dictionary.
			analyticsProps[aqd.Nm()] = uniqueId ?? aqd.NN();

			//event
			toast.Activated += (ToastNotification sender, object args) =>
			{
				// This runs each time the user activates the toast, which can happen long after
				// this method has returned.
				if (!string.IsNullOrEmpty(analyticsKeyName))
					AppCenterHelper.TrackEvent(aqd.Nn() + analyticsKeyName + aqd.dp(), analyticsProps);
			};

			ToastNotificationManager.CreateToastNotifier(Shortcut.APP_ID).Show(toast);

			// This is sent right after Show, so a shown event is recorded even if the toast is
			// never clicked.
			if (!string.IsNullOrEmpty(analyticsKeyName))
				AppCenterHelper.TrackEvent(aqd.Nn() + analyticsKeyName + aqd.ew(), analyticsProps);		
		}
	}

	public static class Shortcut
	{
		/// <summary>
		/// The value is read once when the class is initialized, so a later change to the brand
		/// name is not picked up.
		/// </summary>
		public static string APP_ID = aqd.NP() + Loadable<Config>.Instance.BrandName;

		/// <summary>
		/// Any existing shortcut is deleted first, so the shortcut is always rebuilt with the
		/// current exe path and ids before the activator is registered.
		/// </summary>
		public static void InstallShortcut()
		{
			string shortcutPath = PathHelper.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), aqd.NO(), Loadable<Config>.Instance.BrandName + aqd.No());

			if (System.IO.File.Exists(shortcutPath))
				System.IO.File.Delete(shortcutPath);

			if (!System.IO.File.Exists(shortcutPath))
			{
				// Find the path to the current executable
				String exePath = PathHelper.Combine(AppInfo.AppDirectory, Loadable<Config>.Instance.BrandName + aqd.JV());
				IShellLinkW newShortcut = (IShellLinkW)new CShellLink();

				// Create a shortcut to the exe
				newShortcut.SetPath(exePath);

				// Open the shortcut property store, set the AppUserModelId property
				IPropertyStore newShortcutProperties = (IPropertyStore)newShortcut;

				// Storing APP_ID as AppUserModel_ID ties the shortcut to the notifier that
				// ShowToastWithUrlNotification creates with the same id.
				PropVariantHelper appIdHelper = new PropVariantHelper();
				appIdHelper.SetValue(APP_ID);
				PROPERTYKEY appIdKey = PROPERTYKEY.AppUserModel_ID;
				PROPVARIANT appIdValue = appIdHelper.Propvariant;
				newShortcutProperties.SetValue(ref appIdKey, ref appIdValue);

				PropVariantHelper activatorHelper = new PropVariantHelper();
				// The toast activator id is the Guid of SSNotificationActivator, the activator
				// registered below.
				activatorHelper.SetValue(typeof(SSNotificationActivator).GUID);
				PROPERTYKEY toastActivatorKey = PROPERTYKEY.AppUserModel_ToastActivatorCLSID;
				PROPVARIANT toastActivatorValue = activatorHelper.Propvariant;
				newShortcutProperties.SetValue(ref toastActivatorKey, ref toastActivatorValue);

				// Commit the shortcut to disk
				IPersistFile newShortcutSave = (IPersistFile)newShortcut;

				// Passing true makes the shortcut object treat the saved path as its current file.
				newShortcutSave.Save(shortcutPath, true);
			}

			// Register AUMID, COM server, and activator
			DesktopNotificationManagerCompat.RegisterAumidAndComServer<SSNotificationActivator>(APP_ID);

			// For apps packaged with .msix installers and the new Desktop Bridge APIs, should register activator with the static method
			DesktopNotificationManagerCompat.RegisterActivator<SSNotificationActivator>();
        }
	}

	/// <summary>
	/// The Guid below is the CLSID written to the shortcut through
	/// typeof(SSNotificationActivator).GUID, so changing it requires rebuilding the shortcut.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces(typeof(NotificationActivator.INotificationActivationCallback))]
	[Guid("D79B57ED-727C-4AB8-BA67-E7C6FD30FAC1")]
	[ComVisible(true)]
	public class SSNotificationActivator : NotificationActivator
	{
		/// <summary>
		/// This only logs the invoked arguments; the user input and the app id are not used.
		/// </summary>
		public override void OnActivated(string invokedArgs, NotificationUserInput userInput, string appUserModelId)
		{
			Log.Info(aqd.Np(), aqd.NQ() + invokedArgs + aqd.Ha());
		}
	}
}
