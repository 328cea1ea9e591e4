using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Base definition for an addressable object within the map, acting as a wrapper for a Primitive
    /// </summary>
    public class Entity : DependencyObject, INotifyPropertyChanged
    {
        internal const string PrimitivePropertyName = "Primitive";

        private const string AlreadyRegisteredErrorMessage = "A property by that name has already been registered.";

        #region EVENTS...       

        /// <summary>
        /// RenderInvalidated event
        /// </summary>
        private static EventHandler _renderInvalidated;

        /// <summary>
        /// PositionInvalidated event
        /// </summary>
        private static EventHandler _positionInvalidated;

        /// <summary>
        /// PropertyChanged Event
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private PropertyChangedEventHandler _propertyChanged;

        #endregion

        #region CONSTRUCTOR...
        /// <summary>
        /// Initializes a new instance of the Entity class.
        /// </summary>
        public Entity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Entity with a specified primitive
        /// </summary>
        /// <param name="primitive">Primitive used to create the entity</param>
        public Entity(Primitive primitive)
        {
            // A null primitive is rejected here, while the parameterless constructor and the
            // setter allow an entity with no primitive.
            if (primitive == null)
            {
                throw new ArgumentNullException("primitive");
            }

            this.Primitive = primitive;
        }
        #endregion

        /// <summary>
        /// Registers a dependency property with the specified property name and type.
        /// </summary>
        /// <param name="name">Name of the dependency property.</param>
        /// <param name="type">Type of the dependency property.</param>
        /// <returns>The dependency property.</returns>
        public static DependencyProperty RetrieveProperty(string name, Type type)
        {
            return RetrieveProperty(name, type, null);
        }

        internal static DependencyProperty RetrieveProperty(string name, Type type, PropertyChangedCallback propertyChanged)
        {
            // Registration touches a shared static dictionary and the dependency property system,
            // so it is confined to the UI thread; any other thread gets an exception instead of a
            // race.
            if (!Deployment.Current.Dispatcher.CheckAccess())
            {
                throw new UnauthorizedAccessException("Invalid cross thread access");
            }

            CheckPropertyName(name);
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            EntityProperty property;
            // Properties are registered once per name across all entities; a repeat call with the
            // same name and type returns the existing dependency property rather than registering
            // again.
            if (!_properties.TryGetValue(name, out property))
            {
                object defaultValue = null;
                // Value types get their default instance, for example 0 for int or false for bool,
                // because a null default cannot be held by a value-type property; reference types
                // default to null.
                if (type.IsValueType)
                {
                    defaultValue = Activator.CreateInstance(type);
                }

                property = new EntityProperty(name, type);
                property.DependencyProperty = DependencyProperty.Register(name, type, typeof(Entity),
                    new PropertyMetadata(defaultValue, property.OnPropertyChanged));
                _properties.Add(name, property);
            }
            else
            {
                // A repeat registration must use the same type, since one name maps to exactly one
                // dependency property.
                if (property.PropertyType != type)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                        "Property is already registered with type {0}", property.PropertyType.Name));
                }
            }

            if (propertyChanged != null)
            {
                // Removing before adding keeps each callback subscribed at most once, so repeat
                // calls with the same callback do not fire it twice.
                property.PropertyChanged -= propertyChanged;
                property.PropertyChanged += propertyChanged;
            }

            return property.DependencyProperty;
        }

        private static void CheckPropertyName(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            if (name.Length == 0)
            {
                throw new ArgumentOutOfRangeException("name", "Property name cannot be empty.");
            }
        }

        /// <summary>
        /// Handles the render invalidated event relayed from the Primitive to the Entity
        /// </summary>
        /// <param name="sender">The Primitive that caused the event</param>
        /// <param name="e">Event args</param>
        private void OnRenderInvalidated(object sender, System.EventArgs e)
        {
            // Entities raise the shared static event with themselves as sender, so one listener
            // serves every entity.
            if (_renderInvalidated != null)
            {
                _renderInvalidated(this, e);
            }
        }

        /// <summary>
        /// Adds and removes listeners for the render invalidated event
        /// </summary>
        internal static event EventHandler RenderInvalidated
        {
            add
            {
                // Lock-free add: the combined delegate is written only if no other thread changed
                // the field since it was read; otherwise the loop retries with the newer value.
                EventHandler handler = _renderInvalidated;
                EventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(wasHandler, value);
                    handler = Interlocked.CompareExchange<EventHandler>(
                        ref _renderInvalidated, newHandler, wasHandler);
                } while (handler != wasHandler);
            }

            remove
            {
                // Lock-free remove with the same compare-and-retry pattern as add, so concurrent
                // removals cannot drop another thread's change.
                EventHandler handler = _renderInvalidated;
                EventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(wasHandler, value);
                    handler = Interlocked.CompareExchange<EventHandler>(
                        ref _renderInvalidated, newHandler, wasHandler);
                } while (handler != wasHandler);
            }
        }

        /// <summary>
        /// Handles the position invalidated event relayed from the Primitive to the Entity
        /// </summary>
        /// <param name="sender">The Primitive that caused the event</param>
        /// <param name="e">Event args</param>
        private void OnPositionInvalidated(object sender, System.EventArgs e)
        {
            Primitive primitive = sender as Primitive;
            if (primitive != null)
            {
                if (_positionInvalidated != null)
                {
                    _positionInvalidated(this, e);
                }
            }
        }

        /// <summary>
        /// Adds and removes listeners for the position invalidated event
        /// </summary>
        internal static event EventHandler PositionInvalidated
        {
            add
            {
                EventHandler handler = _positionInvalidated;
                EventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Combine(wasHandler, value);
                    handler = Interlocked.CompareExchange<EventHandler>(
                        ref _positionInvalidated, newHandler, wasHandler);
                } while (handler != wasHandler);
            }

            remove
            {
                EventHandler handler = _positionInvalidated;
                EventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    EventHandler newHandler = (EventHandler)Delegate.Remove(wasHandler, value);
                    handler = Interlocked.CompareExchange<EventHandler>(
                        ref _positionInvalidated, newHandler, wasHandler);
                } while (handler != wasHandler);
            }
        }

        /// <summary>
        /// Handles the changed event for the Primitive dependency property
        /// </summary>
        /// <param name="obj">The Entity that contains the changed Primitive</param>
        /// <param name="e">Event args</param>
        private static void OnPrimitivePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            Entity entity = (Entity)obj;

            // When a refused set is undone, the old value is the other entity's primitive, which
            // is left as it was.
            if (e.OldValue != null && ((Primitive)e.OldValue).Entity == entity)
            {
                Primitive prim = (Primitive)e.OldValue;
                // The old primitive is detached and unhooked first so it can be given to another
                // entity and no longer raises events through this one.
                prim.Entity = null;
                prim.RenderInvalidated -= entity.OnRenderInvalidated;
                prim.PositionInvalidated -= entity.OnPositionInvalidated;
            }

            if (e.NewValue != null)
            {
                Primitive prim = (Primitive)e.NewValue;
                if (prim.Entity != null)
                {
                    // Setting the old primitive back re-enters this callback and rewires it, so
                    // the entity keeps its previous primitive when the new one already belongs to
                    // another entity; the exception then reaches the original setter.
                    entity.Primitive = (Primitive)e.OldValue;
                    throw new InvalidOperationException("A Primitive cannot be added to more than one Entity");
                }

                prim.Entity = entity;
                prim.RenderInvalidated += entity.OnRenderInvalidated;
                prim.PositionInvalidated += entity.OnPositionInvalidated;
            }

            // Both invalidations fire on every swap, including to or from null, so listeners
            // redraw and reposition even when no primitive events follow.
            entity.OnRenderInvalidated(null, EventArgs.Empty);
            // The new primitive is passed as sender because OnPositionInvalidated only relays when
            // the sender is a Primitive; setting the primitive to null therefore raises no
            // position event.
            entity.OnPositionInvalidated(e.NewValue, EventArgs.Empty);
            // OldPrimitive is only non-null while PropertyChanged handlers run, letting them see
            // the replaced primitive; it is cleared straight after.
            entity.OldPrimitive = (Primitive)e.OldValue;
            entity.NotifyPropertyChanged(PrimitivePropertyName);
            entity.OldPrimitive = null;

        }

        internal Primitive OldPrimitive { get; private set; }

        /// <summary>
        /// Gets or sets the primitive contained by the entity
        /// </summary>
        public Primitive Primitive
        {
            get
            {
                return (Primitive)GetValue(PrimitiveProperty);
            }

            set
            {
                SetValue(PrimitiveProperty, value);
            }
        }

        /// <summary>
        /// Shared by every Entity and reached only through the UI-thread check in RetrieveProperty.
        /// </summary>
        private static Dictionary<string, EntityProperty> _properties = new Dictionary<string, EntityProperty>();

        /// <summary>
        /// Registered after the properties dictionary in declaration order; the change callback
        /// wires and unwires primitive events.
        /// </summary>
        private static DependencyProperty PrimitiveProperty =
            System.Windows.DependencyProperty.Register(PrimitivePropertyName,
            typeof(Primitive),
            typeof(Entity),
            new PropertyMetadata(new PropertyChangedCallback(OnPrimitivePropertyChanged)));

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(
                        wasHandler, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref _propertyChanged, newHandler, wasHandler);
                } while (handler != wasHandler);
            }

            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler wasHandler;

                // ensure prior multi-threaded access has been accounted for
                do
                {
                    wasHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(
                        wasHandler, value);
                    handler = Interlocked.CompareExchange<PropertyChangedEventHandler>(
                        ref _propertyChanged, newHandler, wasHandler);
                } while (handler != wasHandler);
            }
        }

        /// <summary>
        /// Notifies listeners that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property value that has been changed.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // Handlers are invoked synchronously on the calling thread with this entity as sender.
            if (_propertyChanged != null)
            {
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Pairs a registered dependency property with its type and the callbacks added through
        /// RetrieveProperty, so later calls can check the type and attach handlers.
        /// </summary>
        private class EntityProperty
        {
            private string _name;
            private Type _propertyType;
            private DependencyProperty _dependencyProperty;

            public EntityProperty(string name, Type propertyType)
            {
                _name = name;
                this._propertyType = propertyType;
            }

            public event PropertyChangedCallback PropertyChanged;

            public DependencyProperty DependencyProperty
            {
                get
                {
                    return _dependencyProperty;
                }

                set
                {
                    _dependencyProperty = value;
                }
            }

            public Type PropertyType
            {
                get
                {
                    return _propertyType;
                }
            }

            public void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            {
                // The delegate is copied to a local so a handler removed between the null check
                // and the call cannot cause a null invocation.
                PropertyChangedCallback propertyChanged = PropertyChanged;
                if (propertyChanged != null)
                {
                    propertyChanged(d, e);
                }
            }

            public override string ToString()
            {
                return _name;
            }
        }
    }
}
