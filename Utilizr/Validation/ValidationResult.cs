using System.Collections.Generic;

namespace Utilizr.Validation
{
    /// <summary>
    /// The outcome of a check: whether the input passed and the messages to show when it did not.
    /// </summary>
    public class ValidationResult
    {
        public bool IsValid { get; set; }

        public List<string> Messages { get; } = new List<string>();

        /// <summary>
        /// Valid only when both are; holds this result's messages, then the other's.
        /// </summary>
        public ValidationResult MergeResult(ValidationResult other)
        {
            var merged = new ValidationResult { IsValid = IsValid && other.IsValid };
            merged.Messages.AddRange(Messages);
            merged.Messages.AddRange(other.Messages);
            return merged;
        }
    }
}
