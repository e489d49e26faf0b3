/*
 * Builds a circuit from one flat list of geographic points, cut by end indexes into named elements
 * and into sectors. Both cuts use ToList, so each piece is a consecutive run of the same points,
 * and names match elements by position. Center averages every point in the elements.
 */
using System.Collections.Generic;
using System.Linq;
using ALMETO.Domain.Location;

namespace ALMETO.Domain.Circuit
{
    public class Circuit
    {
        public Circuit(string name, double length, IList<GeoLocation> path, IEnumerable<int> elementIndexes, IEnumerable<string> elementNames, IEnumerable<int> sectorIndexes) 
        {
            Name = name;
            Lenght = length;
            _path = ToList<CircuitElement>(path, elementIndexes);
            var i = 0; 
            foreach (var item in elementNames)
            {
                // Names go to elements in order; a surplus name indexes past the list and throws,
                // while missing names leave later elements unnamed.
                _path[i].ElementName = item;
                i++;
            }
            _sectors = ToList<Track>(path, sectorIndexes);
        }

        public string Name { get; private set; }

        public double Lenght { get; private set; }

        public GeoLocation StartPoint 
        {
            get 
            { 
                // Throws when there are no sectors or the first sector is empty, as when the first
                // sector index is 0.
                return _sectors[0][0]; 
            } 
        }

        public GeoLocation Center 
        { 
            get 
            {
                decimal x = 0, y = 0;
                var i = 0;
                foreach (var element in _path)
                    foreach (var geo in element)
                    {
                        x += geo.Latitude.TotalAngle;
                        y += geo.Longitude.TotalAngle;
                        i++;
                    }
                // With no points at all, i stays 0 and the decimal division throws.
                return new GeoLocation(new Latitude(x / i), new Longitude(y / i));
            }
        }

        private List<CircuitElement> _path = null;
        public IReadOnlyList<CircuitElement> Path 
        {
            get 
            {
                return _path.AsReadOnly();
            }
        }

        private List<Track> _sectors = null;
        public IReadOnlyList<Track> Sectors 
        {
            get 
            {
                return _sectors.AsReadOnly();
            }
        }

        private static decimal CalculateLength(IList<CircuitElement> path)
        {
            return path.Sum(n => n.TrackLength);
        }

        private static List<T> ToList<T>(IList<GeoLocation> path, IEnumerable<int> elementIndexes) where T : ICollection<GeoLocation>, new()
        {
            var list = new List<T>();
            var beginIndex = 0; var endIndex = 0;
            T t;
            // Each index ends one piece, exclusive: indexes 3 and 7 over ten points give points
            // 0-2 and 3-6 and drop 7-9; an index below the previous one gives an empty piece.
            foreach(var i in elementIndexes)
            {
                endIndex = i;
                t = new T();
                for (var j = beginIndex; j < endIndex; j++)
                    t.Add(path[j]);
                list.Add(t);
                beginIndex = endIndex;
            }
            return list;
        }
    }
}
