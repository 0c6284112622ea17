using GetText;

namespace GUI.Win.Notifications.LightBox.Marketing
{
    /// <summary>
    /// One figure of the free-or-trial nag lightbox, e.g. "37" over "cookies cleaned".
    /// </summary>
    public class FreeAndTrialNagDataPoint
    {
        public ITranslatable Value { get; }
        public ITranslatable Label { get; }

        public FreeAndTrialNagDataPoint(ITranslatable value, ITranslatable label)
        {
            Value = value;
            Label = label;
        }
    }
}
