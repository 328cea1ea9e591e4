using System;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Event args to be passed from VE into parent applications in the event an Entity was hovered in the map
    /// but was not handled by a Contributor
    /// </summary>
    public class PrimitiveMouseEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PrimitiveMouseEventArgs class with mouse event args
        /// and the UIElement that was interacted with to cause the event
        /// </summary>
        internal PrimitiveMouseEventArgs(UIElement element, MouseEventArgs args)
        {
            // The original mouse args are kept for position and source data, while the element
            // names the map shape under the pointer, which the hover args alone do not carry.
            this.OriginalEventArgs = args;
            this.Element = element;
        }

        /// <summary>
        /// Gets the original MouseEventArgs for the event
        /// </summary>
        public MouseEventArgs OriginalEventArgs { get; private set; }
        /// <summary>
        /// Gets the element within the map that was interacted with
        /// </summary>
        public UIElement Element { get; private set; }
    }
}
