namespace Microsoft.Maps.Core
{
    /// <summary>
    /// A type of primitive.
    /// </summary>
    internal enum PrimitiveType
    {
        /// <summary>
        /// Point.
        /// </summary>
        Point,
        /// <summary>
        /// Polyline.
        /// </summary>
        Polyline,
        /// <summary>
        /// Polygon.
        /// </summary>
        Polygon,
        /// <summary>
        /// Rectangle.
        /// </summary>
        Rectangle,
        /// <summary>
        /// TileSource.
        /// </summary>
        TileSource
    }
}
