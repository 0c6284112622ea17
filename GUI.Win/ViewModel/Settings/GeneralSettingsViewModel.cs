using GetText;
using GUI.Win.View.Settings;
using Utilizr;
using Utilzr.WPF;
using Utilzr.WPF.Util;

namespace GUI.Win.ViewModel.Settings
{
    /// <summary>
    /// The general settings page. Each change is saved at once; the scheduled notifications read
    /// the settings on each run.
    /// </summary>
    public class GeneralSettingsViewModel : ParentViewModel, ISettingsMenuViewModel
    {
        private static GeneralSettingsViewModel _instance;

        /// <summary>
        /// Created on first use and reused for the rest of the session.
        /// </summary>
        public static GeneralSettingsViewModel Instance => _instance ?? (_instance = new GeneralSettingsViewModel());

        public LazyUI View { get; }

        public string MenuIcon { get; } = "/Image/Menu/menu_general.png";

        public ITranslatable MenuTitle { get; } = L._i("General");

        public ITranslatable FeatureRemindersLabel { get; } = L._i("Remind me of features I have not used yet");

        public bool ShowFeatureReminders
        {
            get => Loadable<SharedDesktop.Settings>.Instance.ShowFeatureReminders;
            set
            {
                // The save isn't awaited; the change is raised after the value is set, so the
                // checkbox shows the stored value.
                Loadable<SharedDesktop.Settings>.Instance.ShowFeatureReminders = value;
                Loadable<SharedDesktop.Settings>.SaveInstanceAsync();
                OnPropertyChanged(nameof(ShowFeatureReminders));
            }
        }

        private GeneralSettingsViewModel()
        {
            View = new LazyUI(() => new GeneralSettings { DataContext = this });
        }
    }
}
