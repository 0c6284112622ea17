/*
 * Rates a password and presents the result as a strength bar: Analyse turns a score from
 * PwdAnalyser into a numeric StrengthValue and a PwdAnalysisStrength band, and the band in turn
 * picks the translated label and the bar colour. Changes reach the markup, bound to this control
 * through LayoutRoot, via PropertyChanged. While the control is loaded it also follows locale
 * changes so the label is translated again.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using GetText;
using PWM;
using static GUI.Win.TranslationTags;

namespace GUI.Win.Controls
{
    public partial class PasswordAnalysis : UserControl, INotifyPropertyChanged
    {
        private double _strengthValue;
        private PwdAnalysisStrength _strength;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The private setter means only Analyse changes the value; assigning an equal value raises
        /// nothing.
        /// </summary>
        public double StrengthValue
        {
            get => _strengthValue;
            private set
            {
                if (_strengthValue == value)
                    return;
                _strengthValue = value;
                OnPropertyChanged(nameof(StrengthValue));
                OnPropertyChanged(nameof(Strength));
            }
        }

        public PwdAnalysisStrength Strength
        {
            get => _strength;
            private set
            {
                if (_strength == value)
                    return;
                _strength = value;
                OnPropertyChanged(nameof(StrengthText));
                OnPropertyChanged(nameof(BarBrush));
                OnPropertyChanged(nameof(Strength));
                OnPropertyChanged(nameof(BarBrush), nameof(StrengthText), nameof(Strength));
            }
        }

        /// <summary>
        /// NotAnalysed and any value not listed fall through to the not-analysed label.
        /// </summary>
        public ITranslatable StrengthText
        {
            get
            {
                switch (Strength)
                {
                    case PwdAnalysisStrength.Severe: return L._i(StrengthLabelSevere);
                    case PwdAnalysisStrength.Weak: return L._i(StrengthLabelWeak);
                    case PwdAnalysisStrength.Moderate: return L._i(StrengthLabelModerate);
                    case PwdAnalysisStrength.Good: return L._i(StrengthLabelGood);
                    case PwdAnalysisStrength.Strong: return L._i(StrengthLabelStrong);
                    case PwdAnalysisStrength.NotAnalysed:
                    default: return L._i(StrengthLabelNotAnalysed);
                }
            }
        }

        /// <summary>
        /// Good and Strong share the green brush; Severe, NotAnalysed and any other value get red.
        /// </summary>
        public Brush BarBrush
        {
            get
            {
                switch (Strength)
                {
                    case PwdAnalysisStrength.Weak: return OrangeBrush;
                    case PwdAnalysisStrength.Moderate: return YellowBrush;
                    case PwdAnalysisStrength.Good: return GreenBrush;
                    case PwdAnalysisStrength.Strong: return GreenBrush;
                    case PwdAnalysisStrength.Severe: return RedBrush;
                    default: return RedBrush;
                }
            }
        }

        /// <summary>
        /// Each access creates a new brush instance.
        /// </summary>
        private static Brush RedBrush => new SolidColorBrush(Color.FromRgb(223, 34, 33));
        private static Brush OrangeBrush => new SolidColorBrush(Color.FromRgb(212, 160, 23));
        private static Brush YellowBrush => new SolidColorBrush(Color.FromRgb(255, 255, 0));
        private static Brush GreenBrush => new SolidColorBrush(Color.FromRgb(26, 206, 93));

        public PasswordAnalysis()
        {
            InitializeComponent();
            this.LayoutRoot.DataContext = this;
            EventHandler localeChanged = (s, e) =>
            {
                InitText();
            };
            // The handler follows the locale only while the meter is shown, so a closed window's
            // meter leaves the static event; shown again, it rejoins and reads the current locale.
            Loaded += (s, e) => { L.LocaleChanged += localeChanged; InitText(); };
            Unloaded += (s, e) => L.LocaleChanged -= localeChanged;
        }

        /// <summary>
        /// Only the label is text, so a locale change needs no notification for the bar colour or
        /// the value.
        /// </summary>
        private void InitText()
        {
            OnPropertyChanged(nameof(StrengthText));
        }

        public void Analyse(string password)
        {
            // Null or empty input resets the value to zero and the band to NotAnalysed without
            // calling the analyser.
            if (string.IsNullOrEmpty(password))
            {
                StrengthValue = 0;
                Strength = PwdAnalysisStrength.NotAnalysed;
                return;
            }
            // The score is floored at 0.07, so a rated password never has a value below 0.07 and
            // always lands in one of the five bands; each band starts at its lower bound, for
            // example a score of 0.03 becomes 0.07 and is Severe, exactly 0.6 is Good and 0.79 is
            // still Good.
            StrengthValue = Math.Max(0.07, PwdAnalyser.CheckStrength(password));
            if (StrengthValue >= 0.8)
                Strength = PwdAnalysisStrength.Strong;
            else if (StrengthValue >= 0.6)
                Strength = PwdAnalysisStrength.Good;
            else if (StrengthValue >= 0.4)
                Strength = PwdAnalysisStrength.Moderate;
            else if (StrengthValue >= 0.2)
                Strength = PwdAnalysisStrength.Weak;
            else if (StrengthValue >= 0.0)
                Strength = PwdAnalysisStrength.Severe;
            else
                Strength = PwdAnalysisStrength.NotAnalysed;
        }

        /// <summary>
        /// One PropertyChanged event is raised per name, in the order given, so a caller can
        /// announce several dependent properties in one call.
        /// </summary>
        protected virtual void OnPropertyChanged(params string[] propertyNames)
        {
            foreach (var propertyName in propertyNames)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
