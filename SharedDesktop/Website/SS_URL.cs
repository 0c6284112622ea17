/*
 * Names website destinations as enum keys; the enum holds no address strings itself.
 */
namespace SharedDesktop.Website
{
    /// <summary>
    /// Underlying values follow declaration order from zero, so inserting a member mid-list shifts
    /// the number of every member after it.
    /// </summary>
    public enum SS_URL
    {
        HOME,
        HELP,
        HELP_NOT_LOGGED_IN,
        ACCOUNT,
        UPGRADE,
        FORGOT_PASSWORD,
        SIGNUP,
        TERMS,
        TERMS_AUTO_RENEW,
        TERMS_CANCEL_RENEW,
        PRIVACY,
        POST_SIGNUP,
        ADD_DEVICE,
        CONTACT_SUPPORT,
        VPN_UPGRADE,
        VPN_LEARN_MORE,
        VPN_ADD_DEVICE,
        ADBLOCK_UPGRADE,
        PWD_VAULT_UPGRADE,
        BILLING,
        ADBLOCK_INSTALL,
        TOTAL_ADBLOCK_INSTALL,
        ID_PROTECT_UPGRADE,
        ID_PROTECT_MANAGE,
        PRE_RENEWAL,
        RENEWAL,
        MANAGE_EMAIL,
        REVIEW,
        MANAGE_DEVICES,
        SUBMIT_MALICIOUS_URL,
        DATA_BREACH_RESULTS,
        MOBILE_DOWNLOAD,
        FRIENDS_FAMILY_SHARE
    }
}
