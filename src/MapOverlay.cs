using System;
using System.Windows;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// An element which is rendered directly on the map at a zindex relative to map primitives
    /// </summary>
    public class MapOverlay
    {
        /// <summary>
        /// Creates a new MapOverlay object
        /// </summary>
        /// <param name="element">The element to be rendered</param>
        public MapOverlay(UIElement element) : this(element, MapZIndex.MapOverlay, false) { }

        /// <summary>
        /// Creates a new MapOverlay object
        /// </summary>
        /// <param name="element">The element to be rendered</param>
        /// <param name="zIndex">The z-index of the new element</param>
        public MapOverlay(UIElement element, MapZIndex zIndex) : this(element, zIndex, false) { }

        /// <summary>
        /// Creates a new MapOverlay object
        /// </summary>
        /// <param name="element">The element to be rendered</param>
        /// <param name="zIndex">The z-index of the new element</param>
        /// <param name="alwaysVisible">Whether the element should always be visible, even if the map if primitives are hidden</param>
        public MapOverlay(UIElement element, MapZIndex zIndex, bool alwaysVisible)
        {
            // The element is required, and the z-index must lie between MinValue (0) and MaxValue
            // (100) inclusive. Values in between that are not named, such as 45, are accepted.
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (zIndex < MapZIndex.MinValue || zIndex > MapZIndex.MaxValue)
            {
                throw new ArgumentOutOfRangeException("zIndex");
            }

            // All three values are fixed after construction. To change the z-index or visibility,
            // create a new overlay.
            UIElement = element;
            MapZIndex = zIndex;
            AlwaysVisible = alwaysVisible;
        }

        /// <summary>
        /// The hosted element.
        /// </summary>
        /// <value>
        /// The hosted element.
        /// </value>
        public UIElement UIElement
        {
            get;
            private set;
        }

        /// <summary>
        /// The z-index of the currently hosted element relative to map primitives
        /// </summary>
        /// <value>
        /// The z-index of the currently hosted element relative to map primitives
        /// </value>
        public MapZIndex MapZIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the map overlay is always rendered, even if the map primitives are hidden
        /// </summary>
        /// <value>
        /// true if the map overlay is always rendered, even if the map primitives are hidden
        /// </value>
        public bool AlwaysVisible
        {
            get;
            private set;
        }
    }
}
