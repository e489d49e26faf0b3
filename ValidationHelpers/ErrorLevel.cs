/*
 * Severity levels for a validation error, from Low to Hight.
 */
namespace ValidationHelpers
{
    public enum ErrorLevel
    {
        Low,
        Medium,
        Hight
    }
}
