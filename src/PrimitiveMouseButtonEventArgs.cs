using System;
using System.Windows;
using System.Windows.Input;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Event args to be passed from VE into parent applications in the event an Entity was clicked in the map
    /// but was not handled by a Contributor
    /// </summary>
    public class PrimitiveMouseButtonEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PrimitiveMouseButtonEventArgs class with mouse button event args
        /// and the UIElement that was interacted with to cause the event
        /// </summary>
        internal PrimitiveMouseButtonEventArgs(UIElement element, MouseButtonEventArgs args)
        {
            // The original args are kept unchanged so handlers can read position, set Handled or
            // query the source; the element is stored beside them because the args alone do not
            // name which map shape was hit.
            this.OriginalEventArgs = args;
            this.Element = element;
        }

        /// <summary>
        /// Gets the original MouseButtonEventArgs for the event
        /// </summary>
        public MouseButtonEventArgs OriginalEventArgs { get; private set; }
        /// <summary>
        /// Gets the element within the map that was interacted with
        /// </summary>
        public UIElement Element { get; private set; }
    }
}
