using GetText;

namespace SystemToolsWindows.WebData.Implementation
{
    public enum Browser
    {
        Chrome,
        Edge,
        Opera,
        Brave,
        Firefox
    }

    public static class BrowserEx
    {
        public static ITranslatable ToFriendlyName(this Browser browser)
        {
            switch (browser)
            {
                case Browser.Chrome: return L._i("Google Chrome");
                case Browser.Edge: return L._i("Microsoft Edge");
                case Browser.Opera: return L._i("Opera");
                case Browser.Brave: return L._i("Brave");
                default: return L._i("Mozilla Firefox");
            }
        }
    }
}
