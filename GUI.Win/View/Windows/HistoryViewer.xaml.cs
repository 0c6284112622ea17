using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using SystemToolsWindows.WebData;

namespace GUI.Win.View.Windows
{
    /// <summary>
    /// Shows a browser's history as scanned: the browser and how many entries it holds.
    /// </summary>
    public partial class HistoryViewer : UserControl
    {
        public ITranslatable Title { get; }
        public ITranslatable CountText { get; }
        public ITranslatable CloseText { get; } = L._i("Close");
        public ICommand CloseCommand { get; }

        public HistoryViewer(WebBrowserData browserData, ICommand closeCommand)
        {
            InitializeComponent();

            Title = L._i("{0} history", () => L.args(browserData.FriendlyName.Translation));
            // An unknown count shows as zero entries.
            long count = browserData.HistoryCount ?? 0;
            // The count is captured once, so the text does not follow later scans.
            CountText = L._ip("{0} entry", "{0} entries", () => count, () => L.args(count));
            CloseCommand = closeCommand;
            LayoutRoot.DataContext = this;
        }
    }
}
