using System;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page whose actions a free, trial or expired-trial account may be barred from; see
    /// UserEnvironment.CanPreformRestrictionCheck.
    /// </summary>
    public interface IRestrictedViewModel
    {
        bool AllowedOnFree { get; }
        bool AllowedOnTrial { get; }
        bool AllowedOnExpiredTrial { get; }

        void ShowFreeUserPaywallLightBox(Action closedCallback);
        void ShowTrialUserPaywallLightBox(Action closedCallback);
    }
}
