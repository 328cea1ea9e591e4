using Microsoft.Maps.MapControl;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// A primitive that displays a single point on the map.
    /// </summary>
    public class PointPrimitive : Primitive
    {
        private const string LocationName = "Location";

        private Location _location;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointPrimitive" /> class.
        /// </summary>
        /// <param name="location">The location.</param>
        public PointPrimitive(Location location)
        {
            _location = location;

            PrimitiveType = PrimitiveType.Point;
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>
        /// The location.
        /// </value>
        public Location Location
        {
            get
            {
                return _location;
            }
            set
            {
                // A move makes the cached bounding box stale and repositions the point through
                // its entity.
                if (_location != value)
                {
                    _location = value;
                    ShouldUpdateBoundingBox = true;
                    InvalidatePosition();
                    NotifyPropertyChanged(LocationName);
                }
            }
        }

        /// <summary>
        /// Gets the bounding box: all four edges are the location.
        /// </summary>
        protected override LocationRect GetBoundingBoxCore()
        {
            return new LocationRect(_location.Latitude, _location.Longitude, _location.Latitude, _location.Longitude);
        }
    }
}
