using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using GetText;
using SystemToolsWindows.WebData;
using SystemToolsWindows.WebData.Implementation;

namespace GUI.Win.View.Windows
{
    /// <summary>
    /// Lists a browser's cookies as scanned, by host and name.
    /// </summary>
    public partial class CookieViewer : UserControl
    {
        public ITranslatable Title { get; }
        public ITranslatable HostHeader { get; } = L._i("Site");
        public ITranslatable NameHeader { get; } = L._i("Cookie");
        public ITranslatable CloseText { get; } = L._i("Close");
        public List<CookieInfo> Cookies { get; }
        public ICommand CloseCommand { get; }

        public CookieViewer(Browser browser, List<CookieInfo> cookies, ICommand closeCommand)
        {
            InitializeComponent();

            // The browser name is translated inside the lambda, so it follows the current
            // language.
            Title = L._i("{0} cookies", () => L.args(browser.ToFriendlyName().Translation));
            // A null list becomes empty, so the grid shows no rows rather than binding to null.
            Cookies = cookies ?? new List<CookieInfo>();
            CloseCommand = closeCommand;
            // Set last, after every property holds its value.
            LayoutRoot.DataContext = this;
        }
    }
}
