namespace ALMETO.Domain.Location
{
    /// <summary>
    /// A latitude, in decimal degrees.
    /// </summary>
    public class Latitude
    {
        public Latitude(decimal totalAngle)
        {
            TotalAngle = totalAngle;
        }

        public decimal TotalAngle { get; private set; }
    }
}
