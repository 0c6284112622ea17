namespace GUI.Win
{
    /// <summary>
    /// Tags of the texts the controls translate. Each tag's value is its own name; the shipped
    /// catalogs map it to the text.
    /// </summary>
    public static class TranslationTags
    {
        /// <summary>
        /// Each value equals its name through nameof. Renaming a constant changes the tag looked up
        /// in the catalogs, so the catalog entries must be renamed with it.
        /// </summary>
        public const string Scene1Title = nameof(Scene1Title);
        public const string Scene1Subtitle = nameof(Scene1Subtitle);
        public const string Scene1Message = nameof(Scene1Message);
        public const string Scene1Including = nameof(Scene1Including);
        public const string Scene1Trojans = nameof(Scene1Trojans);
        public const string Scene1Worms = nameof(Scene1Worms);
        public const string Scene1Spyware = nameof(Scene1Spyware);
        public const string Scene1Adware = nameof(Scene1Adware);
        public const string Scene1Ransomware = nameof(Scene1Ransomware);
        public const string Scene2Message = nameof(Scene2Message);
        public const string Scene3Subtitle = nameof(Scene3Subtitle);
        public const string Scene3Message = nameof(Scene3Message);
        public const string Scene3PhishUsernameText = nameof(Scene3PhishUsernameText);
        public const string Scene4Message = nameof(Scene4Message);
        public const string Scene5Subtitle = nameof(Scene5Subtitle);
        public const string Scene5Message = nameof(Scene5Message);
        public const string Scene6Message = nameof(Scene6Message);
        public const string Scene7Title = nameof(Scene7Title);
        public const string Scene7Subtitle = nameof(Scene7Subtitle);
        public const string Scene7Message = nameof(Scene7Message);

        /// <summary>
        /// Tooltips for the stop, pause and start controls.
        /// </summary>
        public const string StopTooltipText = nameof(StopTooltipText);
        public const string PauseTooltipText = nameof(PauseTooltipText);
        public const string StartTooltipText = nameof(StartTooltipText);

        /// <summary>
        /// One label per strength level, plus one for a password that has not been analysed yet.
        /// </summary>
        public const string StrengthLabelSevere = nameof(StrengthLabelSevere);
        public const string StrengthLabelWeak = nameof(StrengthLabelWeak);
        public const string StrengthLabelModerate = nameof(StrengthLabelModerate);
        public const string StrengthLabelGood = nameof(StrengthLabelGood);
        public const string StrengthLabelStrong = nameof(StrengthLabelStrong);
        public const string StrengthLabelNotAnalysed = nameof(StrengthLabelNotAnalysed);
    }
}
