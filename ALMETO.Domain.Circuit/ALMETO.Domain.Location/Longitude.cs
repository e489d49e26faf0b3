namespace ALMETO.Domain.Location
{
    /// <summary>
    /// A longitude, in decimal degrees.
    /// </summary>
    public class Longitude
    {
        public Longitude(decimal totalAngle)
        {
            TotalAngle = totalAngle;
        }

        public decimal TotalAngle { get; private set; }
    }
}
