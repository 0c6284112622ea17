using Utilizr;

namespace SharedDesktop
{
    /// <summary>
    /// Options the installer leaves in InstallOptions.json in the data folder; none by default.
    /// </summary>
    public class InstallOptions : Loadable<InstallOptions>
    {
        public TrialInstallOptions TrialOptions { get; set; } = new TrialInstallOptions();

        public class TrialInstallOptions
        {
            public bool DisableAutoTrialUpgrade { get; set; }
            public bool NoAutoDelay { get; set; }
            public bool NoDelay { get; set; }
        }
    }
}
