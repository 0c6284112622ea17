using GetText;
using System.ComponentModel;

namespace GUI.Win.Model
{
    /// <summary>
    /// A criterion of the auto-select dialog with the text it is listed with.
    /// </summary>
    public class DuplicatesAutoSelectCriteriaWrapper : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DuplicatesAutoSelectCriteria Criteria { get; }

        public ITranslatable Text { get; }

        /// <summary>
        /// Any criterion other than AllButNewest or AllButOldest is listed as the shortest-path
        /// rule.
        /// </summary>
        public DuplicatesAutoSelectCriteriaWrapper(DuplicatesAutoSelectCriteria criteria)
        {
            Criteria = criteria;
            switch (criteria)
            {
                case DuplicatesAutoSelectCriteria.AllButNewest:
                    Text = L._i("All but the newest");
                    break;
                case DuplicatesAutoSelectCriteria.AllButOldest:
                    Text = L._i("All but the oldest");
                    break;
                default:
                    Text = L._i("All but the one with the shortest path");
                    break;
            }
        }

        /// <summary>
        /// Bindings read Text again after a language change. The item itself stays the same.
        /// </summary>
        public void InvalidateLocale()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
        }
    }
}
