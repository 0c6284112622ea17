using System.Linq;

namespace PWM
{
    /// <summary>
    /// One rule of the strength meter; a password either meets it or not.
    /// </summary>
    public interface IPwdAnalyserCheck
    {
        bool SatisfiesRequirements(string password);
    }

    public class MinLengthCheck : IPwdAnalyserCheck
    {
        private readonly int _minLength;

        public MinLengthCheck(int minLength)
        {
            _minLength = minLength;
        }

        public bool SatisfiesRequirements(string password)
        {
            return password != null && password.Length >= _minLength;
        }
    }

    public class MinDigitCountCheck : IPwdAnalyserCheck
    {
        private readonly int _minCount;
        private readonly bool _requireNonDigits;

        /// <param name="requireNonDigits">When true, a password made of digits alone fails, however
        /// many it holds.</param>
        public MinDigitCountCheck(int minCount, bool requireNonDigits)
        {
            _minCount = minCount;
            _requireNonDigits = requireNonDigits;
        }

        public bool SatisfiesRequirements(string password)
        {
            if (password == null)
                return false;

            var digits = password.Count(char.IsDigit);
            if (_requireNonDigits && digits == password.Length)
                return false;

            return digits >= _minCount;
        }
    }

    public class MinUpperAndLowerCaseCountCheck : IPwdAnalyserCheck
    {
        private readonly int _minUpper;
        private readonly int _minLower;

        public MinUpperAndLowerCaseCountCheck(int minUpper, int minLower)
        {
            _minUpper = minUpper;
            _minLower = minLower;
        }

        public bool SatisfiesRequirements(string password)
        {
            return password != null &&
                password.Count(char.IsUpper) >= _minUpper &&
                password.Count(char.IsLower) >= _minLower;
        }
    }

    public class MinNonAlphaNumericCountCheck : IPwdAnalyserCheck
    {
        private readonly int _minCount;

        public MinNonAlphaNumericCountCheck(int minCount)
        {
            _minCount = minCount;
        }

        public bool SatisfiesRequirements(string password)
        {
            return password != null && password.Count(p => !char.IsLetterOrDigit(p)) >= _minCount;
        }
    }
}
