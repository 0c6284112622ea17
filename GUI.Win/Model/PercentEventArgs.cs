using System;

namespace GUI.Win.Model
{
    /// <summary>
    /// A progress percent, 0 to 100.
    /// </summary>
    public class PercentEventArgs : EventArgs
    {
        public double Percent { get; }

        public PercentEventArgs(double percent)
        {
            Percent = percent;
        }
    }
}
