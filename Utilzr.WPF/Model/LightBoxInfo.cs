using System;
using System.ComponentModel;

namespace Utilzr.WPF.Model
{
    /// <summary>
    /// What a lightbox area shows: the view (an element or a LazyUI), whether it is showing and
    /// whether the user may close it.
    /// </summary>
    public class LightBoxInfo : INotifyPropertyChanged
    {
        private bool _show;
        private bool _hasClose;

        public event PropertyChangedEventHandler PropertyChanged;

        public object View { get; }

        /// <summary>
        /// Setting it to false hides the lightbox and then calls OnClosed once.
        /// </summary>
        public bool Show
        {
            get => _show;
            set
            {
                if (_show == value)
                    return;
                _show = value;
                OnPropertyChanged(nameof(Show));
                if (!value)
                    OnClosed?.Invoke();
            }
        }

        /// <summary>
        /// Whether the user may close it (the close cross and a click on the background).
        /// </summary>
        public bool HasClose
        {
            get => _hasClose;
            set
            {
                if (_hasClose == value)
                    return;
                _hasClose = value;
                OnPropertyChanged(nameof(HasClose));
            }
        }

        /// <summary>
        /// Keeps a click on the background from closing it, even when HasClose is true.
        /// </summary>
        public bool SuppressCloseOnClickBackground { get; set; }

        /// <summary>
        /// Called when the lightbox is hidden.
        /// </summary>
        public Action OnClosed { get; set; }

        public LightBoxInfo(object view, bool show = true, bool canUserClose = true, bool closeOnClickBackground = true, Action onClosed = null)
        {
            View = view;
            _show = show;
            _hasClose = canUserClose;
            SuppressCloseOnClickBackground = !closeOnClickBackground;
            OnClosed = onClosed;
        }

        /// <summary>
        /// A lightbox that shows nothing, for areas before their first lightbox.
        /// </summary>
        public static LightBoxInfo Empty()
        {
            return new LightBoxInfo(null, false, false);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
