/*
 * Supplies the data for an intro animation: the control becomes its own binding source, exposing a
 * brand colour from the loaded configuration, a fixed set of translatable texts grouped by scene,
 * and a PlayAnimation flag the markup can react to. Texts that embed the brand name or a line
 * break get their arguments from lambdas. Property changes are announced through
 * INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Branding.Desktop;
using GetText;
using Utilizr;
using static GUI.Win.TranslationTags;

namespace GUI.Win.Controls
{
    public partial class IntroAnimation : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public static readonly DependencyProperty PlayAnimationProperty =
            DependencyProperty.Register("PlayAnimation", typeof(bool), typeof(IntroAnimation), new PropertyMetadata(false));
        /// <summary>
        /// The equality check skips redundant notifications; WPF bindings, styles and animations
        /// write through SetValue directly, so this CLR setter and its PropertyChanged event run
        /// only when code assigns the property.
        /// </summary>
        public bool PlayAnimation
        {
            get => (bool)GetValue(PlayAnimationProperty);
            set
            {
                if (PlayAnimation == value)
                    return;
                SetValue(PlayAnimationProperty, value);
                OnPropertyChanged(nameof(PlayAnimation));
            }
        }

        /// <summary>
        /// Read from the configuration on every get, so it reflects whichever Config instance
        /// Loadable holds at that moment; no change notification is raised for it.
        /// </summary>
        public Color IntroAnimationColor => Loadable<Config>.Instance.IntroAnimationColor.ARGBToColor();
        public ITranslatable Scene1TitleText { get; } = L._i(Scene1Title);
        public ITranslatable Scene1SubtitleText { get; } = L._i(Scene1Subtitle);
        /// <summary>
        /// The brand name is passed inside a lambda, so it is read when the lambda is invoked
        /// rather than when this control is constructed.
        /// </summary>
        public ITranslatable Scene1MessageText { get; }= L._i(Scene1Message, () => 
            L.args(Loadable<Config>.Instance.BrandDisplayName));
        public ITranslatable Scene1IncludingText { get; } = L._i(Scene1Including);
        public ITranslatable Scene1TrojansText { get; } = L._i(Scene1Trojans);
        public ITranslatable Scene1WormsText { get; } = L._i(Scene1Worms);
        public ITranslatable Scene1SpywareText { get; } = L._i(Scene1Spyware);
        public ITranslatable Scene1AdwareText { get; } = L._i(Scene1Adware);
        public ITranslatable Scene1RansomwareText { get; } = L._i(Scene1Ransomware);

        public ITranslatable Scene2MessageText { get; } = L._i(Scene2Message);

        public ITranslatable Scene3TitleText { get; } = L._i(Scene1Title);
        public ITranslatable Scene3SubtitleText { get; } = L._i(Scene3Subtitle);
        public ITranslatable Scene3MessageText { get; } = L._i(Scene3Message);
        public ITranslatable Scene3PhishUsername { get; } = L._i(Scene3PhishUsernameText);

        public ITranslatable Scene4MessageText { get; } = L._i(Scene4Message, () =>
            L.args(Environment.NewLine, Loadable<Config>.Instance.BrandDisplayName));

        public ITranslatable Scene5TitleText { get; } = L._i(Scene1Title);
        public ITranslatable Scene5SubtitleText { get; } = L._i(Scene5Subtitle);
        public ITranslatable Scene5MessageText { get; } = L._i(Scene5Message, () =>
            L.args(Loadable<Config>.Instance.BrandDisplayName));

        public ITranslatable Scene6MessageText { get; } = L._i(Scene6Message, () =>
            L.args(Loadable<Config>.Instance.BrandDisplayName));

        public ITranslatable Scene7TitleText { get; } = L._i(Scene7Title);
        public ITranslatable Scene7SubtitleText { get; } = L._i(Scene7Subtitle);
        public ITranslatable Scene7MessageText { get; } = L._i(Scene7Message, () =>
            L.args(Environment.NewLine));

        public IntroAnimation()
        {
            // Set before InitializeComponent so the bindings created while the markup loads
            // already resolve against this control.
            DataContext = this;
            InitializeComponent();
        }

        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
