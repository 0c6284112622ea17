using Branding.Desktop;
using CyleRia.User;
using GetText;
using Utilizr;

namespace GUI.Win.Util
{
    /// <summary>
    /// Branded texts shared by several pages.
    /// </summary>
    public static class Text
    {
        /// <summary>
        /// The brand's display name followed by the name of the account's plan.
        /// </summary>
        public static ITranslatable BrandDisplayNameEdition =>
            L._i("{0} {1}", () => L.args(Loadable<Config>.Instance.BrandDisplayName, Loadable<Account>.Instance.PlanName));

        /// <summary>
        /// Names the brand's evaluation trial and the days it has left.
        /// </summary>
        public static ITranslatable SafeBrandedEvaulationTrialMessage =>
            L._ip("your {0} evaluation with {1} day left", "your {0} evaluation with {1} days left",
                () => Loadable<Account>.Instance.DaysUntilExpiry,
                () => L.args(Loadable<Config>.Instance.BrandDisplayName, Loadable<Account>.Instance.DaysUntilExpiry));
    }
}
