using GetText;
using System.ComponentModel;

namespace GUI.Win.Model
{
    /// <summary>
    /// A sort order of the filter and sort dialog with the text it is listed with.
    /// </summary>
    public class DuplicatesSortOrderWrapper : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DuplicatesSortOrder Order { get; }

        public ITranslatable Text { get; }

        /// <summary>
        /// Any order other than LargestFirst or SmallestFirst is listed as "Most copies first".
        /// </summary>
        public DuplicatesSortOrderWrapper(DuplicatesSortOrder order)
        {
            Order = order;
            switch (order)
            {
                case DuplicatesSortOrder.LargestFirst:
                    Text = L._i("Largest first");
                    break;
                case DuplicatesSortOrder.SmallestFirst:
                    Text = L._i("Smallest first");
                    break;
                default:
                    Text = L._i("Most copies first");
                    break;
            }
        }

        /// <summary>
        /// Raising the change makes bindings fetch the translation again.
        /// </summary>
        public void InvalidateLocale()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text)));
        }
    }
}
