using System.Collections.Generic;
using System.Linq;

namespace PWM
{
    public static class PwdAnalyser
    {
        /// <summary>
        /// Computes a password strength value ranging from 0-1 (inclusive)
        /// </summary>
        public static double CheckStrength(string password)
        {
            // Null and empty both score 0 without running any check.
            if (string.IsNullOrEmpty(password))
                return 0;

            double strength = 0;
            // Adding or removing a check changes every check's weight.
            var checks = new List<IPwdAnalyserCheck>() {
                new MinLengthCheck(4),
                new MinLengthCheck(8),
                new MinLengthCheck(12),
                new MinLengthCheck(16),

                new MinDigitCountCheck(1, true),
                new MinDigitCountCheck(3, true),
                
                new MinUpperAndLowerCaseCountCheck(1, 1),
                new MinUpperAndLowerCaseCountCheck(3, 3),

                new MinNonAlphaNumericCountCheck(1),
                new MinNonAlphaNumericCountCheck(3),
            };

            foreach (var check in checks)
                if (check.SatisfiesRequirements(password))
                    strength++;

            // Every check weighs the same, so the score is the fraction passed and stays within 0
            // to 1, e.g. 7 of 10 passing gives 0.7.
            return strength / checks.Count;
        }
    }
}
