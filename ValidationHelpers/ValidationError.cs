/*
 * Holds one validation error as a severity level plus a text description, both settable after
 * construction.
 */
namespace ValidationHelpers
{
    [System.Serializable]
    public class ValidationError
    {
        public ValidationError(ErrorLevel level, string description)
        {
            this.Level = level;
            this.Description = description;
        }

        public ErrorLevel Level { get; set; }

        public string Description { get; set; }
    }
}
