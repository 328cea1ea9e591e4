namespace Microsoft.Maps.Core
{
    /// <summary>
    /// The z-Index of map overlays relative to map primitives
    /// </summary>
    public enum MapZIndex
    {
        /// <summary>
        /// The lowest value for a zIndex
        /// </summary>
        MinValue = 0,

        /// <summary>
        /// Specifies the z-index of the map
        /// </summary>
        Map = 10,

        /// <summary>
        /// Specifies the z-index of the tile layer
        /// </summary>
        TilePrimitive = Map + 10,

        /// <summary>
        /// Specifies the z-index of the background geography
        /// </summary>
        PolygonPrimitive = TilePrimitive + 10,

        /// <summary>
        /// Specifies the z-index of the boundary geography
        /// </summary>
        PolylinePrimitive = PolygonPrimitive + 10,

        /// <summary>
        /// Specifies the z-index of the geographic data
        /// </summary>
        PointPrimitive = PolylinePrimitive + 10,

        /// <summary>
        /// Specifies the z-index of map popups
        /// </summary>
        Popup = PointPrimitive + 10,

        /// <summary>
        /// Specifies the z-index of map overlays
        /// </summary>
        MapOverlay = Popup + 10,

        /// <summary>
        /// The highest value for a map zIndex
        /// </summary>
        MaxValue = 100
    }
}
