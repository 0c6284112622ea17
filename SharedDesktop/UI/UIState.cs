using System;
using Newtonsoft.Json;
using Utilizr;
using Utilizr.Conversion;

namespace SharedDesktop.UI
{
    /// <summary>
    /// What the app has shown and done, saved as UIState.json in the data folder. Times are Unix
    /// seconds in UTC; 0 means never.
    /// </summary>
    public class UIState : Loadable<UIState>
    {
        // account
        public long LoginTimestamp { get; set; }
        public bool AutoTrialUpgraded { get; set; }
        public bool TrialRevertedOnce { get; set; }
        public bool TrialOfferUpgradeShownOnce { get; set; }
        public long LastTrialOfferUpgradeTimestamp { get; set; }
        public long NotificationsEstimatedPaidUpgradeUtc { get; set; }
        public long AnonymousAccountErrorLastShownUtc { get; set; }
        public long EarlyRenewalOfferShownUtc { get; set; }
        public long LastExpiredTrialDownloadPopupShown { get; set; }
        public long ExpiredEvaluationAccountPopupShown { get; set; }
        public long ExpiredAccountPopupShown { get; set; }

        [JsonIgnore]
        public DateTime ExpiredEvaluationAccountPopupShownUtc => ExpiredEvaluationAccountPopupShown.ToDateTime(DateTimeKind.Utc);

        [JsonIgnore]
        public DateTime ExpiredAccountPopupShownUtc => ExpiredAccountPopupShown.ToDateTime(DateTimeKind.Utc);

        /// <summary>
        /// -1 until a countdown day was shown, so day 0 is not taken as already shown.
        /// </summary>
        public int LastEvaluationCountdownNotificationDayShown { get; set; } = -1;
        public int EvaluationCountdownNotificationSeriesIndex { get; set; }
        public int LastShownNotificationId { get; set; }

        // add-ons
        public long NotificationAddonUpsellShownUtc { get; set; }
        public long ExpiredAddonShownUtc { get; set; }
        public long VpnUpsellShownUtc { get; set; }
        public long IdProtectUpsellShownUtc { get; set; }
        public long AdBlockUpsellShownUtc { get; set; }
        public long PwdVaultUpsellShownUtc { get; set; }
        public long VpnAddonOrderPlacedUtc { get; set; }
        public long IdProtectAddonOrderPlacedUtc { get; set; }
        public long AdBlockAddonOrderPlacedUtc { get; set; }
        public long PwdVaultAddonOrderPlacedUtc { get; set; }

        [JsonIgnore]
        public bool VpnAddonOrderedWithinLast24Hours => WithinLast24Hours(VpnAddonOrderPlacedUtc);

        [JsonIgnore]
        public bool IdProtectAddonOrderedWithinLast24Hours => WithinLast24Hours(IdProtectAddonOrderPlacedUtc);

        [JsonIgnore]
        public bool AdBlockAddonOrderedWithinLast24Hours => WithinLast24Hours(AdBlockAddonOrderPlacedUtc);

        [JsonIgnore]
        public bool PwdVaultAddonOrderedWithinLast24Hours => WithinLast24Hours(PwdVaultAddonOrderPlacedUtc);

        // features
        public long LastSmartScanCompletedUtc { get; set; }
        public bool FreeUserRealtimeShownForCurrentSmartScan { get; set; }
        public long BrowsersLastScannedUtc { get; set; }
        public long JunkLastScannedUtc { get; set; }
        public bool JunkEncouragementShown { get; set; }
        public bool BrowsersEncouragementShown { get; set; }
        public long JunkEncouragementPaidLastShown { get; set; }
        public long BrowsersEncouragementPaidLastShown { get; set; }
        public long WhatsNewLightboxShownUtc { get; set; }
        public long DataBreachCheckPromptShownUtc { get; set; }
        public long DataBreachLastDoneUtc { get; set; }
        public bool SuppressKillswitchActivatedWarnings { get; set; }

        public SplitTests SplitTestInfo { get; set; } = new SplitTests();

        /// <summary>
        /// The variants of the app's split tests this install takes part in.
        /// </summary>
        public class SplitTests
        {
            public bool ShowSmartScanProgressCookieTrayNotification { get; set; } = true;
            public bool ShowSmartScanProgressMalwareTrayNotification { get; set; } = true;
        }

        private static bool WithinLast24Hours(long utc)
        {
            return utc.ToDateTime(DateTimeKind.Utc).AddHours(24) > DateTime.UtcNow;
        }
    }
}
