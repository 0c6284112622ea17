/*
 * Defines the event arguments for three kinds of toast notification: evaluation countdown
 * reminders, expiry notices and a first-threat alert. Each one passes the toast base an id that
 * ends with its mode or category. The evaluation and expiry types keep their mode in a property
 * that raises a change notification only when the value really changes. Their constructors also
 * set the notification type and leave the timeout unset. A static helper picks the next countdown
 * mode from a series index, skipping steps whose feature was used within the last day and moving
 * the caller's index past them.
 */
using System;
using aea;
using SharedDesktop.Notifications.EventArgs;
using Utilizr;
using JalleLix;
using SharedDesktop.Notifications;
using SharedDesktop.UI;
using Branding.Desktop;
using Utilizr.Conversion;
using GUI.Win.ViewModel;

namespace GUI.Win.Notifications.Args
{
    public class EvaluationTrayNotificationArgs : AbstractToastNotificationEventArgs
    {
        public enum Mode
        {
            DefaultCountdown,
            TotalAdblock,
            DataBreach,
            MobileDevices,
            TrackingCookies,
            JunkCleaner,
            BrowserHistory,
        }

        private Mode _countdownMode;
        /// <summary>
        /// The setter returns early when the value is unchanged, so the constructor assigning
        /// DefaultCountdown, which is also the field's default, raises no change notification.
        /// </summary>
        public Mode CountdownMode
        {
            get { return _countdownMode; }
            set
            {
                if (_countdownMode == value)
                    return;
                _countdownMode = value;
                OnPropertyChanged(aqd.Nq());
            }
        }

        /// <summary>
        /// The base id ends with the mode name in lower case; for example, Mode.DataBreach makes it
        /// end in "databreach".
        /// </summary>
        public EvaluationTrayNotificationArgs(Mode countdownMode) : base(aqd.NR() + countdownMode.ToString().ToLowerInvariant())
        {
            CountdownMode = countdownMode;
            TimeoutMs = null;
            NotificationType = NotificationType.Warning;
        }
        
        /// <summary>
        /// Walks the series from seriesIndex and returns the first step whose condition holds. Each
        /// skipped step increments seriesIndex by reference, but the returned step leaves the index
        /// on itself, so the caller must advance it to move on. With checkIfDone false nothing is
        /// skipped. Example: index 0, a brand that is not TotalAdblock and a data breach check done
        /// 3 hours ago; the index goes 0→1→2 and MobileDevices is returned with index 2. An index
        /// of 6 or more returns DefaultCountdown and leaves the index unchanged.
        /// </summary>
        public static Mode GetModeForCountdown(ref int seriesIndex, bool checkIfDone = true)
        {
            if (seriesIndex < 1)
            {
                if (!checkIfDone || (Loadable<Config>.Instance.IsTotalAdblockBrand && !AdBlockViewModel.HasAnyExtensionInstalled()))
                {
                    return Mode.TotalAdblock;
                }
                seriesIndex++;
            }
            if (seriesIndex < 2)
            {
                // This holds only when the stored data-breach time, read as UTC, is more than one
                // day old.
                if (!checkIfDone || Loadable<UIState>.Instance.DataBreachLastDoneUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) < DateTime.UtcNow)
                {
                    return Mode.DataBreach;
                }
                seriesIndex++;
            }
            if (seriesIndex < 3)
            {
				// This step has no condition, so index 2 yields MobileDevices even when
				// checkIfDone is true.
				return Mode.MobileDevices;
            }
            if (seriesIndex < 4)
            {
                if (!checkIfDone || Loadable<UIState>.Instance.BrowsersLastScannedUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) < DateTime.UtcNow)
                {
                    return Mode.TrackingCookies;
                }
                seriesIndex++;
            }
            if (seriesIndex < 5)
            {
                if (!checkIfDone || Loadable<UIState>.Instance.JunkLastScannedUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) < DateTime.UtcNow)
                {
                    return Mode.JunkCleaner;
                }
                seriesIndex++;
            }
            if (seriesIndex < 6)
            {
                // This uses the same browser-scan timestamp as the TrackingCookies step, so a call
                // that skipped TrackingCookies and JunkCleaner also skips this step and falls
                // through to DefaultCountdown.
                if (!checkIfDone || Loadable<UIState>.Instance.BrowsersLastScannedUtc.ToDateTime(DateTimeKind.Utc).AddDays(1) < DateTime.UtcNow)
                {
                    return Mode.BrowserHistory;
                }
                seriesIndex++;
            }
            return Mode.DefaultCountdown;
        }
    }
}

namespace GUI.Win.Notifications.Args
{
    public class ExpiredNotificationArgs : AbstractToastNotificationEventArgs
    {
        public enum Mode
        {
            ExpiredTrialOver60DaysFileDownload,
            ExpiredTrial,
            ExpiredPaid,
        }

        private Mode _expiredMode;
        public Mode ExpiredMode
        {
            get { return _expiredMode; }
            set
            {
                if (_expiredMode == value)
                    return;
                _expiredMode = value;
                OnPropertyChanged(aqd.Nr());
            }
        }

        /// <summary>
        /// The id is built the same way as above, ending with the expiry mode in lower case.
        /// </summary>
        public ExpiredNotificationArgs(Mode mode) : base(aqd.NS() + mode.ToString().ToLowerInvariant())
        {
            ExpiredMode = mode;
            // Only paid expiries use the Renwals type; both trial modes are shown as warnings.
            NotificationType = (mode == Mode.ExpiredPaid) ? NotificationType.Renwals : NotificationType.Warning;
            TimeoutMs = null;
        }
    }
}
    
namespace GUI.Win.Notifications.Args
{
    [Serializable]
    public class FirstThreatNotificationEventArgs : AbstractToastNotificationEventArgs
    {
        public string FilePath { get; }
        public string ThreatType { get; }
        public ScanItemCategory Category { get; }
        public bool IsMalware { get; }

        /// <summary>
        /// Every value is set here and exposed through get-only properties, so the arguments cannot
        /// change after construction; the base id ends with the category in lower case.
        /// </summary>
        public FirstThreatNotificationEventArgs(string filePath, string threatType, ScanItemCategory category, int? timeoutMs) : base(aqd.Ns() + category.ToString().ToLowerInvariant())
        {
            NotificationType = NotificationType.Warning;
            TimeoutMs = timeoutMs;
            FilePath = filePath;
            ThreatType = threatType;
            Category = category;
            // Only MALWARE and PUA count as malware; every other category gives false.
            IsMalware = category == ScanItemCategory.MALWARE || category == ScanItemCategory.PUA;
        }
    }
}
