// Stand-in for the map control's Location and LocationRect (namespace Microsoft.Maps.MapControl),
// which no registry serves: plain values with only the members that the library uses.
namespace Microsoft.Maps.MapControl
{
    /// <summary>
    /// A geographic position.
    /// </summary>
    public class Location
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Location"/> class.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        /// <summary>
        /// Gets the latitude.
        /// </summary>
        public double Latitude { get; private set; }

        /// <summary>
        /// Gets the longitude.
        /// </summary>
        public double Longitude { get; private set; }
    }

    /// <summary>
    /// A geographic rectangle given by its four edges.
    /// </summary>
    public class LocationRect
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocationRect"/> class.
        /// </summary>
        /// <param name="north">The north edge.</param>
        /// <param name="west">The west edge.</param>
        /// <param name="south">The south edge.</param>
        /// <param name="east">The east edge.</param>
        public LocationRect(double north, double west, double south, double east)
        {
            North = north;
            West = west;
            South = south;
            East = east;
        }

        /// <summary>
        /// Gets the north edge.
        /// </summary>
        public double North { get; private set; }

        /// <summary>
        /// Gets the west edge.
        /// </summary>
        public double West { get; private set; }

        /// <summary>
        /// Gets the south edge.
        /// </summary>
        public double South { get; private set; }

        /// <summary>
        /// Gets the east edge.
        /// </summary>
        public double East { get; private set; }
    }
}
