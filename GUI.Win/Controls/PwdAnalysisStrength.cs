namespace GUI.Win.Controls
{
    /// <summary>
    /// The rating PasswordAnalysis gives a password, from none yet to strong.
    /// </summary>
    public enum PwdAnalysisStrength
    {
        NotAnalysed,
        Severe,
        Weak,
        Moderate,
        Good,
        Strong
    }
}
