using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;

namespace GUI.Win.Notifications.LightBox.App
{
    /// <summary>
    /// A message with one button; the same instance may show one message after another.
    /// </summary>
    public partial class Warning : UserControl, INotifyPropertyChanged
    {
        private ITranslatable _message;
        private ITranslatable _buttonMessage;
        private ICommand _buttonCommand;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each setter raises its change, so one instance can be reused for a new message and the
        /// view follows.
        /// </summary>
        public ITranslatable Message
        {
            get => _message;
            set { _message = value; OnPropertyChanged(nameof(Message)); }
        }

        public ITranslatable ButtonMessage
        {
            get => _buttonMessage;
            set { _buttonMessage = value; OnPropertyChanged(nameof(ButtonMessage)); }
        }

        public ICommand ButtonCommand
        {
            get => _buttonCommand;
            set { _buttonCommand = value; OnPropertyChanged(nameof(ButtonCommand)); }
        }

        public Warning()
        {
            InitializeComponent();
            LayoutRoot.DataContext = this;

            // Only the texts are raised again. ButtonCommand does not depend on language.
            L.LocaleChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(Message));
                OnPropertyChanged(nameof(ButtonMessage));
            };
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
