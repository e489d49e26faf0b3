/*
 * A track is an ordered list of points whose length is the sum of distances between consecutive
 * points, and a circuit element is a track with a name.
 */
using System.Collections.Generic;
using ALMETO.Domain.Location;

namespace ALMETO.Domain.Circuit
{
    public class Track : List<GeoLocation>
    {
        public decimal TrackLength
        {
            get
            {
                if (Count < 2)
                    return 0;
                var length = 0.0M;
                for (var i = 1; i < Count; i++)
                    length += (this[i] - this[i - 1]).Distance;
                return length;
            }
        }
    }

    public class CircuitElement : Track
    {
        public string ElementName
        {
            get; set;
        }
    }
}
