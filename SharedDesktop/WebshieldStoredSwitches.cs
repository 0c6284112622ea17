using Utilizr;

namespace SharedDesktop
{
    /// <summary>
    /// The web shield's hand-over to the app kept on disk (WebshieldStoredSwitches.json in the data
    /// folder), for when the app was not running to receive it.
    /// </summary>
    public class WebshieldStoredSwitches : Loadable<WebshieldStoredSwitches>
    {
        public string WebShieldWhitelisted { get; set; }

        public static void ClearWebshieldDomainAsync()
        {
            Instance.WebShieldWhitelisted = null;
            SaveInstanceAsync();
        }
    }
}
