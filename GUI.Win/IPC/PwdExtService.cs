/*
 * Application-side password extension service: it reports login state from stored credentials,
 * fans callbacks out to subscribers held by a ServiceCallbackManager, and launches the main
 * executable to show the password vault. Subscribers must register through RegisterForCallbacks
 * before InvokeAll can reach them.
 */
using PasswordExtension.Service.IPC;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Threading;
using Utilizr;
using Utilizr.IPC;
using Utilizr.Logging;
using Utilizr.Info;
using UiPath.CoreIpc;

namespace GUI.Win.IPC
{
    public class PwdExtService : AbstractPwdExtService
    {
        public static String LogCat => nameof(PwdExtService);

        private readonly ServiceCallbackManager<PasswordExtension.IPC.IPwdExtServiceCallbacks>
            _callbackManager;

        /// <summary>
        /// Logged in means the loaded credentials hold a non-empty encrypted token.
        /// </summary>
        protected override Boolean IsLoggedIn =>
            !Loadable<global::CyleRia.Api.ApiCredentials>.Instance.EncryptedToken.IsNullOrEmpty();

        public PwdExtService()
        {
            try
            {
                _callbackManager = new ServiceCallbackManager<PasswordExtension.IPC.IPwdExtServiceCallbacks>();
            }
            catch (Exception e)
            {
                Log.Exception(LogCat, e, "Failed to create PwdExtService", new object[] { });
                // Rethrown after logging, so no service is built without a callback manager.
                throw;
            }
        }

        protected override void InvokeAll(Action<PasswordExtension.IPC.IPwdExtServiceCallbacks> action) => _callbackManager.InvokeAll(action);

        protected override void ShowPasswordVaultOnApp(params String[] extraArgs)
        {
            try
            {
                String brandName = Loadable<Branding.Desktop.Config>.Instance.BrandName;
                // With no brand name the executable is named after the app folder, so an
                // AppDirectory of C:\X\App gives "C:\X\App\App.exe"; the quotes keep paths with
                // spaces intact.
                String exePath = String.IsNullOrEmpty(brandName) ? "\"" + Path.Combine(AppInfo.AppDirectory, Path.GetFileName(AppInfo.AppDirectory) + ".exe") + "\"" : "\"" + Path.Combine(AppInfo.AppDirectory, brandName + ".exe") + "\"";

                String commandLineString = "-action=showapp -passwordvault -reason=togglebar " + String.Join(" ", extraArgs);
                System.Diagnostics.Process.Start(exePath, commandLineString);
            }
            catch (Exception e)
            {
                // Launch failures are logged and swallowed, so callers never see an error.
                Log.Exception(LogCat, e, "Couldn't open main app window", new object[] { });
            }
        }

        public override async Task RegisterForCallbacks(Message message)
        {
            _callbackManager.AddSubscriber(message);
        }
    }
}
