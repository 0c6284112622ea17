using System;
using CyleRia.User;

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

        void ShowInAppUpgradeLightBox(Addon addon, Action closedCallback);
        void ShowPremiumFeatureUpgradeLightBox(Action closedCallback);
        void ShowAddonExpiredLightBox(Action closedCallback);
        void ShowOrderPendingLightbox(Action closedCallback);
    }
}
