using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using CyleRia.User;
using GUI.Win.ViewModel;
using Utilizr;

namespace GUI.Win.Util
{
    /// <summary>
    /// The signed-in Windows user and what the account lets the user do.
    /// </summary>
    public static class UserEnvironment
    {
        /// <summary>
        /// The security identifier of the Windows user running the app.
        /// </summary>
        public static string UserSID => WindowsIdentity.GetCurrent().User?.Value;

        /// <summary>
        /// Whether the user has administrator rights: true when the app already runs elevated,
        /// else Windows asks for an administrator's consent to start an elevated no-op; false when
        /// the consent is declined or the start fails.
        /// </summary>
        public static bool PerformAdminCheck()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                if (new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator))
                    return true;
            try
            {
                var noOp = new ProcessStartInfo(Path.Combine(Environment.SystemDirectory, "cmd.exe"), "/c exit")
                    { Verb = "runas", UseShellExecute = true, WindowStyle = ProcessWindowStyle.Hidden };
                using (var process = Process.Start(noOp))
                {
                    process.WaitForExit();
                    return process.ExitCode == 0;
                }
            }
            catch (Win32Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Whether the account may use the page's action now. When it may not, the page's lightbox
        /// saying why is shown and false returned: the paywall for a free, trial or expired trial
        /// account the page bars, then for an add-on page without the add-on the expired, order
        /// pending, in-app purchase or upgrade lightbox.
        /// </summary>
        public static bool CanPreformRestrictionCheck(object viewModel)
        {
            Account account = Loadable<Account>.Instance;

            if (viewModel is IRestrictedViewModel restricted)
            {
                if (account.IsFreeScanTrial && !restricted.AllowedOnFree)
                {
                    restricted.ShowFreeUserPaywallLightBox(null);
                    return false;
                }

                if (account.IsExpiredEvaluation && !restricted.AllowedOnExpiredTrial)
                {
                    restricted.ShowTrialUserPaywallLightBox(null);
                    return false;
                }

                if (account.IsEvaluationTrial && !account.IsExpired && !restricted.AllowedOnTrial)
                {
                    restricted.ShowTrialUserPaywallLightBox(null);
                    return false;
                }
            }

            if (viewModel is IAddonViewModel addonViewModel && !addonViewModel.HasAddon)
            {
                if (addonViewModel.HasAddonExpired)
                    addonViewModel.ShowAddonExpiredLightBox(null);
                else if (addonViewModel.HasOrderedAddonWithin24Hours)
                    addonViewModel.ShowOrderPendingLightbox(null);
                else if (AddonStatus.Instance.GetAddonWithInAppPurchaseChecks(addonViewModel.AddonPlanCode) is Addon addon)
                    addonViewModel.ShowInAppUpgradeLightBox(addon, null);
                else
                    addonViewModel.ShowPremiumFeatureUpgradeLightBox(null);
                return false;
            }

            return true;
        }
    }
}
