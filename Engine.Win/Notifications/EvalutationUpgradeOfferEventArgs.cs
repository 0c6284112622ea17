using System;
using CyleRia.Api.Requests;
using GetText;
using SharedDesktop.Notifications;
using SharedDesktop.Notifications.EventArgs;
using Utilizr.Async;
using Utilizr.Logging;

namespace Engine.Win
{
    /// <summary>
    /// The offer of the evaluation trial: a click on it asks the account API for the trial (which
    /// the API may refuse) and then fetches the account again. One the user asked for shows even in
    /// silent mode and stays until closed.
    /// </summary>
    [Serializable]
    public class EvalutationUpgradeOfferEventArgs : DefaultNotificationEventArgs
    {
        public EvalutationUpgradeOfferEventArgs(bool userRequested, bool hasRedBanner)
            : base("evaluation_upgrade_offer", NotificationType.Marketing, L._i("Try every feature for free"),
                L._i("Start your free trial and get the full protection with all the tools."), hasRedBanner,
                userRequested ? null : 20000, RequestTrial)
        {
            UserInitiatedOverrideSilent = userRequested;
        }

        private static void RequestTrial()
        {
            AsyncHelper.BeginExecute(() =>
            {
                try
                {
                    SSApp.AppState.APIClient.ExecuteRequest(new SendUserTrialRequest());
                }
                catch (Exception ex)
                {
                    Log.Exception("notifications", ex, "Trial request");
                }
                SSApp.AppState.FetchApiCallForSchedule(false);
            });
        }
    }
}
