using System;
using System.Linq;
using ALMETO.Domain.Circuit;
using ALMETO.Domain.Location;
using Xunit;

namespace Datalogger.Tests
{
    public class CircuitTests
    {
        // Metres in one degree of a great circle on the mean Earth sphere.
        private const double MetresPerDegree = 6371000.0 * Math.PI / 180.0;

        private static GeoLocation Point(decimal latitude, decimal longitude)
        {
            return new GeoLocation(new Latitude(latitude), new Longitude(longitude));
        }

        [Fact]
        public void Circuit_SplitsThePathIntoNamedElementsAndSectors()
        {
            var path = new[]
            {
                Point(60, 0), Point(60, 1),             // element A: one degree of longitude at 60° N
                Point(0, 1), Point(0, 2), Point(0, 3),  // element B: two degrees along the equator
                Point(0, 4),                            // element C: a single point
                Point(9, 9)                             // after the last index: left out
            };

            var circuit = new Circuit("Interlagos", 4309, path, new[] { 2, 5, 6 }, new[] { "A", "B", "C" }, new[] { 1, 4 });

            Assert.Equal(new[] { "A", "B", "C" }, circuit.Path.Select(e => e.ElementName));
            Assert.Equal(path.Take(2), circuit.Path[0]);
            Assert.Equal(path.Skip(2).Take(3), circuit.Path[1]);
            Assert.Equal(new[] { path[5] }, circuit.Path[2]);
            Assert.Equal(new[] { 1, 3 }, circuit.Sectors.Select(s => s.Count));
            Assert.Same(path[0], circuit.StartPoint);
            Assert.Equal(20m, circuit.Center.Latitude.TotalAngle);
            Assert.Equal(11m / 6, circuit.Center.Longitude.TotalAngle);
            Assert.Equal(2 * 6371000.0 * Math.Asin(0.5 * Math.Sin(0.5 * Math.PI / 180)), (double)circuit.Path[0].TrackLength, 3);
            Assert.Equal(2 * MetresPerDegree, (double)circuit.Path[1].TrackLength, 3);
            Assert.Equal(0m, circuit.Path[2].TrackLength);
        }
    }
}
