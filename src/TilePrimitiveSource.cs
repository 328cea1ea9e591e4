using System;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// A tile provider.
    /// </summary>
    public abstract class TilePrimitiveSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TilePrimitiveSource"/> class.
        /// </summary>
        /// <param name="tileWidth">The tile width.</param>
        /// <param name="tileHeight">The tile height.</param>
        /// <param name="projection">The projection.</param>
        protected TilePrimitiveSource(int tileWidth, int tileHeight, string projection)
        {
            // The values are stored as given with no range check. A zero or negative size is left
            // for GetTileUri implementers and callers to reject.
            TileWidth = tileWidth;
            TileHeight = tileHeight;
            Projection = projection;
        }
        /// <summary>
        /// Gets the width of the tiles.
        /// </summary>
        /// <value>
        /// The width of the tiles.
        /// </value>
        public int TileWidth
        {
            // This is read-only after construction, so one source always describes a single tile
            // size and projection.
            get;
            private set;
        }
        /// <summary>
        /// Gets the height of the tiles.
        /// </summary>
        /// <value>
        /// The height of the tiles.
        /// </value>
        public int TileHeight
        {
            get;
            private set;
        }
        /// <summary>
        /// Gets the projection.
        /// </summary>
        /// <value>
        /// The projection.
        /// </value>
        public string Projection
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the tile URI.
        /// </summary>
        /// <param name="tilePositionX">The tile position X.</param>
        /// <param name="tilePositionY">The tile position Y.</param>
        /// <param name="tileLevel">The tile level.</param>
        public abstract Uri GetTileUri(int tilePositionX, int tilePositionY, int tileLevel);
    }
}
