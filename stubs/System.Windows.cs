// Stand-in for the browser plug-in UI runtime's dependency property system, UIElement and
// Deployment (namespace System.Windows), which does not run here. Only the members that the
// library uses; rendering and input belong to the host.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    /// <summary>
    /// Called after a dependency property's value has changed.
    /// </summary>
    /// <param name="d">The object whose value changed.</param>
    /// <param name="e">The old and new values.</param>
    public delegate void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e);

    /// <summary>
    /// An object that holds dependency property values.
    /// </summary>
    public class DependencyObject
    {
        private Dictionary<DependencyProperty, object> _values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Gets the value set on this object, else the property's default.
        /// </summary>
        /// <param name="dp">The dependency property.</param>
        public object GetValue(DependencyProperty dp)
        {
            object value;
            if (_values.TryGetValue(dp, out value))
            {
                return value;
            }

            return dp.DefaultValue;
        }

        /// <summary>
        /// Stores the value, then calls the property's callback when it differs from the old one.
        /// </summary>
        /// <param name="dp">The dependency property.</param>
        /// <param name="value">The new value.</param>
        public void SetValue(DependencyProperty dp, object value)
        {
            object oldValue = GetValue(dp);
            _values[dp] = value;

            PropertyMetadata metadata = dp.Metadata;
            if (!object.Equals(oldValue, value) && metadata != null && metadata.PropertyChangedCallback != null)
            {
                metadata.PropertyChangedCallback(this, new DependencyPropertyChangedEventArgs(oldValue, value));
            }
        }
    }

    /// <summary>
    /// Identifies a registered dependency property.
    /// </summary>
    public class DependencyProperty
    {
        private DependencyProperty(Type propertyType, PropertyMetadata metadata)
        {
            PropertyType = propertyType;
            Metadata = metadata;
        }

        internal Type PropertyType { get; private set; }

        internal PropertyMetadata Metadata { get; private set; }

        /// <summary>
        /// The metadata's default, else the type's default for a value type, else null.
        /// </summary>
        internal object DefaultValue
        {
            get
            {
                if (Metadata != null && Metadata.DefaultValue != null)
                {
                    return Metadata.DefaultValue;
                }

                return PropertyType.IsValueType ? Activator.CreateInstance(PropertyType) : null;
            }
        }

        /// <summary>
        /// Registers a dependency property.
        /// </summary>
        /// <param name="name">The property's name.</param>
        /// <param name="propertyType">The property's type.</param>
        /// <param name="ownerType">The type that registers it.</param>
        /// <param name="typeMetadata">Its default value and change callback.</param>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, PropertyMetadata typeMetadata)
        {
            return new DependencyProperty(propertyType, typeMetadata);
        }
    }

    /// <summary>
    /// A dependency property's default value and change callback.
    /// </summary>
    public class PropertyMetadata
    {
        /// <summary>
        /// Initializes a new instance with a change callback.
        /// </summary>
        /// <param name="propertyChangedCallback">The change callback.</param>
        public PropertyMetadata(PropertyChangedCallback propertyChangedCallback)
            : this(null, propertyChangedCallback)
        {
        }

        /// <summary>
        /// Initializes a new instance with a default value and a change callback.
        /// </summary>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="propertyChangedCallback">The change callback.</param>
        public PropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback)
        {
            DefaultValue = defaultValue;
            PropertyChangedCallback = propertyChangedCallback;
        }

        internal object DefaultValue { get; private set; }

        internal PropertyChangedCallback PropertyChangedCallback { get; private set; }
    }

    /// <summary>
    /// The old and new values of a changed dependency property.
    /// </summary>
    public class DependencyPropertyChangedEventArgs
    {
        internal DependencyPropertyChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>
        /// Gets the value before the change.
        /// </summary>
        public object OldValue { get; private set; }

        /// <summary>
        /// Gets the value after the change.
        /// </summary>
        public object NewValue { get; private set; }
    }

    /// <summary>
    /// A screen element that raises mouse events. The host's input system raises them through the
    /// Raise methods.
    /// </summary>
    public class UIElement : DependencyObject
    {
        /// <summary>
        /// Occurs when the mouse enters the element.
        /// </summary>
        public event MouseEventHandler MouseEnter;

        /// <summary>
        /// Occurs when the mouse leaves the element.
        /// </summary>
        public event MouseEventHandler MouseLeave;

        /// <summary>
        /// Occurs when the mouse moves over the element.
        /// </summary>
        public event MouseEventHandler MouseMove;

        /// <summary>
        /// Occurs when the left mouse button is pressed over the element.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonDown;

        /// <summary>
        /// Occurs when the left mouse button is released over the element.
        /// </summary>
        public event MouseButtonEventHandler MouseLeftButtonUp;

        /// <summary>
        /// Raises MouseEnter.
        /// </summary>
        public void RaiseMouseEnter(MouseEventArgs e)
        {
            if (MouseEnter != null)
            {
                MouseEnter(this, e);
            }
        }

        /// <summary>
        /// Raises MouseLeave.
        /// </summary>
        public void RaiseMouseLeave(MouseEventArgs e)
        {
            if (MouseLeave != null)
            {
                MouseLeave(this, e);
            }
        }

        /// <summary>
        /// Raises MouseMove.
        /// </summary>
        public void RaiseMouseMove(MouseEventArgs e)
        {
            if (MouseMove != null)
            {
                MouseMove(this, e);
            }
        }

        /// <summary>
        /// Raises MouseLeftButtonDown.
        /// </summary>
        public void RaiseMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (MouseLeftButtonDown != null)
            {
                MouseLeftButtonDown(this, e);
            }
        }

        /// <summary>
        /// Raises MouseLeftButtonUp.
        /// </summary>
        public void RaiseMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            if (MouseLeftButtonUp != null)
            {
                MouseLeftButtonUp(this, e);
            }
        }
    }

    /// <summary>
    /// The running application. The thread that first reads Current is its UI thread.
    /// </summary>
    public class Deployment
    {
        private static readonly object _lock = new object();
        private static Deployment _current;

        private Deployment()
        {
            Dispatcher = new Dispatcher();
        }

        /// <summary>
        /// Gets the running application.
        /// </summary>
        public static Deployment Current
        {
            get
            {
                lock (_lock)
                {
                    if (_current == null)
                    {
                        _current = new Deployment();
                    }

                    return _current;
                }
            }
        }

        /// <summary>
        /// Gets the dispatcher of the UI thread.
        /// </summary>
        public Dispatcher Dispatcher { get; private set; }
    }
}
