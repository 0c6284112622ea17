/*
 * Decides when to show the app's tray notifications, upsell popups and reminders, and shows
 * one-off event notices for other code. One lazily created instance owns a threading timer. Each
 * tick refreshes the download watcher, then runs RunScheduledPopups unless another tick is already
 * inside it. RunScheduledPopups tries a fixed priority list of Run* checks and stops at the first
 * one that shows something. The checks read Loadable<Account> and save timestamps and flags in
 * Loadable<UIState>, so spacing rules survive restarts. Every Show* helper passes event args to
 * SSApp.AppState.NotificationManager, most of them through the ShowDefaultAdhocNotification
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using JalleLix;
using Branding.Desktop;
using Engine.Win;
using Engine.Win.ipc;
using Engine.Win.ipc.Antivirus;
using Engine.Win.ipc.UrlBlock;
using GetText;
using GUI.Win.Controls;
using GUI.Win.Notifications.Args;
using GUI.Win.Util;
using GUI.Win.ViewModel;
using GUI.Win.ViewModel.Settings;
using GUI.Win.ViewModel.SmartScan;
using Newtonsoft.Json;
using SharedDesktop;
using SharedDesktop.Notifications;
using SharedDesktop.Notifications.EventArgs;
using SharedDesktop.UI;
using SharedDesktop.Website;
using CyleRia;
using CyleRia.Api;
using CyleRia.Api.Requests;
using CyleRia.User;
using Utilizr;
using Utilizr.Async;
using Action = System.Action;
using Utilizr.Conversion;
using Utilizr.Info;
using Utilizr.Logging;
using Utilizr.Rest;
using Utilizr.VPN;
using Utilizr.Windows;
using Utilzr.WPF.Util;
using webshield.client.RestApi;

namespace GUI.Win.Notifications
{
    /// <summary>
    /// The constructor is private, so the only object is the one Instance creates. That object owns
    /// the timer, the download watcher and the first-threat flags. The time units and the tick
    /// length are static fields, so every caller shares them.
    /// </summary>
    public class NotificationHelper
    {
        /// <summary>
        /// Log category passed to the Log.Exception and Log.Info calls in this class.
        /// </summary>
        private const string _logCat = "notifications";

        /// <summary>
        /// Milliseconds in a minute: 60 × 1000 = 60,000. It is set once in the static constructor
        /// and, unlike _hour and _day, speed-up mode never shrinks it, so MINUTE-based waits stay
        /// in real minutes.
        /// </summary>
        private static readonly long _minute;
        /// <summary>
        /// Milliseconds in a scheduling "hour". Normally 60 × 60,000 = 3,600,000, but
        /// UpdateTimerIntervals lowers it to 120,000 (2 real minutes) when the speed-up file
        /// exists, and every HOUR-based wait below shrinks with it.
        /// </summary>
        private static long _hour;
        /// <summary>
        /// Milliseconds in a scheduling "day". Normally 24 × 3,600,000 = 86,400,000; in speed-up
        /// mode 300,000 (5 real minutes). For example, the early-renewal spacing of DAY * 10
        /// becomes 50 minutes.
        /// </summary>
        private static long _day;
        /// <summary>
        /// Minutes between popup timer ticks. The timer is given this value times MINUTE, in
        /// milliseconds, as both its due time and its period.
        /// </summary>
        private static int _timerCallbackMinutes;

        /// <summary>
        /// Fixed base unit of 1000 ms; the static constructor builds MINUTE from it.
        /// </summary>
        private static long SECOND
        {
            get { return 1000; }
        }

        /// <summary>
        /// The properties read the fields on every call, so the next check sees any change
        /// UpdateTimerIntervals makes. All four are in milliseconds, which matches the
        /// AddMilliseconds and TotalMilliseconds comparisons below.
        /// </summary>
        private static long MINUTE
        {
            get { return _minute; }
        }

        private static long HOUR
        {
            get { return _hour; }
        }

        private static long DAY
        {
            get { return _day; }
        }

        /// <summary>
        /// Calls PopupTimerCallback on each tick. Readonly, so after construction only its period
        /// changes, through Change in UpdateTimerIntervals.
        /// </summary>
        private readonly System.Threading.Timer _popupTimer;
        /// <summary>
        /// Records, for each ScanItemCategory, whether the first-threat notification has shown. It
        /// lives only in memory, so a restart of the app resets every flag to false.
        /// </summary>
        private readonly Dictionary<ScanItemCategory, bool> _shownFirst;

        static NotificationHelper()
        {
            // Order matters: each unit is built from the one before, giving 60,000, then
            // 3,600,000, then 86,400,000 ms.
            _minute = 60 * SECOND;
            _hour = 60 * _minute;
            _day = 24 * _hour;

            // The instance constructor calls UpdateTimerIntervals before creating the timer, and
            // that call overwrites this with 1 or 15.
            _timerCallbackMinutes = 5;

            // Stamps the moment the account turns paid. The four addon upsells and the
            // account-email check all wait a period counted from this stamp, from 90 minutes up to
            // 14 DAY.
            SSApp.AppState.AccountUpgradedToPaid += (s, e) =>
            {
                Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstance();
            };

            // If the account is already paid but has no stamp yet, it gets the current time. The
            // post-upgrade waits in the upsell checks then count from the first run.
            if (Loadable<Account>.Instance.IsPaid && Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc == 0)
            {
                Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc =
                    DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstance();
            }

            try
            {
                // A background loop that never ends. Each time Mutexes.StartTrial is signalled, it
                // shows the trial upgrade offer and then waits again, with no time limit.
                AsyncHelper.BeginExecute(() =>
                {
                    while (true)
                    {
                        // An infinite wait: the thread blocks until other code signals StartTrial.
                        // Instance is read on each pass, so the first signal creates the
                        // singleton, with its timer, if nothing else has yet.
                        Mutexes.StartTrial.SafeWaitOne(Timeout.Infinite);
                        Instance.ShowTrialOfferAndDoUpgrade();
                    }
                });
            }
            catch (Exception ex)
            {
                // Logs a failure to start the loop. The static constructor still completes, but
                // trial offers then never show from signals.
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private static NotificationHelper _instance;
        /// <summary>
        /// Built on first read, with no lock. Because the constructor starts the popup timer and
        /// the download watcher, the first read also starts all scheduling.
        /// </summary>
        public static NotificationHelper Instance
        {
            get
            {
                return _instance ?? (_instance = new NotificationHelper());
            }
        }

        /// <summary>
        /// PopupTimerCallback takes this with Monitor.TryEnter. A tick that finds it held skips
        /// RunScheduledPopups instead of waiting for it.
        /// </summary>
        private readonly object POPUP_SCHEDULE_LOCK = new object();

        private NotificationHelper()
        {
            // Every enum value gets an entry, so ShowFirstThreat can read _shownFirst[category]
            // for any category without a missing-key exception.
            _shownFirst = new Dictionary<ScanItemCategory, bool>();
            foreach (ScanItemCategory category in Enum.GetValues(typeof(ScanItemCategory)))
            {
                _shownFirst[category] = false;
            }

            // Here _popupTimer is still null, so this call only sets the interval fields and
            // returns before Change. The timer below then uses them: normally 15 × 60,000 =
            // 900,000 ms for both the first tick and the period.
            UpdateTimerIntervals();
            _popupTimer = new System.Threading.Timer(PopupTimerCallback, null, _timerCallbackMinutes * MINUTE, _timerCallbackMinutes * MINUTE);

            try
            {
                // Raises FileDownloaded. UpdateDownloadWatcher decides whether it actually
                // watches.
                _downloadWatcher = new DownloadWatcher();
                _downloadWatcher.FileDownloaded += DownloadWatcherOnFileDownloaded;

                // A change of account type can move the user into or out of an expired evaluation,
                // so the watcher's on/off state is recomputed. Each timer tick recomputes it as
                // well.
                SSApp.AppState.AccountTypeChanged += (sender, args) =>
                {
                    UpdateDownloadWatcher();
                };

                // Sets the starting state to match the account as it is now.
                UpdateDownloadWatcher();
            }
            catch (Exception ex)
            {
                // Watcher setup errors are logged and construction goes on; the popup timer above
                // is already running by then.
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
            }
        }

        private DownloadWatcher _downloadWatcher;
        /// <summary>
        /// The last VPN state a Vpn* method announced. VpnDisconnected reads it to stay quiet when
        /// a disconnect follows a failure or another disconnect.
        /// </summary>
        private ConnectionState _lastNotificationState;

        /// <summary>
        /// Watches downloads only while the account is an expired evaluation, and stops otherwise.
        /// After logging, it rethrows, so the constructor and the timer callback each wrap the call
        /// in their own try.
        /// </summary>
        private void UpdateDownloadWatcher()
        {
            try
            {
                if (Loadable<Account>.Instance.IsExpiredEvaluation)
                    _downloadWatcher.StartWatching();
                else
                    _downloadWatcher.StopWatching();
            }
            catch (Exception ex)
            {
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// The account may have changed since watching started, so both conditions are checked
        /// again: the evaluation must be expired, and expired for over 60 days.
        /// </summary>
        private void DownloadWatcherOnFileDownloaded(object sender, EventArgs eventArgs)
        {
            if (!Loadable<Account>.Instance.IsExpiredEvaluation) return;
            if (!Loadable<Account>.Instance.IsExpiredEvaluationOver60Days) return;

            var dateShown = Loadable<UIState>.Instance.LastExpiredTrialDownloadPopupShown.ToDateTime(DateTimeKind.Utc);
            // At most one download notice per 72 real hours. AddHours is not tied to HOUR, so the
            // speed-up file does not shorten it.
            var nextPopupAllowedUtc = dateShown.AddHours(72);

            // Example: shown at 10:00, a download at 09:00 three days later is ignored; one at
            // 10:00 or after is let through.
            if (DateTime.UtcNow < nextPopupAllowedUtc) return;

            SSApp.AppState.NotificationManager.ShowNotification(
                new Args.ExpiredNotificationArgs(ExpiredNotificationArgs.Mode.ExpiredTrialOver60DaysFileDownload));
            // The stamp is written no matter what ShowNotification returns, so a refused notice
            // still starts a new 72-hour wait.
            Loadable<UIState>.Instance.LastExpiredTrialDownloadPopupShown = DateTime.UtcNow.ToUnixTimestamp();
            Loadable<UIState>.SaveInstance();
        }

        /// <summary>
        /// Picks the time units. If the file at Files.SpeedupPopupsPath exists, every HOUR and DAY
        /// wait shrinks; if not, real values are restored. It is public, so other code can call it
        /// after adding or removing that file.
        /// </summary>
        public void UpdateTimerIntervals()
        {
            try
            {
                if (File.Exists(Files.SpeedupPopupsPath))
                {
                    // Speed-up mode: HOUR = 2 × 60,000 = 120,000 ms and DAY = 5 × 60,000 = 300,000
                    // ms, with a tick every minute. A 36 HOUR wait becomes 72 minutes.
                    _hour = 2 * _minute;
                    _day = 5 * _minute;
                    _timerCallbackMinutes = 1;
                }
                else
                {
                    // Normal mode. _hour must be restored before _day, because _day is computed
                    // from it; this also undoes speed-up mode after the file is removed.
                    _hour = 60 * _minute;
                    _day = 24 * _hour;
                    _timerCallbackMinutes = 15;
                }

                // Null only during the call from the constructor, which runs before the timer
                // exists.
                if (_popupTimer == null)
                    return;

                // Both due time and period take the new tick length: 1 × 60,000 or 15 × 60,000 ms.
                _popupTimer.Change(_timerCallbackMinutes * MINUTE, _timerCallbackMinutes * MINUTE);
            }
            catch (Exception ex)
            {
                // Logs at info level only, without the category that the other handlers use.
                Log.Info("[UpdateTimerIntervals]" + ex.Message);
            }
        }

        /// <summary>
        /// Timer callback, run each tick on a thread-pool thread.
        /// </summary>
        private void PopupTimerCallback(object state)
        {
            try
            {
                // The watcher refresh has its own try, so an error there does not stop the popups
                // below.
                UpdateDownloadWatcher();
            }
            catch (Exception ex)
            {
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
            }

            try
            {
                // Ensure only one thread enters the RunScheduledPopups()
                // This has always been a requirement since we don't want the app to queue up as many popups as possible in rapid succession
                if (Monitor.TryEnter(POPUP_SCHEDULE_LOCK))
                {
                    RunScheduledPopups();
                }
            }
            catch (Exception ex)
            {
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name + " - unhandled exception");
            }
            finally
            {
                // Exit runs even when TryEnter returned false. In that case Monitor.Exit throws
                // SynchronizationLockException, which the empty catch absorbs.
                try
                {
                    // Ensure we always release the lock if we are holding it
                    Monitor.Exit(POPUP_SCHEDULE_LOCK);
                }
                catch (Exception) { }
            }
        }

        #region scheduled popups

        /// <summary>
        /// The order of the checks is their priority. Each Run* returns true only when it showed
        /// something (or, for the auto trial upgrade, carried out the upgrade), so one call shows
        /// at most one item. Logged-out users get nothing. It is public, and a direct call does not
        /// take POPUP_SCHEDULE_LOCK.
        /// </summary>
        public void RunScheduledPopups()
        {
            if (!SSApp.AppState.IsLoggedIn)
                return;

            #region first, check for highest priority popups

            // Countdown for a running evaluation; it comes before everything else.
            if (RunScheduledEvaluationPopup()) return;
            if (RunScheduledAutoTrialUpgrade()) return;
            if (RunScheduledFreeUserTrialUpgradeOffer()) return;
            if (RunScheduledEarlyRenewalOffer()) return;
            if (RunAccountEmailErrorAnonymousAccounts()) return;
            if (RunScheduledEvaluationExpiredPopup()) return;
            if (RunScheduledExpiredPopup()) return;

            #endregion

            #region second:  check addon upsells

            // Addon upsells are only reached when none of the account-status checks above fired.
            if(RunScheduledVpnUpsell()) return;
            if(RunScheduledIdProtectUpsell()) return;
            if(RunScheduledAdblockUpsell()) return;
            if(RunScheduledPwdVaultUpsell()) return;

            #endregion

            #region third, check addon expiry popups

            if (RunScheduledAddonExpired()) return;

            #endregion

            #region fourth, check product feature encouragement popups

            if (RunScheduledFeatureEncouragement()) return;

            #endregion

            #region fifth check paid feature encouragement popups

            if (RunScheduledPaidFeatureEncouragement()) return;

            #endregion

            #region sixth, check more free user encouragement

            if (RunScheduledFreeUserRealtimeNag()) return;
            if (RunWhatsNewLightbox()) return;

            #endregion

            #region seventh check data breach feature warning

            if (RunDataBreachCheckPrompt()) return;

            #endregion

            #region this should be run last

            // Server-driven notifications run last, so any local popup that is due wins that tick.
            if (RunApiDrivenNotification()) return;

            #endregion
        }

        /// <summary>
        /// Shows one countdown notice per distinct day value in the last 8 days of an unexpired
        /// evaluation, from 7 days left down to 0.
        /// </summary>
        private bool RunScheduledEvaluationPopup()
        {
            if (!Loadable<Account>.Instance.IsEvaluationTrial) return false;
            if (Loadable<Account>.Instance.IsExpiredEvaluation) return false;

            var days = Loadable<Account>.Instance.DaysUntilExpiry;

            // days of 8 or more is too early, and a negative value is outside the countdown. So
            // only days 0 to 7 pass.
            if (days >= 8) return false;
            if (days < 0) return false;

            var lastDay = Loadable<UIState>.Instance.LastEvaluationCountdownNotificationDayShown;
            // Example: a notice shown at 3 days left is not shown again while DaysUntilExpiry
            // stays 3; at 2 the next one is allowed.
            if (days == lastDay) return false;

            var series = Loadable<UIState>.Instance.EvaluationCountdownNotificationSeriesIndex;
            // GetModeForCountdown takes series by ref and may change it. The value it leaves, plus
            // one, is stored, so the next notice moves on in the series.
            var mode = Args.EvaluationTrayNotificationArgs.GetModeForCountdown(ref series);
            var result = SSApp.AppState.NotificationManager.ShowNotification(new Args.EvaluationTrayNotificationArgs(mode));
            // The day and index are saved only when the notice was shown, so a refused one is
            // tried again on a later tick.
            if(result)
            {
                Loadable<UIState>.Instance.LastEvaluationCountdownNotificationDayShown = days;
                Loadable<UIState>.Instance.EvaluationCountdownNotificationSeriesIndex = series + 1;
                Loadable<UIState>.SaveInstance();
            }

            return result;
        }

        /// <summary>
        /// Turns a free-scan trial into a trial upgrade automatically, at most once. It is skipped
        /// if the trial was ever reverted, if no evaluation length is set, or if the install
        /// options turn it off.
        /// </summary>
        private bool RunScheduledAutoTrialUpgrade()
        {
            if (!Loadable<Account>.Instance.IsFreeScanTrial) return false;
            if (Loadable<UIState>.Instance.AutoTrialUpgraded) return false;
            if (Loadable<UIState>.Instance.TrialRevertedOnce) return false;
            if (Loadable<Account>.Instance.EvaluationLength < 1) return false;
            if (Loadable<InstallOptions>.Instance.TrialOptions.DisableAutoTrialUpgrade) return false;

            //don't check expiry delay if we're rushing things
            if (!Loadable<InstallOptions>.Instance.TrialOptions.NoAutoDelay)
            {
                //give a delayed-auto-upgrade before the scancontinue popup appears
                var loginTime = Loadable<UIState>.Instance.LoginTimestamp.ToDateTime(DateTimeKind.Utc);
                // One calendar day after login. AddDays is not tied to DAY, so the speed-up file
                // does not shorten this; only NoAutoDelay skips it.
                var upgradeAllowedFromUtc = loginTime.AddDays(1);
                if (upgradeAllowedFromUtc > DateTime.UtcNow) return false;
            }

            try
            {
                // The server request comes first. If it throws, nothing is shown or saved, and
                // false lets the lower-priority checks run this tick.
                SSApp.AppState.APIClient.ExecuteRequest(new SendUserTrialRequest());
                ShowActiviationComplete(false);
                // The flag is set only after the request and the notification, so the upgrade runs
                // once. It is saved asynchronously.
                Loadable<UIState>.Instance.AutoTrialUpgraded = true;
                Loadable<UIState>.SaveInstanceAsync();
            }
            catch (Exception ex)
            {
                Log.Exception(ex, MethodBase.GetCurrentMethod().Name);
                //got an error? try again at a future callback
                return false;
            }

            return true;
        }

        /// <summary>
        /// Offers a trial upgrade to free-scan users. The first pass that is allowed to wait only
        /// starts the clock; after that the offer repeats on a schedule.
        /// </summary>
        private bool RunScheduledFreeUserTrialUpgradeOffer()
        {
            if (!Loadable<Account>.Instance.IsFreeScanTrial) return false;
            if (Loadable<UIState>.Instance.TrialRevertedOnce) return false;
            if (Loadable<Account>.Instance.EvaluationLength < 1) return false;

            //don't check login timestamp if we're rushing things
            var noDelay = Loadable<InstallOptions>.Instance.TrialOptions.NoDelay;

            //if its the first time ever running this stage, always set the time and exit function to ensure a delay
            if (Loadable<UIState>.Instance.LastTrialOfferUpgradeTimestamp <= 0 && !noDelay)
            {
                // Until the offer has shown once, this stamp is not used for timing. The 4-hour
                // rule counted from LoginTimestamp applies instead.
                Loadable<UIState>.Instance.LastTrialOfferUpgradeTimestamp = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstance();
                return false;
            }

            //after the first time 4 hours after login, retrigger this offer every 2 days until they accept or 
            //upgrade is done automatically
            var nextOfferDueUtc = Loadable<UIState>.Instance.TrialOfferUpgradeShownOnce
                ? Loadable<UIState>.Instance.LastTrialOfferUpgradeTimestamp.ToDateTime(DateTimeKind.Utc)
                    .AddDays(2)
                : Loadable<UIState>.Instance.LoginTimestamp.ToDateTime(DateTimeKind.Utc).AddHours(4);

            //some time has to elapse to should once
            if (nextOfferDueUtc > DateTime.UtcNow && !noDelay) return false;

            // The stamp and the shown-once flag are saved before showing. A refused notification
            // therefore still waits the full 2 days: shown at hour 0, due again at hour 48.
            Loadable<UIState>.Instance.LastTrialOfferUpgradeTimestamp =
                DateTime.UtcNow.ToUnixTimestamp();
            Loadable<UIState>.Instance.TrialOfferUpgradeShownOnce = true;
            Loadable<UIState>.SaveInstance();

            // Returns ShowNotification's result; the schedule has already moved on either way.
            return SSApp.AppState.NotificationManager.ShowNotification(new EvalutationUpgradeOfferEventArgs(false,
                false));
        }

        /// <summary>
        /// Early-renewal offer for paid accounts that are eligible, repeated every 10 DAY: 10 real
        /// days normally, 50 minutes in speed-up mode.
        /// </summary>
        private bool RunScheduledEarlyRenewalOffer()
        {
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (!Loadable<Account>.Instance.PreRenewalEligible) return false;
            if (Loadable<UIState>.Instance.EarlyRenewalOfferShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY * 10) > DateTime.UtcNow) return false;

            // The stamp is written only when the offer actually shows.
            var result = ShowEarlyRenewalOffer();
            if (result)
            {
                Loadable<UIState>.Instance.EarlyRenewalOfferShownUtc = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        public bool ShowEarlyRenewalOffer()
        {
            // PreRenewalDiscount is divided by 100 as a double. A stored 2500 gives 25 and shows
            // as "up to 25% off"; 0 or less selects the text with no discount.
            var localDiscount = Loadable<Account>.Instance.PreRenewalDiscount / 100d;
            var brand = Loadable<Config>.Instance.BrandDisplayName;
            // The format arguments are passed as lambdas, so L._i fills them in when it
            // translates.
            var notificationBody = localDiscount > 0 ? L._i("Your current subscription ends soon, so renew today and get up to {0}% off on selected {1} products!", () => L.args(brand, localDiscount)) : L._i("Your current {0} subscription will expire soon. Avoid losing any protection, and renew today.", () => L.args(brand));
            var title = L._i("LIMITED-TIME OFFER!", () => L.args(brand));
            // Passes a close button and timeoutMs: null instead of the overload's 20000 default.
            return ShowDefaultAdhocNotification(
                "renewalOffer",
                title,
                notificationBody,
                NotificationType.Marketing,
                localDiscount > 0 ? L._i("Hurry! Up to {0}% off, today only!", () => L.args(localDiscount)) : L._i("Limited-time bonuses, today only!"),
                () => SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.PRE_RENEWAL, SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_EARLY_RENEWAL),
                closeButtonText: L._i("No, thanks."),
                timeoutMs: null);
        }

        /// <summary>
        /// Repeats a warning that the account's email address is invalid, for paid accounts that
        /// have an address but one that is not marked valid.
        /// </summary>
        private bool RunAccountEmailErrorAnonymousAccounts()
        {
            //we don't need to ask what the account email is every 6 hours for people who bought non credit card products and don't use the popups,
            //so this is limited to just premium only users
            if (!Loadable<Account>.Instance.IsPaid) return false;

            // Waits 90 MINUTE after the paid stamp. MINUTE never shrinks, so this is 90 real
            // minutes even in speed-up mode. Example: upgraded at 12:00, the warning can start at
            // 13:30.
            if (Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc >
                DateTime.UtcNow.AddMilliseconds(-MINUTE * 90).ToUnixTimestamp()) return false;

            // Empty addresses are left out too. Only an address that is present but invalid
            // triggers the warning.
            if (Loadable<Details>.Instance.HasValidEmail) return false;
            if (string.IsNullOrEmpty(Loadable<Details>.Instance.EmailAddress)) return false;

            // Spaced by 6 HOUR: 21,600,000 ms normally, 12 minutes in speed-up mode.
            if (Loadable<UIState>.Instance.AnonymousAccountErrorLastShownUtc >
                DateTime.UtcNow.AddMilliseconds(-HOUR * 6).ToUnixTimestamp()) return false;

            // Stamped before the notification, so a refused warning still waits 6 HOUR.
            Loadable<UIState>.Instance.AnonymousAccountErrorLastShownUtc = DateTime.UtcNow.ToUnixTimestamp();
            Loadable<UIState>.SaveInstance();

            return ShowAccountEmailErrorAnonymousNotification();
        }

        public bool ShowAccountEmailErrorAnonymousNotification()
        {
            var title = L._i("Account error detected");
            var notificationBody = L._i("Your account is not linked to a valid email address. This will cause problems, for instance you will not be able to reactivate your license key if you change your computer.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            // timeoutMs: null overrides the 20000 default; no close-button text is given.
            return ShowDefaultAdhocNotification(
                "anonymousAccountError",
                title,
                notificationBody,
                NotificationType.Error,
                L._i("Assign a valid email address"),
                () => SSApp.AppState.WebsiteLinks.LoginToWebsite(
                    SS_URL.ACCOUNT,
                    SS_URL_ORIGIN.NOT_SPECIFIED),
                timeoutMs: null);
        }

        /// <summary>
        /// Reminder to an expired evaluation user, spaced by 12 HOUR: 12 hours normally, 24 minutes
        /// in speed-up mode.
        /// </summary>
        private bool RunScheduledEvaluationExpiredPopup()
        {
            if (!Loadable<Account>.Instance.IsExpiredEvaluation) return false;
            var lastShownTime = Loadable<UIState>.Instance.ExpiredEvaluationAccountPopupShownUtc;
            if ((DateTime.UtcNow - lastShownTime).TotalMilliseconds < HOUR * 12) return false;

            // The stamp is saved only when the tray notification reports that it showed.
            if (ShowEvaluationUserNotUpgraded())
            {
                Loadable<UIState>.Instance.ExpiredEvaluationAccountPopupShown = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstanceAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as the evaluation reminder, for paid accounts that have expired, also
        /// spaced by 12 HOUR.
        /// </summary>
        private bool RunScheduledExpiredPopup()
        {
            if (!Loadable<Account>.Instance.IsExpiredPaidUser) return false;
            var lastShownTime = Loadable<UIState>.Instance.ExpiredAccountPopupShownUtc;
            if ((DateTime.UtcNow - lastShownTime).TotalMilliseconds < HOUR * 12) return false;

            if (ShowPaidUserNotRenewed())
            {
                Loadable<UIState>.Instance.ExpiredAccountPopupShown = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstanceAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// VPN addon upsell, shown at most once (a nonzero VpnUpsellShownUtc ends it). It waits 1
        /// DAY after the paid stamp, and 2 DAY after any addon upsell.
        /// </summary>
        private bool RunScheduledVpnUpsell()
        {
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<Account>.Instance.HasVpn) return false;
            if (Loadable<Account>.Instance.IsChildAccount) return false;
            if (Loadable<UIState>.Instance.VpnAddonOrderedWithinLast24Hours) return false;
            if (Loadable<UIState>.Instance.VpnUpsellShownUtc != 0) return false;
            if (Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc.
                ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY) > DateTime.UtcNow) return false;
            // NotificationAddonUpsellShownUtc is shared by all four addon upsells, so together
            // they show at most one every 2 DAY.
            if (Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(2 * DAY) > DateTime.UtcNow) return false;

            var result = ShowVpnUpsellNotification();
            if (result)
            {
                // The same timestamp goes into the shared stamp and the VPN stamp. The first
                // restarts the 2-day gap; the second blocks this upsell for good.
                var now = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc = now;
                Loadable<UIState>.Instance.VpnUpsellShownUtc = now;
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        /// <summary>
        /// The button opens the VPN page and signals the main window to show.
        /// </summary>
        public bool ShowVpnUpsellNotification()
        {
            var keyName = "common_upsell_notification_vpn";
            var title = L._i("Need a VPN encrypted connection?");
            var notificationBody = L._i("Stay anonymous and worry-free with hide.me VPN, now fully integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureUpsell,
                L._i("Try VPN"),
                () =>
                    {
                        // The view is set before ShowApp is signalled, so the window opens on the
                        // VPN page.
                        MainWindowViewModel.Instance.CurrentView = VpnViewModel.Instance.NavItemVm;

                        //should only fail the first time when we aren't truly loaded yet, so no problems since we haven't offered the upsell
                        //at that point
                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// ID Protect upsell, once only. It also needs the Experian data to mark the user eligible,
        /// and waits 7 DAY after the paid stamp.
        /// </summary>
        private bool RunScheduledIdProtectUpsell()
        {
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<Account>.Instance.HasIdProtect) return false;
            if (Loadable<Account>.Instance.IsChildAccount) return false;
            if (Loadable<UIState>.Instance.IdProtectAddonOrderedWithinLast24Hours) return false;
            if (Loadable<UIState>.Instance.IdProtectUpsellShownUtc != 0) return false;

            if (!Loadable<IdProtectStatus>.Instance.ExperianData.UserEligible) return false;

            //ensure at least a week elapses since the paid upgrade before a new addon popup appears
            if (Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc.
                ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY * 7) > DateTime.UtcNow) return false;

            //limit to one upsell popup every 2 days regardless
            if (Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(2 * DAY) > DateTime.UtcNow) return false;

            var result = ShowIdProtectUpsellNotification();
            if (result)
            {
                var now = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc = now;
                Loadable<UIState>.Instance.IdProtectUpsellShownUtc = now;
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        public bool ShowIdProtectUpsellNotification()
        {
            var keyName = "common_upsell_notification_idprotect";
            var title = L._i("Forgotten or stolen passwords..");
            var notificationBody = L._i("..and other kinds of identity theft are a big risk. Identity Protect is now integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureUpsell,
                L._i("More about Identity Protect"),
                () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = IdentityViewModel.Instance.NavItemVm;

                        //should only fail the first time when we aren't truly loaded yet, so no problems since we haven't offered the upsell
                        //at that point
                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// Ad Blocker upsell, once only. It waits 10 DAY after the paid stamp, and brands flagged
        /// IsTotalAdblockBrand are left out.
        /// </summary>
        private bool RunScheduledAdblockUpsell()
        {
            //no ablock for these brands
            if (Loadable<Config>.Instance.IsTotalAdblockBrand) return false;
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<Account>.Instance.HasAdBlock) return false;
            if (Loadable<Account>.Instance.IsChildAccount) return false;
            if (Loadable<UIState>.Instance.AdBlockAddonOrderedWithinLast24Hours) return false;
            if (Loadable<UIState>.Instance.AdBlockUpsellShownUtc > 0) return false;

            if (Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc.
                ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY * 10) > DateTime.UtcNow) return false;
            if (Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(2 * DAY) > DateTime.UtcNow) return false;

            var result = ShowAdblockUpsellNotification();
            if (result)
            {
                var now = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc = now;
                Loadable<UIState>.Instance.AdBlockUpsellShownUtc = now;
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        public bool ShowAdblockUpsellNotification()
        {
            var keyName = "common_upsell_notification_adblock";
            var title = L._i("Are your browsing speeds slower than you'd expect?");
            var notificationBody = L._i("Boost your web performance using {0}'s Ad Blocker ÔÇô stop pesky ads, stop unnecessary data usage, and speed up your web browsing.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureUpsell,
                L._i("More about Ad Blocker"),
                () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = AdBlockViewModel.Instance.NavItemVm;

                        //should only fail the first time when we aren't truly loaded yet, so no problems since we haven't offered the upsell
                        //at that point
                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// Password Vault upsell, once only, 14 DAY after the paid stamp. It has the longest wait
        /// of the four.
        /// </summary>
        private bool RunScheduledPwdVaultUpsell()
        {
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<Account>.Instance.HasPwdVault) return false;
            if (Loadable<Account>.Instance.IsChildAccount) return false;
            if (Loadable<UIState>.Instance.PwdVaultAddonOrderedWithinLast24Hours) return false;
            if (Loadable<UIState>.Instance.PwdVaultUpsellShownUtc != 0) return false;
            if (Loadable<UIState>.Instance.NotificationsEstimatedPaidUpgradeUtc.
                ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY * 14) > DateTime.UtcNow) return false;
            if (Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(2 * DAY) > DateTime.UtcNow) return false;

            var result = ShowPwdVaultUpsellNotification();
            if (result)
            {
                var now = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.Instance.NotificationAddonUpsellShownUtc = now;
                Loadable<UIState>.Instance.PwdVaultUpsellShownUtc = now;
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        public bool ShowPwdVaultUpsellNotification()
        {
            var keyName = "common_upsell_notification_pwdvault";
            var title = L._i("Forgotten a password recently?");
            var notificationBody = L._i("Secure your online accounts with Password Vault, now fully integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureUpsell,
                L._i("More about Password Vault"),
                () =>
                    {
                        // Here the navigation is inside the try too, so a failure reaching the
                        // page is swallowed along with a ShowApp failure.
                        try
                        {
                            MainWindowViewModel.Instance.CurrentView = PasswordVaultViewModel.Instance.NavGroupVm.NavItemVm;
                            Mutexes.ShowApp.Set();
                        }
                        catch
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// Shows a discounted "buy again" notice for an expired addon, to non-paid accounts only,
        /// at most once every 5 DAY.
        /// </summary>
        private bool RunScheduledAddonExpired()
        {
            if (Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<UIState>.Instance.ExpiredAddonShownUtc.ToDateTime(DateTimeKind.Utc).AddMilliseconds(DAY * 5) >
                DateTime.UtcNow) return false;

            var result = false;
            // Only one notice per run: the first expired addon in the order VPN, ID Protect, Ad
            // Blocker, Password Vault. With none expired, result stays false.
            if (Loadable<Account>.Instance.VpnUpsellExpired)
                result = ShowVpnExpiredNotification();
            else if (Loadable<Account>.Instance.IdProtectUpsellExpired)
                result = ShowIdentityExpiredNotification();
            else if (Loadable<Account>.Instance.AdBlockUpsellExpired)
                result = ShowAdBlockExpiredNotification();
            else if (Loadable<Account>.Instance.PwdVaultUpsellExpired)
                result = ShowPwdVaultExpiredNotification();

            // Stamped only when a notice actually showed.
            if (result)
            {
                Loadable<UIState>.Instance.ExpiredAddonShownUtc = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstanceAsync();
            }

            return result;
        }

        /// <summary>
        /// Uses the NewFeatureRenewal type. The button logs in on the website at the VPN upgrade
        /// URL, tagged with an origin for this notification.
        /// </summary>
        public bool ShowVpnExpiredNotification()
        {
            var keyName = "vpn_upsell_expired";
            var title = L._i("Encrypted connections with VPN");
            var notificationBody = L._i("Always stay online privately and anonymously with hide.me VPN, now fully integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureRenewal,
                L._i("Buy VPN for 30% off"),
                () => { SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.VPN_UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_VPN_ADDON_EXPIRED_TRAY_NOTIFICATION); },
                timeoutMs: null);
        }

        /// <summary>
        /// Same as the VPN version, with the ID Protect upgrade URL and origin.
        /// </summary>
        public bool ShowIdentityExpiredNotification()
        {
            var keyName = "identity_upsell_expired";
            var title = L._i("Identity Protect is not enough..");
            var notificationBody = L._i("Autodetect unauthorized use of stolen account credentials and passwords with ID Protect, now fully integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureRenewal,
                L._i("Get ID Protect with a 30% discount"),
                () => { SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.ID_PROTECT_UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_ID_PROTECT_ADDON_EXPIRED_TRAY_NOTIFICATION); },
                timeoutMs: null);
        }

        /// <summary>
        /// Same shape, aimed at the Ad Blocker upgrade page.
        /// </summary>
        public bool ShowAdBlockExpiredNotification()
        {
            var keyName = "adblock_upsell_expired";
            var title = L._i("Ready for faster browsing?");
            var notificationBody = L._i("Block ads, supercharge your page loading, and save data with Ad Blocker, now fully integrated with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureRenewal,
                L._i("Yes, I'll buy Ad Blocker for 30% off"),
                () => { SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.ADBLOCK_UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_ADBLOCK_ADDON_EXPIRED_TRAY_NOTIFICATION); },
                timeoutMs: null);
        }

        /// <summary>
        /// Same shape, aimed at the Password Vault upgrade page.
        /// </summary>
        public bool ShowPwdVaultExpiredNotification()
        {
            var keyName = "pwdvault_upsell_expired";
            var title = L._i("Stay safe online with Password Vault");
            var notificationBody = L._i("Password Vault offers instant access to your logins on any device so that you can stay safe online. Exclusively for {0} users!", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.NewFeatureRenewal,
                L._i("Get Password Vault 30% off"),
                () => { SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.PWD_VAULT_UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_PWD_VAULT_ADDON_EXPIRED_TRAY_NOTIFICATION); },
                timeoutMs: null);
        }

        /// <summary>
        /// Nudges an unexpired evaluation user toward the junk cleaner, then the browser cleaner.
        /// Nothing shows while a smart scan runs.
        /// </summary>
        private bool RunScheduledFeatureEncouragement()
        {
            if (!Loadable<Account>.Instance.IsEvaluationTrial) return false;
            if (Loadable<Account>.Instance.IsExpiredEvaluation) return false;
            if (SmartScanViewModel.Instance.IsScanning) return false;

            //ignore first 36 hours of install for first nags to avoid overlap with install/eval nags
            var installTime = Loadable<Account>.Instance.Installed;
            // 36 HOUR = 129,600,000 ms after install normally, 72 minutes in speed-up mode.
            // Installed 30 hours ago means wait.
            if (installTime.AddMilliseconds(36 * HOUR) > DateTime.UtcNow) return false;

            //first junk
            var isJunkCleanerScanning = JunkCleanerViewModel.Instance.ProgressState != OperationControlState.Stopped;
            // The flag is set to the popup's result, so a refused popup is tried again. If the
            // junk cleaner is busy, this is skipped and the browser notice may come first.
            if (!Loadable<UIState>.Instance.JunkEncouragementShown && !isJunkCleanerScanning)
            {
                var popupResult = ShowJunkEncouragementNotification();
                Loadable<UIState>.Instance.JunkEncouragementShown = popupResult;
                Loadable<UIState>.SaveInstance();
                return popupResult;
            }

            //ignore 60 hours install for second encouragement pair
            if (installTime.AddMilliseconds(60 * HOUR) > DateTime.UtcNow) return false;

            // Reached once the junk notice has shown or the junk cleaner is busy, and only after
            // 60 HOUR since install.
            var isBrowserCleanerScanning = BrowsersViewModel.Instance.ProgressState != OperationControlState.Stopped;
            if (!Loadable<UIState>.Instance.BrowsersEncouragementShown && !isBrowserCleanerScanning)
            {
                var popupResult = ShowBrowsersEncouragementNotification();
                Loadable<UIState>.Instance.BrowsersEncouragementShown = popupResult;
                Loadable<UIState>.SaveInstance();
                return popupResult;
            }

            return false;
        }

        /// <summary>
        /// For paid, unexpired accounts with feature reminders on: one cleaner reminder per 30 DAY,
        /// starting 30 DAY after install.
        /// </summary>
        private bool RunScheduledPaidFeatureEncouragement()
        {
            if (!Loadable<Account>.Instance.IsPaid) return false;
            if (Loadable<Account>.Instance.IsExpired) return false;

            if (SmartScanViewModel.Instance.IsScanning) return false;
            if (!Loadable<Settings>.Instance.ShowFeatureReminders) return false;

            //ignore first 30 days
            var installTime = Loadable<Account>.Instance.Installed;
            // 30 × DAY is long arithmetic: 2,592,000,000 ms, which is past the int range, so the
            // long fields matter here.
            if (installTime.AddMilliseconds(30 * DAY) > DateTime.UtcNow)
                return false;

            var uiState = Loadable<UIState>.Instance;

            //ignore if this notification was shown in last 30 days
            var lastNotificationUtc =
                uiState.JunkEncouragementPaidLastShown >= uiState.BrowsersEncouragementPaidLastShown
                    ? uiState.JunkEncouragementPaidLastShown.ToDateTime(DateTimeKind.Utc)
                    : uiState.BrowsersEncouragementPaidLastShown.ToDateTime(DateTimeKind.Utc);

            // The spacing counts from the newer of the two paid stamps, so the two reminders
            // together show at most once per 30 DAY.
            if (lastNotificationUtc.AddMilliseconds(30 * DAY) >
                DateTime.UtcNow) return false;

            //alternate between encouragements
            if (uiState.JunkEncouragementPaidLastShown > uiState.BrowsersEncouragementPaidLastShown)
            {
                // Junk was shown more recently, so it is the browser cleaner's turn. A tie,
                // including both stamps still zero, goes to the junk branch below.
                var isBrowserCleanerScanning = BrowsersViewModel.Instance.ProgressState != OperationControlState.Stopped;
                if (isBrowserCleanerScanning) return false;

                var popupResult = ShowBrowsersEncouragementNotification();
                // Stamped whatever the popup returned, so a refused reminder still waits 30 DAY.
                uiState.BrowsersEncouragementPaidLastShown =
                    DateTime.UtcNow.ToUnixTimestamp();
                // Saves through the instance read once above, not through
                // Loadable<UIState>.SaveInstance.
                uiState.Save();
                return popupResult;
            }

            // Junk branch: reached when browsers was shown more recently, or on a tie. It is
            // skipped while the junk cleaner runs.
            var isJunkCleanerScanning = JunkCleanerViewModel.Instance.ProgressState != OperationControlState.Stopped;
            if (isJunkCleanerScanning) return false;

            var junkPopupResult = ShowJunkEncouragementNotification();
            uiState.JunkEncouragementPaidLastShown = DateTime.UtcNow.ToUnixTimestamp();
            uiState.Save();
            return junkPopupResult;
        }

        /// <summary>
        /// The button switches to the junk cleaner, starts a scan there, then asks the main window
        /// to show.
        /// </summary>
        public bool ShowJunkEncouragementNotification()
        {
            var keyName = "junk_cleaner_first_encouragement";
            var title = L._i("What about the junk on your system?");
            var notificationBody = L._i("{0} can help you remove clutter and give you back disk space, which you can use to install software and store data. It can be effective for giving your system a desktop spring-clean.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.Marketing,
                L._i("Go to Junk Cleaner"),
                () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = JunkCleanerViewModel.Instance.NavItemVm;
                        JunkCleanerViewModel.Instance.StartScan();

                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch (Exception)
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// The button switches to the browser cleaner and starts a scan there.
        /// </summary>
        public bool ShowBrowsersEncouragementNotification()
        {
            var keyName = "browser_cleaner_second_encouragement";
            var title = L._i("What about deleting your browser clutter?");
            var notificationBody = L._i("Over time, browsers can accumulate information that tracks your surfing history, and stores things like data, cookies, or usernames/passwords. Get rid of it with {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.Marketing,
                L._i("Go to Junk Cleaner"),
                () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = BrowsersViewModel.Instance.NavItemVm;
                        BrowsersViewModel.Instance.StartScan();

                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch (Exception)
                        {
                        }
                    },
                timeoutMs: null);
        }

        /// <summary>
        /// After a completed smart scan, shows one realtime-protection nag to a free-scan user.
        /// </summary>
        private bool RunScheduledFreeUserRealtimeNag()
        {
            if (!Loadable<Account>.Instance.IsFreeScanTrial) return false;
            // Below 1 means no smart scan has completed yet.
            if (Loadable<UIState>.Instance.LastSmartScanCompletedUtc < 1) return false;

            //don't show for the first 10 minutes
            var lastScan = Loadable<UIState>.Instance.LastSmartScanCompletedUtc.ToDateTime(DateTimeKind.Utc);
            // MINUTE never shrinks, so this is always 10 real minutes after the scan finished.
            if (lastScan.AddMilliseconds(10 * MINUTE) > DateTime.UtcNow) return false;

            // Once set, the flag stops this nag until other code clears it.
            if (Loadable<UIState>.Instance.FreeUserRealtimeShownForCurrentSmartScan)
                return false;

            // The flag is saved only when the nag showed, so a refused nag is retried on later
            // ticks.
            var result = ShowFreeUserRealtimeNag();
            if (result)
            {
                Loadable<UIState>.Instance.FreeUserRealtimeShownForCurrentSmartScan = true;
                Loadable<UIState>.SaveInstance();
            }

            return result;
        }

        /// <summary>
        /// Shows the What's New lightbox to free accounts over 60 days old or to evaluations
        /// expired for over 60 days. It returns true as soon as it asks for the lightbox.
        /// </summary>
        private bool RunWhatsNewLightbox()
        {
            if (!Loadable<Account>.Instance.IsFreeAccountOver60Days &&
                !Loadable<Account>.Instance.IsExpiredEvaluationOver60Days) return false;

            //show this at most once every 30 days
            if (Loadable<UIState>.Instance.WhatsNewLightboxShownUtc.ToDateTime(DateTimeKind.Utc).AddDays(30) > DateTime.UtcNow) return false;
            // Skips only when a lightbox exists and is showing; a null CurrentLightBox counts as
            // not showing.
            if (MainWindowViewModel.Instance.CurrentLightBox?.Show ?? false) return false;

            MainWindowViewModel.Instance.ShowWhatsNewLightbox();
            return true;
        }

        /// <summary>
        /// Same audience as What's New. The three waits use AddDays, so the speed-up file does not
        /// shorten them.
        /// </summary>
        private bool RunDataBreachCheckPrompt()
        {
            if (!Loadable<Account>.Instance.IsFreeAccountOver60Days &&
                !Loadable<Account>.Instance.IsExpiredEvaluationOver60Days) return false;

            //too protect API requestloads, don't allow this to trigger within days
            //of data breach non-monitor check
            if (Loadable<UIState>.Instance.DataBreachCheckPromptShownUtc.ToDateTime(DateTimeKind.Utc).AddDays(30) > DateTime.UtcNow) return false;

            //don't overlap what's new
            if (Loadable<UIState>.Instance.WhatsNewLightboxShownUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) > DateTime.UtcNow) return false;

            //dont events the prompt if they did the check recently
            if (Loadable<UIState>.Instance.DataBreachLastDoneUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) > DateTime.UtcNow) return false;

            // The stamp is saved only when the prompt showed.
            if (ShowDataBreachCheckPrompt())
            {
                Loadable<UIState>.Instance.DataBreachCheckPromptShownUtc = DateTime.UtcNow.ToUnixTimestamp();
                Loadable<UIState>.SaveInstance();
                return true;
            }

            return false;
        }

        #endregion

        #region api-driven notification

        /// <summary>
        /// Shows a server-defined notification once, when the account's NotificationId is higher
        /// than the last one shown here.
        /// </summary>
        private bool RunApiDrivenNotification()
        {
            var notificationId = Loadable<Account>.Instance.NotificationId;

            #region local cache functions

            // A local function that captures notificationId, so it saves the override value when
            // the file replaced the account's id.
            void saveId()
            {
                Loadable<UIState>.Instance.LastShownNotificationId = notificationId;
                Loadable<UIState>.SaveInstance();
            }

            #endregion

            try
            {
                // The file's text is parsed as an int and the file is deleted only after a
                // successful parse, so the override is used once. If parsing fails, the error is
                // logged, the file stays and the account's id is kept.
                if (File.Exists(Files.ApiNotificationIdOverridePath))
                {
                    var contents = File.ReadAllText(Files.ApiNotificationIdOverridePath);
                    notificationId = Convert.ToInt32(contents);
                    File.Delete(Files.ApiNotificationIdOverridePath);
                }
            }
            catch(Exception ex)
            {
                Log.Exception(_logCat, ex, $"Attempting to load notification override file: {notificationId}");
            }

            // Ids below 1 mean there is no notification. Example: last shown 41 and account 42, so
            // it is fetched; 42 again is skipped.
            if (notificationId < 1) return false;
            if (Loadable<UIState>.Instance.LastShownNotificationId >= notificationId) return false;

            try
            {
                var response = SSApp.AppState.APIClient.ExecuteRequest(new GetNotificationRequest(notificationId, false));
                // The id is saved straight after the fetch, before the content is checked. A
                // notification with missing fields is never fetched again.
                saveId();

                // Title, Content and Link are all required. ButtonText is optional and becomes a
                // null button when empty.
                if (response.Result == null || string.IsNullOrEmpty(response.Result.Title) ||
                    string.IsNullOrEmpty(response.Result.Content) || string.IsNullOrEmpty(response.Result.Link))
                    return false;

                var buttonTranslation = string.IsNullOrEmpty(response.Result.ButtonText)
                    ? null
                    : L._i(response.Result.ButtonText);

                // The id's text is passed as the toast's unique id.
                return ShowNativeAdHocNotification("dist_notification", L._i(response.Result.Title),
                    L._i(response.Result.Content),
                    buttonTranslation, NotificationType.Marketing,
                    response.Result.Link, notificationId.ToString());
            }
            catch (ApiException)
            {
                // Not a bug, just a setting to manage volume/frequency
                saveId();
            }
            catch (Exception e)
            {
                // Other errors leave the id unsaved, so the same notification is tried on the next
                // tick.
                Log.Exception(_logCat, e, MethodBase.GetCurrentMethod().Name);
            }

            return false;
        }

        #endregion

        #region simple event notifications

        /// <summary>
        /// Uses a native toast on Windows 10 and later, and the in-app notification elsewhere.
        /// Nothing shows if the manager refuses this notification type.
        /// </summary>
        public bool ShowNativeAdHocNotification(string keyName, ITranslatable title, ITranslatable text, ITranslatable button, NotificationType notificationType, string webLink, string uniqueId)
        {
            //if we cant show a normal tray notification, dont show native ones, since native notifications are no longer restricted
            if (!SSApp.AppState.NotificationManager.CanShowTrayNotification(notificationType))
                return false;

            // Before Windows 10, returns the result of the default notification.
            if (!Platform.IsWin10AndHigher)
                return ShowDefaultAdhocNotification(keyName, title, text, notificationType, webLink);

            try
            {
                DesktopToast.Manager.ShowToastWithUrlNotification(
                    title.Translation,
                    text.Translation,
                    button?.Translation,
                    webLink,
                    keyName,
                    uniqueId
                );
            }
            catch (Exception ex)
            {
                Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
                // If the toast fails, the default notification is tried, but its result is ignored
                // and true is still returned.
                ShowDefaultAdhocNotification(keyName, title, text, notificationType, webLink);
            }

            return true;
        }

        /// <summary>
        /// Link overload: the click opens webLink in the browser, and browser errors are logged.
        /// timeoutMs defaults to null here, unlike the 20000 of the next overload.
        /// </summary>
        public bool ShowDefaultAdhocNotification(string keyName, ITranslatable title, ITranslatable text,
            NotificationType notificationType, string webLink, int? timeoutMs = null)
        {
            // The named arguments pick the clickAction overload, with hasRedBanner left at false.
            return ShowDefaultAdhocNotification(keyName, title, text, notificationType, timeoutMs: timeoutMs, clickAction: () =>
            {
                try
                {
                    SSApp.AppState.WebsiteLinks.OpenBrowser(webLink);
                }
                catch (Exception ex)
                {
                    Log.Exception(_logCat, ex, MethodBase.GetCurrentMethod().Name);
                }
            });
        }

        /// <summary>
        /// Basic overload with no button: the click runs clickAction if given. The default timeout
        /// is 20000 ms, and hasRedBanner adds the red banner.
        /// </summary>
        public bool ShowDefaultAdhocNotification(string keyName, ITranslatable title, ITranslatable text, NotificationType notificationType,
            bool hasRedBanner = false, int? timeoutMs = 20000, Action clickAction = null)
        {
            var eventArgs = new DefaultNotificationEventArgs(keyName, notificationType, title, text, hasRedBanner, timeoutMs, clickAction: clickAction);
            return SSApp.AppState.NotificationManager.ShowNotification(eventArgs);
        }

        /// <summary>
        /// Overload with one action button and an optional close-button label. Without an icon it
        /// uses the default actionable icon.
        /// </summary>
        public bool ShowDefaultAdhocNotification(string keyName, ITranslatable title, ITranslatable text,
            NotificationType notificationType, ITranslatable buttonText, Action buttonAction,
            string icon = "default-adhoc-actionable-icon@2x.png", ITranslatable closeButtonText = null, int? timeoutMs = 20000)
        {
            var eventArgs = new DefaultActionableNotificationEventArgs(keyName, notificationType, title, text, icon,
                buttonText, buttonAction, closeButtonText, timeoutMs);
            return SSApp.AppState.NotificationManager.ShowNotification(eventArgs);
        }

        /// <summary>
        /// Fullest overload: adds a subtitle, a foreground colour and a callback for the close
        /// button.
        /// </summary>
        public bool ShowDefaultAdhocNotification(string keyName, ITranslatable title, ITranslatable subtitle,
            DefaultNotificationForeground foreground, ITranslatable text, NotificationType notificationType, ITranslatable buttonText, Action buttonAction,
            string icon = "default-adhoc-actionable-icon@2x.png", ITranslatable closeButtonText = null, Action closeButtonCallback = null, int? timeoutMs = 20000)
        {
            var eventArgs = new DefaultActionableNotificationEventArgs(keyName, notificationType, title, subtitle, foreground, text, icon,
                buttonText, buttonAction, closeButtonText, closeButtonCallback, timeoutMs);
            return SSApp.AppState.NotificationManager.ShowNotification(eventArgs);
        }

        /// <summary>
        /// Which text is used depends only on isQuickScan: true gives quick scan, false gives full
        /// scan.
        /// </summary>
        public void ShowScheduledMalwareScanStarted(bool isQuickScan)
        {
            ShowDefaultAdhocNotification(keyName: "scheduled_malware_scan_started",
                title: L._i("Malware Removal"),
                text: isQuickScan ? L._i("A Quick Scan has been triggered according to schedule.") : L._i("Full Scan has been triggered according to schedule."),
                notificationType: NotificationType.Antivirus,
                hasRedBanner: false,
                clickAction: () =>
                {
                    //switch to viewmodel but dont start and scan and call mainwindow show
                    MainWindowViewModel.Instance.CurrentView = MalwareScanViewModel.Instance.NavItemVm;
                    try
                    {
                        Mutexes.ShowApp.Set();
                    }
                    catch
                    {
                        //what if app isnt open
                    }
                });
        }
        /// <summary>
        /// FULL_SCAN and QUICK_SCAN have their own text; every other mode gets the custom-scan
        /// text.
        /// </summary>
        public void ShowMalwareScanStarted(JDIOnDemandScanMode scanMode)
        {
            ShowDefaultAdhocNotification(keyName: "quick_mbs_scan_started",
                title: L._i("Malware Removal"),
                text: scanMode == JDIOnDemandScanMode.FULL_SCAN
                    ? L._i("A Full Scan has been triggered according to schedule.")
                    : scanMode == JDIOnDemandScanMode.QUICK_SCAN ? L._i("A Quick Scan has been triggered according to schedule.") : L._i("Custom Scan has been triggered according to schedule."),
                notificationType: NotificationType.Antivirus,
                hasRedBanner: false,
                clickAction: () =>
                {
                    //switch to viewmodel but dont start and scan and call mainwindow show
                    MainWindowViewModel.Instance.CurrentView = MalwareScanViewModel.Instance.NavItemVm;
                    try
                    {
                        Mutexes.ShowApp.Set();
                    }
                    catch
                    {
                        //what if app isnt open
                    }
                });
        }

        /// <summary>
        /// The key becomes "realtime_protection_on" or "realtime_protection_off", and the red
        /// banner shows only when protection is off. The timeout is the 20000 ms default.
        /// </summary>
        public void ShowRealtimeProtectionStateChanged(bool isEnabled)
        {
            ShowDefaultAdhocNotification(keyName: "realtime_protection_" + (isEnabled ? "on" : "off"),
                title: isEnabled ? L._i("Real-Time Protection ┬ÂON") : L._i("Real-Time Protection ┬ÂOFF"),
                text: isEnabled
                    ? L._i("Real-Time Protection is scanning files for malware as they are downloaded or changed from the internet. {0} users are more protected.", () => L.args(Loadable<Config>.Instance.BrandDisplayName))
                    : L._i("Real-Time Protection is turned off. Your computer is unprotected against malware. Turn it on in {0} now.", () => L.args(Loadable<Config>.Instance.BrandDisplayName)),
                notificationType: NotificationType.Antivirus,
                hasRedBanner: !isEnabled);
        }

        /// <summary>
        /// Not shown when the check is requested and the app is the active window. The text reports
        /// the most serious category found.
        /// </summary>
        public void ShowOnDemandScanFinished(JDIOnDemandScanMode mode, int malwareCount, int puaCount, int cookieCount, bool activateWindowCheck = true)
        {
            if (activateWindowCheck && WindowHelper.ApplicationIsActive())
                return;

            ITranslatable title = null;
            // Modes other than these three leave title null.
            switch (mode)
            {
                case JDIOnDemandScanMode.QUICK_SCAN:
                    title = L._i("Scan complete");
                    break;
                case JDIOnDemandScanMode.FILE_SCAN:
                    title = L._i("Custom scan complete");
                    break;
                case JDIOnDemandScanMode.FULL_SCAN:
                    title = L._i("Full system scan complete");
                    break;
            }

            var buttonText = L._i("View results");
            ITranslatable text = null;
            // Only the first non-zero count is reported, in the order malware, PUA, cookies.
            // Example: 2 malware and 5 PUA gives the 2-malware text.
            if (malwareCount > 0)
                text = L._ip("{0} malware-infected file was removed.", "{0} malware-infected files were removed.", () => malwareCount, () => L.args(malwareCount, Environment.NewLine, buttonText.Translation));
            else if (puaCount > 0)
                text = L._ip("{0} unwanted application was removed.", "{0} unwanted applications were removed.", () => puaCount, () => L.args(puaCount, Environment.NewLine, buttonText.Translation));
            else if (cookieCount > 0)
                text = L._ip("{0} malicious cookie supporting tool was removed.", "{0} malicious cookie supporting tools were removed.", () => cookieCount, () => L.args(cookieCount, Environment.NewLine, buttonText.Translation));
            else
                text = L._i("{0} didnÔÇÖt detect malware or other threats. Your computer is clean!{1}", () => L.args(Loadable<Config>.Instance.BrandDisplayName, Environment.NewLine));

            // Nothing found: a plain notice with no button and a null timeout.
            if (malwareCount + puaCount + cookieCount < 1)
            {
                ShowDefaultAdhocNotification("on_demand_scan_complete", title, text, NotificationType.Antivirus, false, null);
            }
            else
            {
                // Something found: a "View results" button that opens the malware page. The icon
                // is threat_cleaned when malware or PUA was counted; with only cookies (0, 0, 3)
                // it is threat_not_detected.
                ShowDefaultAdhocNotification("on_demand_scan_complete", title, text, NotificationType.Antivirus, buttonText,
                    () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = MalwareScanViewModel.Instance.NavItemVm;
                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch (Exception)
                        {
                        }
                    }, malwareCount + puaCount > 0 ? "threat_cleaned.png" : "threat_not_detected.png", null, null);
            }
        }

        /// <summary>
        /// First-threat notice during a scan, only for free-scan accounts and only while this
        /// category's flag is still false in this run.
        /// </summary>
        public void ShowFirstThreat(string fileName, string threatName, ScanItemCategory category)
        {
            if (!Loadable<Account>.Instance.IsFreeScanTrial || _shownFirst[category])
                return;

            var isDisabled = false;
            // A split test can turn off the cookie notice or the malware/PUA notice. Other
            // categories are never turned off here.
            switch (category)
            {
                case ScanItemCategory.TRACKING_COOKIE:
                    isDisabled = !Loadable<UIState>.Instance.SplitTestInfo.ShowSmartScanProgressCookieTrayNotification;
                    break;
                case ScanItemCategory.MALWARE:
                case ScanItemCategory.PUA:
                    isDisabled = !Loadable<UIState>.Instance.SplitTestInfo.ShowSmartScanProgressMalwareTrayNotification;
                    break;
            }

            if (isDisabled)
            {
                Log.Info(_logCat, "First-Threat-Detected disabled by servers split test. Not showing notification.");
                return;
            }

            ShowFirstThreatNotification(fileName, threatName, category);
        }

        /// <summary>
        /// Marks the categories ranked lower as shown as well. A first MALWARE notice blocks later
        /// PUA and cookie ones; a first cookie notice leaves malware and PUA open. It does not
        /// check the flags itself.
        /// </summary>
        public void ShowFirstThreatNotification(string fileName, string threatName, ScanItemCategory category)
        {
            if (category == ScanItemCategory.MALWARE)
            {
                _shownFirst[ScanItemCategory.PUA] = true;
                _shownFirst[ScanItemCategory.TRACKING_COOKIE] = true;
            }
            else if (category == ScanItemCategory.PUA)
            {
                _shownFirst[ScanItemCategory.TRACKING_COOKIE] = true;
            }

            _shownFirst[category] = true;
            SSApp.AppState.NotificationManager.ShowNotification(new FirstThreatNotificationEventArgs(fileName, threatName, category, null));
        }

        /// <summary>
        /// Nag with a red foreground and no subtitle, a "Dismiss" close button, no close callback
        /// and no timeout. The main button logs in on the website upgrade page.
        /// </summary>
        public bool ShowFreeUserRealtimeNag()
        {
            var keyName = "free_account_second_main_window_banner";
            var title = L._i("Detected threats require attention");
            var notificationBody = L._i("Your computer might still have performance issues that you can fix with {0} Antivirus Pro!", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            var closeButtonText = L._i("Dismiss");

            return ShowDefaultAdhocNotification(keyName,
                title,
                null,
                DefaultNotificationForeground.Red,
                notificationBody,
                NotificationType.Marketing,
                L._i("Activate PRO Now"),
                () => SSApp.AppState.WebsiteLinks.LoginToWebsite(SS_URL.UPGRADE, SS_URL_ORIGIN.WIN_GUIV2_TRAY_NOTIFICATION_FREE_EDITION_REALTIME_NAG_POST_SMART_SCAN),
                "threat_not_remediated.png",
                closeButtonText,
                null,
                null);
        }

        #region url events

        /// <summary>
        /// Uses the event's process path when present, and otherwise looks it up from the process
        /// id.
        /// </summary>
        public void UrlEvent(UrlEventArgs e)
        {
            var path = e.ProcessPath ?? ProcessHelper.GetProcessFullPath(e.ProcessId);
            SSApp.AppState.NotificationManager.ShowUrlEventNotification(e.Host, UrlCategoryHelper.ToFriendly(e.Category), e.Address.ToString(), e.Port, e.ProcessName, path, e.Category, e.IsWarning);
        }

        /// <summary>
        /// Records Connected, so a later VpnDisconnected will show. The notice closes after 8000
        /// ms.
        /// </summary>
        public void VpnConnected(ITranslatable connectedMessage)
        {
            _lastNotificationState = ConnectionState.Connected;
            ShowDefaultAdhocNotification("vpn_connected", L._i("VPN"), connectedMessage, NotificationType.Vpn, clickAction: null, timeoutMs: 8000);
        }
        /// <summary>
        /// Records Disconnected, so the disconnect that follows a failure stays silent. The notice
        /// has a red banner and a 20000 ms timeout.
        /// </summary>
        public void VpnConnectFailure(ITranslatable failureMessage)
        {
            _lastNotificationState = ConnectionState.Disconnected;
            ShowDefaultAdhocNotification("vpn_connection_failure", L._i("VPN error"), failureMessage, NotificationType.Vpn, true, 20000, null);
        }
        /// <summary>
        /// Shows only when the last recorded state was not Disconnected, then records Disconnected.
        /// The notice uses a red banner and 8000 ms.
        /// </summary>
        public void VpnDisconnected(ITranslatable disconnectedMessage)
        {
            //prevent notification when VPN closed from the connection failure window
            if (_lastNotificationState == ConnectionState.Disconnected)
                return;

            _lastNotificationState = ConnectionState.Disconnected;
            ShowDefaultAdhocNotification("vpn_disconnected", L._i("VPN error"), disconnectedMessage, NotificationType.Vpn, true, 8000, null);
        }

        /// <summary>
        /// Records Connected, like VpnConnected, so a later disconnect is reported.
        /// </summary>
        public void VpnUnsecureWifiAutoConnected(int? timeoutMs = null)
        {
            _lastNotificationState = ConnectionState.Connected;
            SSApp.AppState.NotificationManager.ShowVpnUnsecuredWifiConnectionAutoConnected(timeoutMs);
        }

        /// <summary>
        /// The red banner appears only when unsaved changes would be discarded on lock.
        /// </summary>
        public void PwdVaultLockWarning(bool discardChangesToLock)
        {
            var title = L._i("Password Vault");
            var message = discardChangesToLock ? L._i("The Vault will lock when you get back into {0}. Don't forget to save your changes now!", () => L.args(Loadable<Config>.Instance.BrandDisplayName)) : L._i("The Vault will lock when you get back into {0}.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));

            ShowDefaultAdhocNotification("vault_locked", title, message, NotificationType.PwdVault, discardChangesToLock, clickAction: null);
        }

        /// <summary>
        /// fileName fills the {0} between the two sentences of the text.
        /// </summary>
        public void ShowGeneratedTroubleshootingData(string fileName)
        {
            ShowDefaultAdhocNotification("diagnostics_report_successfully_generated",
                L._i("Diagnostics Report"),
                L._i("Diagnostics Report successfully generated{0}If you receive or send an email to/from our Support Center, the Diagnostics Report will be automatically attached.", () => L.args(fileName)),
                NotificationType.Info);
        }

        public void FailedToGenerateTroubleshootingData()
        {
            // The error version uses the red banner.
            ShowDefaultAdhocNotification("diagnostics_report_error", L._i("Diagnostics Report"), L._i("Error occured while generating Diagnostics Report."), NotificationType.Info, true);
        }

        public void ShowDecompressedFiles(string logDir)
        {
            ShowDefaultAdhocNotification("decompression_finished",
                                L._i("Decompress Log Files"),
                                L._i("Log Files decompression finished successfully. You can find them at {0}", () => L.args(logDir)),
                                NotificationType.Info);
        }

        public void FailedDecompressedFiles()
        {
            ShowDefaultAdhocNotification("decompression_error",
                L._i("Decompress Log Files"),
                L._i("Error occured while decompressing logs."), NotificationType.Info, true);
        }

        /// <summary>
        /// After showing, it sets the static flag so other code can tell the update notice has
        /// appeared.
        /// </summary>
        public void ShowSuccessfulAutoUpdate()
        {
            ShowDefaultAdhocNotification("autoupdate_finished",
                                L._i("Product automatically updated"),
                                L._i("{0} successfully upgraded to v{1}", () => L.args(Loadable<Config>.Instance.BrandDisplayName, Engine.Win.SSApp.VERSION_STRING)),
                                NotificationType.Info);
            ShownSuccessfullyUpdated = true;
        }

        /// <summary>
        /// True once ShowSuccessfulAutoUpdate has run in this process. Only this class can set it.
        /// </summary>
        public static bool ShownSuccessfullyUpdated { get; private set; }

        /// <summary>
        /// RunScheduledAutoTrialUpgrade calls this with false. The "Start Scan" button has a null
        /// action.
        /// </summary>
        public bool ShowActiviationComplete(bool nowPaid)
        {
            var days = Loadable<Account>.Instance.DaysUntilExpiry;

            var keyName = nowPaid
                ? "activation_complete_for_premium_users"
                : "activation_complete_for_free_users";

            var title = L._i("Activation complete");

            ITranslatable notificationBody;
            // For non-paid accounts the text picks singular or plural from days. With 0 or fewer
            // days left, it uses the text without a count.
            if (!nowPaid)
                notificationBody = days > 0
                    ? L._ip("You are now protected with all the new features and tools available within your trial. Try them now over the next {0} day.", "You are now protected with all the new features and tools available within your trial. Try them now over the next {0} days.", () => days, () => L.args(days))
                    : L._i("You are now protected with all the new features and tools available to you. Try them now before the function period expires.");
            else
                notificationBody = L._i("Thank you for activating {0} Antivirus Pro! Youre now using all the new features and tools available in the next version of this application!", () => L.args(Loadable<Config>.Instance.BrandDisplayName));

            var buttonText = L._i("Start Scan");

            string icon = null;
            // The close button and its callback exist only when not paid. That callback opens the
            // General settings page.
            var closeButtonText = nowPaid ? null : L._i("No, just activate this scan");
            Action closeButtonCallback = nowPaid ? null : (Action)(() => MainWindowViewModel.Instance.ShowSettingsPage(GeneralSettingsViewModel.Instance));

            return ShowDefaultAdhocNotification(keyName, title, null, DefaultNotificationForeground.Yellow,
                notificationBody, NotificationType.Info, buttonText, null, icon,
                closeButtonText, closeButtonCallback, null);
        }

        /// <summary>
        /// Not shown when the check is requested and the app is active. Both versions open the
        /// smart scan results and then signal ShowApp.
        /// </summary>
        public void ShowPostSmartScanNotification(bool malwareDetected, bool activeWindowCheck = true)
        {
            if (activeWindowCheck && WindowHelper.ApplicationIsActive())
                return;

            if (malwareDetected)
            {
                ShowDefaultAdhocNotification(keyName: "smart_scan_with_threats",
                    title: L._i("Scan complete"),
                    text: L._i("Threats have been detected on your computer! Act now before your computer, your identity and your money is in danger.", () => L.args(Loadable<Config>.Instance.BrandDisplayName)),
                    notificationType: NotificationType.Antivirus,
                    buttonText: L._i("View threats"),
                    buttonAction: () =>
                        {
                            ProtectionStatusViewModel.Instance.SmartScanViewResults();

                            try
                            {
                                Mutexes.ShowApp.Set();
                            }
                            catch (Exception)
                            {
                            }
                        },
                    icon: "scan_threats_detected.png",
                    timeoutMs: null);
            }
            else
            {
                ShowDefaultAdhocNotification("smart_scan_no_threats",
                    L._i("No threats detected"),
                    L._i("{0} didnÔÇÖt detect malware or other threats. Your computer is clean!", () => L.args(Loadable<Config>.Instance.BrandDisplayName)),
                    NotificationType.Antivirus,
                    L._i("View results"),
                    () =>
                        {
                            ProtectionStatusViewModel.Instance.SmartScanViewResults();

                            try
                            {
                                Mutexes.ShowApp.Set();
                            }
                            catch (Exception)
                            {
                            }
                        },
                    "scan_no_threats_detected.png",
                    null,
                    null);
            }
        }

        /// <summary>
        /// Suggests turning on VPN on public Wi-Fi, only to paid, non-child accounts without the
        /// VPN addon and only while VPN is not connected.
        /// </summary>
        public void ShowPublicWifiDetected()
        {
            if (!Loadable<Account>.Instance.IsPaid) return;
            if (Loadable<Account>.Instance.HasVpn) return;
            if (Loadable<Account>.Instance.IsChildAccount) return;

            // VPN Already active? Then no nag is required
            if (VpnViewModel.Instance.IsConnected || VpnViewModel.Instance.IsConnected)
                return;

            var keyName = "vpn_upsell";
            var title = L._i("Public Wi-Fi detected");
            var notificationBody = L._i("Stay anonymous and worry-free with the {0} integrated VPN.", () => L.args(Loadable<Config>.Instance.BrandDisplayName));
            ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.Marketing,
                L._i("Turn on VPN"),
                () =>
                    {
                        MainWindowViewModel.Instance.CurrentView = VpnViewModel.Instance.NavItemVm;

                        //should only fail the first time when we aren't truly loaded yet, so no problems since we haven't offered the upsell
                        //at that point
                        try
                        {
                            Mutexes.ShowApp.Set();
                        }
                        catch
                        {
                        }
                    },
                timeoutMs: null);
        }

        #endregion

        #region additional addon popups

        /// <summary>
        /// Goes through OnShowTrayNotification instead of ShowNotification.
        /// RunScheduledEvaluationExpiredPopup uses the result to decide whether to stamp.
        /// </summary>
        public bool ShowEvaluationUserNotUpgraded()
        {
            return SSApp.AppState.NotificationManager.OnShowTrayNotification(new ExpiredNotificationArgs(ExpiredNotificationArgs.Mode.ExpiredTrial));
        }

        public bool ShowPaidUserNotRenewed()
        {
            return SSApp.AppState.NotificationManager.OnShowTrayNotification(new ExpiredNotificationArgs(ExpiredNotificationArgs.Mode.ExpiredPaid));
        }

        /// <summary>
        /// Its button opens the main window with OpenMainWindowAndBringIntoFocus instead of
        /// signalling ShowApp.
        /// </summary>
        public bool ShowDataBreachCheckPrompt()
        {
            var keyName = "data_breach_check_upsell";
            var title = L._i("Data Breach Check");
            var notificationBody = L._i("Has your personal information ever been leaked online? We will check for you on our Hive360 Threat Intelligence Network.");
            return ShowDefaultAdhocNotification(keyName,
                title,
                notificationBody,
                NotificationType.Marketing,
                L._i("Run Data Breach Check"),
                () =>
                {
                    MainWindowViewModel.Instance.CurrentView = DataBreachViewModel.Instance.NavItemVm;
                    MainWindowViewModel.OpenMainWindowAndBringIntoFocus();
                },
                timeoutMs: null);
        }

        #endregion

        #endregion

        #region trial upgrade offer popup

        /// <summary>
        /// Called by the static constructor's loop each time StartTrial is signalled. Its first
        /// constructor argument is true, where the scheduled offer passes false.
        /// </summary>
        public void ShowTrialOfferAndDoUpgrade()
        {
            SSApp.AppState.NotificationManager.ShowNotification(new EvalutationUpgradeOfferEventArgs(true, false));
        }

        #endregion
    }
}
