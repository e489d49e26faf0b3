/*
 * Static checks that report failure through HasErrors: true when a value lies outside an inclusive
 * range, matches no allowed choice, or is not a defined enum member.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValidationHelpers
{
    public static class ValidationFunctions
    {
        /// <summary>
        /// Minimum is tested first; with bounds 1 and 10, 0 gives BelowRange, 10 passes, 11 gives
        /// AboveRange.
        /// </summary>
        public static RangeValidationResult RangeValidation<T>(T value, T minimum, T maximum) where T : IComparable<T>
        {
            if (value.CompareTo(minimum) < 0)
            {
                return new RangeValidationResult(true, RangeValidationError.BelowRange);
            }

            if (value.CompareTo(maximum) > 0)
            {
                return new RangeValidationResult(true, RangeValidationError.AboveRange);
            }

            return new RangeValidationResult(false, RangeValidationError.NoError);
        }

        public static ValidationResult ChoiceValidation<T>(T value, IEnumerable<T> choices) where T : IEquatable<T>
        {
            // An empty choices sequence always reports an error.
            return new ValidationResult(!choices.Any(n => n.Equals(value)));
        }

        public static ValidationResult EnumValidation<TEnum>(object value)
        {
            return new ValidationResult(!Enum.IsDefined(typeof(TEnum), value));
        }
    }
}
