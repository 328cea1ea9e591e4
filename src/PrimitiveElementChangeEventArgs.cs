using System;
using System.Windows;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Data corresponding to an element change for Primitive.
    /// </summary>
    public class PrimitiveElementChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the UI element that the Primitive uses to draw its label.
        /// </summary>
        /// <value>
        /// A UIElement.
        /// </value>
        public UIElement Element
        {
            // Both values are fixed at construction. Only code in this assembly can create the
            // args, so consumers only read them.
            get;
            private set;
        }
        /// <summary>
        /// Gets or sets the Entity that owns the UIElement that the Primitive uses to draw its label.
        /// </summary>
        /// <value>
        /// A Entity.
        /// </value>
        public Entity Entity
        { 
            get;
            private set;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PrimitiveElementChangeEventArgs"/> class.
        /// </summary>
        /// <param name="element">The new UI element to use for the label.</param>
        /// <param name="entity">The new Entity that owns this element.</param>
        internal PrimitiveElementChangeEventArgs(UIElement element, Entity entity)
        {
            // No null checks are made, so either value may be null if a caller passes null.
            Element = element;
            Entity = entity;
        }
    }
}
