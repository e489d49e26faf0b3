/*
 * Result types for the validation functions; the range variant also records which bound a value
 * crossed.
 */
namespace ValidationHelpers
{
    public class ValidationResult
    {
        public ValidationResult(bool hasErrors)
        {
            this.HasErrors = hasErrors;
        }

        public bool HasErrors { get; set; }
    }

    public class RangeValidationResult : ValidationResult
    {
        public RangeValidationResult(bool hasError, RangeValidationError rangeError): base(hasError)
        {
            this.RangeError = rangeError;
        }

        public RangeValidationError RangeError { get; set; }
    }

    /// <summary>
    /// RangeValidation pairs NoError with HasErrors false and the other two values with true.
    /// </summary>
    public enum RangeValidationError
    {
        AboveRange,
        BelowRange,
        NoError
    }
}
