using GetText;
using CyleRia.User;
using Utilizr;

namespace Branding.Desktop
{
    /// <summary>
    /// Branded texts.
    /// </summary>
    public static class Text
    {
        /// <summary>
        /// The brand's display name followed by the name of the account's plan.
        /// </summary>
        public static ITranslatable BrandDisplayNameEdition =>
            L._i("{0} {1}", () => L.args(Loadable<Config>.Instance.BrandDisplayName, Loadable<Account>.Instance.PlanName));
    }
}
