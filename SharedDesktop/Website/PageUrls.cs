namespace SharedDesktop.Website
{
    /// <summary>
    /// The in-app store pages an upsell names. Each value is its own name; no store page is opened
    /// from them here.
    /// </summary>
    public static class PageUrls
    {
        public const string VPN_UPSELL_WINDOWS = nameof(VPN_UPSELL_WINDOWS);
        public const string VPN_UPSELL_EXPIRED_WINDOWS = nameof(VPN_UPSELL_EXPIRED_WINDOWS);
        public const string PWD_VAULT_UPSELL_WINDOWS = nameof(PWD_VAULT_UPSELL_WINDOWS);
        public const string PWD_VAULT_UPSELL_EXPIRED_WINDOWS = nameof(PWD_VAULT_UPSELL_EXPIRED_WINDOWS);
    }
}
