using System;
using CyleRia;
using CyleRia.User;
using SharedDesktop.Website;

namespace GUI.Win.ViewModel
{
    /// <summary>
    /// A page of an add-on the account buys on top of its plan; see
    /// UserEnvironment.CanPreformRestrictionCheck.
    /// </summary>
    public interface IAddonViewModel
    {
        /// <summary>
        /// The account holds the add-on and it has not expired.
        /// </summary>
        bool HasAddon { get; }
        bool HasAddonExpired { get; }
        bool HasOrderedAddonWithin24Hours { get; }
        string AddonPlanCode { get; }
        /// <summary>
        /// The website page that upgrades the account with the add-on, and the origin a link
        /// opened from the in-app purchase carries.
        /// </summary>
        SS_URL AddonUpgradeUrl { get; }
        SS_URL_ORIGIN InAppPurchaseTrackingBought { get; }

        void ShowInAppUpgradeLightBox(Addon addon, Action closedCallback);
        void ShowPremiumFeatureUpgradeLightBox(Action closedCallback);
        void ShowAddonExpiredLightBox(Action closedCallback);
        void ShowOrderPendingLightbox(Action closedCallback);
        /// <summary>
        /// Records that the add-on was ordered now; see HasOrderedAddonWithin24Hours.
        /// </summary>
        void SetAddonOrderedTimestamp();
    }
}
