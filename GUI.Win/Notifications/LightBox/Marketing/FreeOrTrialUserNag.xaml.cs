using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Marketing
{
    /// <summary>
    /// After a clean by a free or evaluation account: what was cleaned, and the way to the full
    /// version (the button) or to the account's current protection (the link).
    /// </summary>
    public partial class FreeOrTrialUserNag : UserControl
    {
        public ITranslatable Title { get; }
        public ITranslatable Message { get; }
        public List<FreeAndTrialNagDataPoint> DataPoints { get; }
        public ITranslatable Text { get; }
        public string Summary { get; }
        public ITranslatable ButtonText { get; } = L._i("Upgrade to Full Version");
        public ITranslatable LinkText { get; } = L._i("See your current protection");

        public ICommand ButtonCommand { get; }
        public ICommand LinkCommand { get; }

        public FreeOrTrialUserNag(ITranslatable title, ITranslatable message, List<FreeAndTrialNagDataPoint> dataPoints,
            ITranslatable text, string summary, Action buttonAction, Action linkAction)
        {
            InitializeComponent();

            Title = title;
            Message = message;
            DataPoints = dataPoints;
            Text = text;
            Summary = summary;
            ButtonCommand = new RelayCommand(_ => buttonAction());
            LinkCommand = new RelayCommand(_ => linkAction());
            LayoutRoot.DataContext = this;
        }
    }
}
