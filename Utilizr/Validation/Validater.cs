using System;
using System.ComponentModel;
using GetText;

namespace Utilizr.Validation
{
    /// <summary>
    /// Checks an input with the rule it was made with and keeps the last result, so a view bound
    /// to <see cref="Result"/> shows its messages.
    /// </summary>
    public class Validater : INotifyPropertyChanged
    {
        private readonly Func<string, ValidationResult> _rule;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The result of the last Validate call; null before the first.
        /// </summary>
        public ValidationResult Result { get; private set; }

        public Validater(Func<string, ValidationResult> rule)
        {
            _rule = rule ?? throw new ArgumentNullException(nameof(rule));
        }

        /// <summary>
        /// Runs the rule on the input (null when none is given) and keeps its result.
        /// </summary>
        public ValidationResult Validate(string input = null)
        {
            Result = _rule(input);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Result)));
            return Result;
        }

        /// <summary>
        /// A password must be given and hold at least minLength characters.
        /// </summary>
        public static Validater CreatePasswordValidater(int minLength)
        {
            return new Validater(input =>
            {
                var result = new ValidationResult { IsValid = true };
                if (string.IsNullOrEmpty(input))
                {
                    result.IsValid = false;
                    result.Messages.Add(L._("Please enter a password"));
                }
                else if (input.Length < minLength)
                {
                    result.IsValid = false;
                    result.Messages.Add(L._("The password must be at least {0} characters long", minLength));
                }
                return result;
            });
        }
    }
}
