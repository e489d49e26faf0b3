/*
 * Checks ValidationFunctions' range, choice and enum checks through the HasErrors flag and, for
 * ranges, the RangeError kind.
 */
using ValidationHelpers;
using Xunit;

namespace Datalogger.Tests
{
    public class ValidationFunctionsTests
    {
        [Theory]
        [InlineData(10, false, RangeValidationError.NoError)]
        [InlineData(20, false, RangeValidationError.NoError)]
        [InlineData(9, true, RangeValidationError.BelowRange)]
        [InlineData(21, true, RangeValidationError.AboveRange)]
        public void RangeValidation_IncludesBothBounds(int value, bool hasErrors, RangeValidationError error)
        {
            // Both 10 and 20 pass, so the bounds are inclusive; 9 and 21 report the side on which
            // they fall.
            var result = ValidationFunctions.RangeValidation(value, 10, 20);

            Assert.Equal(hasErrors, result.HasErrors);
            Assert.Equal(error, result.RangeError);
        }

        [Fact]
        public void ChoiceValidation_PassesOnlyValuesAmongTheChoices()
        {
            Assert.False(ValidationFunctions.ChoiceValidation("b", new[] { "a", "b" }).HasErrors);
            Assert.True(ValidationFunctions.ChoiceValidation("c", new[] { "a", "b" }).HasErrors);
            // With no choices, every value is rejected.
            Assert.True(ValidationFunctions.ChoiceValidation("a", new string[0]).HasErrors);
        }

        [Fact]
        public void EnumValidation_PassesNamedMembersOnly()
        {
            Assert.False(ValidationFunctions.EnumValidation<ErrorLevel>(ErrorLevel.Medium).HasErrors);
            // The int 7 is passed where no ErrorLevel member is named, so it must fail even though
            // any int converts to the enum.
            Assert.True(ValidationFunctions.EnumValidation<ErrorLevel>(7).HasErrors);
        }
    }
}
