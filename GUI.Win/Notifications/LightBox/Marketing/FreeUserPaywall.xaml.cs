using System;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using Utilzr.WPF;

namespace GUI.Win.Notifications.LightBox.Marketing
{
    /// <summary>
    /// Tells a free account that the feature needs the full version: the button upgrades, the
    /// link tells more about the feature.
    /// </summary>
    public partial class FreeUserPaywall : UserControl
    {
        public ITranslatable Title { get; }
        public ITranslatable Subtitle { get; }
        public ITranslatable Text { get; }
        public ITranslatable ButtonText { get; }
        public string LearnMoreText { get; }

        public ICommand ButtonCommand { get; }
        public ICommand LearnMoreCommand { get; }

        /// <summary>
        /// The texts are read once when bound, and there is no change notification or locale
        /// handling. LearnMoreText is a plain string and stays in the language it was given in.
        /// </summary>
        public FreeUserPaywall(ITranslatable title, ITranslatable subtitle, ITranslatable text, ITranslatable buttonText,
            string learnMoreText, Action buttonAction, Action learnMoreAction)
        {
            InitializeComponent();

            Title = title;
            Subtitle = subtitle;
            Text = text;
            ButtonText = buttonText;
            LearnMoreText = learnMoreText;
            ButtonCommand = new RelayCommand(_ => buttonAction());
            LearnMoreCommand = new RelayCommand(_ => learnMoreAction());
            // Set last, once every property holds its value, because later assignments would not
            // reach the bindings.
            LayoutRoot.DataContext = this;
        }
    }
}
