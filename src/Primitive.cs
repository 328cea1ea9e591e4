/*
 * Keeps the shared state of a map primitive and relays mouse input from the UI elements drawn for
 * it. Five state values are dependency properties: selected, highlighted, visible, dimmed and
 * popup. Their change callbacks, like the plain properties, report through the single
 * PropertyChanged event. The bounding box is computed by the subclass on demand and cached until a
 * subclass marks it stale. Callers report each element through NotifyElementCreated,
 * NotifyElementRetired and NotifyElementRemoved. The first two keep the tracked element set in
 * step with the mouse events that currently have subscribers, so each element is hooked once for
 * each subscribed event.
 */
namespace Microsoft.Maps.Core {
    using Microsoft.Maps.MapControl;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Subclasses supply GetBoundingBoxCore and set ShouldUpdateBoundingBox to true when their
    /// geometry changes. The constructor is internal, so code outside this assembly cannot derive
    /// from the class.
    /// </summary>
    public abstract class Primitive : DependencyObject, INotifyPropertyChanged {
        /// <summary>
        /// Each state property's callback only raises PropertyChanged under the property's name.
        /// Changes made by SetValue, bindings or styles therefore all reach INotifyPropertyChanged
        /// listeners, and the callback runs only when the effective value actually changes.
        /// </summary>
        public static readonly DependencyProperty SelectedStateProperty = DependencyProperty.Register("SelectedState", typeof(SelectedState), typeof(Primitive), new PropertyMetadata(new PropertyChangedCallback(Primitive.OnSelectedStatePropertyChanged)));
        public static readonly DependencyProperty HighlightedStateProperty = DependencyProperty.Register("HighlightedState", typeof(HighlightedState), typeof(Primitive), new PropertyMetadata(new PropertyChangedCallback(Primitive.OnHighlightedStatePropertyChanged)));
        public static readonly DependencyProperty VisibleStateProperty = DependencyProperty.Register("VisibleState", typeof(VisibleState), typeof(Primitive), new PropertyMetadata(new PropertyChangedCallback(Primitive.OnVisibleStatePropertyChanged)));
        public static readonly DependencyProperty DimmedStateProperty = DependencyProperty.Register("DimmedState", typeof(DimmedState), typeof(Primitive), new PropertyMetadata(new PropertyChangedCallback(Primitive.OnDimmedStatePropertyChanged)));
        /// <summary>
        /// Unlike the four public states, PopupState declares an explicit default of Closed and is
        /// visible only inside the assembly.
        /// </summary>
        internal static readonly DependencyProperty PopupStateProperty = DependencyProperty.Register("PopupState", typeof(PopupState), typeof(Primitive), new PropertyMetadata(PopupState.Closed, new PropertyChangedCallback(Primitive.OnPopupStateChanged)));
        /// <summary>
        /// These strings must match the names registered above, because PropertyChanged listeners
        /// compare against them.
        /// </summary>
        private const string HighlightedStateName = "HighlightedState";
        private const string SelectedStateName = "SelectedState";
        private const string VisibleStateName = "VisibleState";
        private const string DimmedStateName = "DimmedState";
        private const string MouseEventsNotSupportedMessage = "This subclass does not support mouse events.";
        /// <summary>
        /// Cached result of GetBoundingBoxCore; it is valid only while _shouldUpdateBoundingBox is
        /// false.
        /// </summary>
        private LocationRect _boundingBox;
        private bool _shouldUpdateBoundingBox;
        private PrimitiveType _primitiveType;
        /// <summary>
        /// Elements whose mouse events are forwarded as this primitive's events. The field stays
        /// null until the first element is attached, and the Contains check on attach keeps entries
        /// unique.
        /// </summary>
        private ICollection<UIElement> _elements;
        private Entity _entity;
        /// <summary>
        /// New primitives start at the point-primitive layer until MapZIndex is set.
        /// </summary>
        private MapZIndex _mapZIndex = MapZIndex.PointPrimitive;

        /// <summary>
        /// Starts with the bounding box marked stale, so the first BoundingBox read always calls
        /// GetBoundingBoxCore.
        /// </summary>
        internal Primitive() {
            this.ShouldUpdateBoundingBox = true;
            this.SupportsMouseEvents = true;
        }

        /// <summary>
        /// When false, adding any mouse handler throws NotSupportedException, and element created
        /// or retired notifications skip attaching or detaching handlers.
        /// </summary>
        internal bool SupportsMouseEvents { get; set; }

        /// <summary>
        /// Raises PropertyChanged only when a different reference is assigned.
        /// </summary>
        internal Entity Entity {
            get {
                return this._entity;
            }
            set {
                if (this._entity != value) {
                    this._entity = value;
                    this.NotifyPropertyChanged("Entity");
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        internal PrimitiveType PrimitiveType {
            get {
                return this._primitiveType;
            }
            set {
                this._primitiveType = value;
                this.NotifyPropertyChanged("PrimitiveType");
            }
        }

        /// <summary>
        /// Lazy cache: after a subclass sets ShouldUpdateBoundingBox to true, the next read calls
        /// GetBoundingBoxCore once and clears the flag, and later reads return the cached
        /// rectangle. Clearing the flag raises PropertyChanged for ShouldUpdateBoundingBox from
        /// inside this getter.
        /// </summary>
        public LocationRect BoundingBox {
            get {
                if (this.ShouldUpdateBoundingBox) {
                    this._boundingBox = GetBoundingBoxCore();
                    this.ShouldUpdateBoundingBox = false;
                }
                return this._boundingBox;
            }
        }

        /// <summary>
        /// Notifies only on real transitions, so listeners hear both the marking as stale and the
        /// clearing after a recompute, but not repeated sets to the same value.
        /// </summary>
        protected bool ShouldUpdateBoundingBox {
            get {
                return this._shouldUpdateBoundingBox;
            }
            set {
                if (this._shouldUpdateBoundingBox != value) {
                    this._shouldUpdateBoundingBox = value;
                    NotifyPropertyChanged("ShouldUpdateBoundingBox");
                }
            }
        }

        public MapZIndex MapZIndex {
            get {
                return this._mapZIndex;
            }
            set {
                // Only underlying values MinValue (0) through MaxValue (100) are accepted, so a cast
                // integer such as 101 throws even if it would fit the enum type.
                if (value < MapZIndex.MinValue || value > MapZIndex.MaxValue) {
                    throw new ArgumentOutOfRangeException("value", "MapZIndex value is invalid.");
                }

                // The range check runs first, so an invalid value throws even when it equals the
                // current one; a valid but unchanged value raises no notification.
                if (this._mapZIndex != value) {
                    this._mapZIndex = value;
                    NotifyPropertyChanged("MapZIndex");
                }
            }
        }

        private static void OnSelectedStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            (obj as Primitive).NotifyPropertyChanged(SelectedStateName);
        }

        public SelectedState SelectedState {
            get {
                return (SelectedState)GetValue(SelectedStateProperty);
            }
            set {
                SetValue(SelectedStateProperty, value);
            }
        }

        private static void OnHighlightedStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            (obj as Primitive).NotifyPropertyChanged(HighlightedStateName);
        }

        public HighlightedState HighlightedState {
            get {
                return (HighlightedState)GetValue(HighlightedStateProperty);
            }
            set {
                SetValue(HighlightedStateProperty, value);
            }
        }

        private static void OnVisibleStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            (obj as Primitive).NotifyPropertyChanged(VisibleStateName);
        }

        public VisibleState VisibleState {
            get {
                return (VisibleState)GetValue(VisibleStateProperty);
            }
            set {
                SetValue(VisibleStateProperty, value);
            }
        }

        private static void OnDimmedStatePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
            (obj as Primitive).NotifyPropertyChanged(DimmedStateName);
        }

        public DimmedState DimmedState {
            get {
                return (DimmedState)GetValue(DimmedStateProperty);
            }
            set {
                SetValue(DimmedStateProperty, value);
            }
        }

        internal PopupState PopupState {
            get {
                return (PopupState)GetValue(PopupStateProperty);
            }
            set {
                SetValue(PopupStateProperty, value);
            }
        }

        /// <summary>
        /// Uses the same funnel as the public states; this callback is registered with
        /// PopupStateProperty's explicit Closed default.
        /// </summary>
        private static void OnPopupStateChanged(object sender, DependencyPropertyChangedEventArgs args) {
            ((Primitive)sender).NotifyPropertyChanged("PopupState");
        }

        /// <summary>
        /// Mouse events forward lazily. The add accessor checks for an empty list before combining,
        /// and the remove accessor checks after removing, so element hooks are made on the first
        /// subscription and dropped on the last. For example, adding two handlers hooks every
        /// tracked element once; removing one keeps the hooks; removing both unhooks them. Elements
        /// attached later are hooked in AttachMouseEventHandlers.
        /// </summary>
        private event EventHandler<PrimitiveMouseEventArgs> _mouseEnter;
        public event EventHandler<PrimitiveMouseEventArgs> MouseEnter {
            add {
                // The check comes before any hook or combine, so a rejected subscription leaves no
                // trace.
                if (!SupportsMouseEvents) {
                    throw new NotSupportedException(MouseEventsNotSupportedMessage);
                }
                if (_mouseEnter == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseEnter += Element_OnMouseEnter;
                    }
                }
                this._mouseEnter += value;
            }
            remove {
                this._mouseEnter -= value;
                if (_mouseEnter == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseEnter -= Element_OnMouseEnter;
                    }
                }
            }
        }

        /// <summary>
        /// Re-raises with the primitive as sender, wrapping the raising element and the original
        /// arguments. Consumers can tell which element was hit while subscribing only once per
        /// primitive.
        /// </summary>
        private void Element_OnMouseEnter(object sender, MouseEventArgs e) {
            if (this._mouseEnter != null) {
                this._mouseEnter(this, new PrimitiveMouseEventArgs((UIElement)sender, e));
            }
        }

        /// <summary>
        /// Same first-subscriber and last-unsubscriber hook scheme as MouseEnter, applied to
        /// MouseLeave.
        /// </summary>
        private event EventHandler<PrimitiveMouseEventArgs> _mouseLeave;
        public event EventHandler<PrimitiveMouseEventArgs> MouseLeave {
            add {
                if (!SupportsMouseEvents) {
                    throw new NotSupportedException(MouseEventsNotSupportedMessage);
                }
                if (this._mouseLeave == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeave += Element_OnMouseLeave;
                    }
                }
                this._mouseLeave += value;
            }
            remove {
                this._mouseLeave -= value;
                if (this._mouseLeave == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeave -= Element_OnMouseLeave;
                    }
                }
            }
        }

        private void Element_OnMouseLeave(object sender, MouseEventArgs e) {
            if (this._mouseLeave != null) {
                this._mouseLeave(this, new PrimitiveMouseEventArgs((UIElement)sender, e));
            }
        }

        /// <summary>
        /// Same lazy hook scheme for MouseMove; each move on any tracked element raises one
        /// forwarded event.
        /// </summary>
        private event EventHandler<PrimitiveMouseEventArgs> _mouseMove;
        public event EventHandler<PrimitiveMouseEventArgs> MouseMove {
            add {
                if (!SupportsMouseEvents) {
                    throw new NotSupportedException(MouseEventsNotSupportedMessage);
                }
                if (this._mouseMove == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseMove += Element_OnMouseMove;
                    }
                }
                this._mouseMove += value;
            }
            remove {
                this._mouseMove -= value;
                if (this._mouseMove == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseMove -= Element_OnMouseMove;
                    }
                }
            }
        }

        private void Element_OnMouseMove(object sender, MouseEventArgs e) {
            if (this._mouseMove != null) {
                this._mouseMove(this, new PrimitiveMouseEventArgs((UIElement)sender, e));
            }
        }

        /// <summary>
        /// The button events follow the same scheme but wrap MouseButtonEventArgs, so the original
        /// button arguments stay reachable through PrimitiveMouseButtonEventArgs.
        /// </summary>
        private event EventHandler<PrimitiveMouseButtonEventArgs> _mouseLeftButtonDown;
        public event EventHandler<PrimitiveMouseButtonEventArgs> MouseLeftButtonDown {
            add {
                if (!SupportsMouseEvents) {
                    throw new NotSupportedException(MouseEventsNotSupportedMessage);
                }
                if (this._mouseLeftButtonDown == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeftButtonDown += Element_OnMouseLeftButtonDown;
                    }
                }
                this._mouseLeftButtonDown += value;
            }
            remove {
                this._mouseLeftButtonDown -= value;
                if (this._mouseLeftButtonDown == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeftButtonDown -= Element_OnMouseLeftButtonDown;
                    }
                }
            }
        }

        private void Element_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (this._mouseLeftButtonDown != null) {
                this._mouseLeftButtonDown(this, new PrimitiveMouseButtonEventArgs((UIElement)sender, e));
            }
        }

        /// <summary>
        /// Same lazy hook scheme as MouseLeftButtonDown, applied to the button release.
        /// </summary>
        private event EventHandler<PrimitiveMouseButtonEventArgs> _mouseLeftButtonUp;
        public event EventHandler<PrimitiveMouseButtonEventArgs> MouseLeftButtonUp {
            add {
                if (!SupportsMouseEvents) {
                    throw new NotSupportedException(MouseEventsNotSupportedMessage);
                }
                if (this._mouseLeftButtonUp == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeftButtonUp += Element_OnMouseLeftButtonUp;
                    }
                }
                this._mouseLeftButtonUp += value;
            }
            remove {
                this._mouseLeftButtonUp -= value;
                if (this._mouseLeftButtonUp == null && this._elements != null) {
                    foreach (UIElement element in this._elements) {
                        element.MouseLeftButtonUp -= Element_OnMouseLeftButtonUp;
                    }
                }
            }
        }

        private void Element_OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            if (this._mouseLeftButtonUp != null) {
                this._mouseLeftButtonUp(this, new PrimitiveMouseButtonEventArgs((UIElement)sender, e));
            }
        }

        /// <summary>
        /// Raised from NotifyElementCreated after mouse forwarding is already hooked on the new
        /// element.
        /// </summary>
        private event EventHandler<PrimitiveElementChangeEventArgs> _elementCreated;
        public event EventHandler<PrimitiveElementChangeEventArgs> ElementCreated {
            add {
                _elementCreated += value;
            }
            remove {
                _elementCreated -= value;
            }
        }

        /// <summary>
        /// Raised from NotifyElementRetired after the element's mouse hooks are removed.
        /// </summary>
        private event EventHandler<PrimitiveElementChangeEventArgs> _elementRetired;
        public event EventHandler<PrimitiveElementChangeEventArgs> ElementRetired {
            add {
                _elementRetired += value;
            }
            remove {
                _elementRetired -= value;
            }
        }

        /// <summary>
        /// Raised from NotifyElementRemoved, which leaves mouse tracking unchanged.
        /// </summary>
        private event EventHandler<PrimitiveElementChangeEventArgs> _elementRemoved;
        public event EventHandler<PrimitiveElementChangeEventArgs> ElementRemoved {
            add {
                _elementRemoved += value;
            }
            remove {
                _elementRemoved -= value;
            }
        }

        /// <summary>
        /// Raised by the public InvalidateRender with null arguments, so handlers must not read the
        /// event arguments.
        /// </summary>
        private event EventHandler _renderInvalidated;
        internal event EventHandler RenderInvalidated {
            add {
                _renderInvalidated += value;
            }
            remove {
                _renderInvalidated -= value;
            }
        }

        /// <summary>
        /// Raised by InvalidatePosition, again with null arguments.
        /// </summary>
        private event EventHandler _positionInvalidated;
        internal event EventHandler PositionInvalidated {
            add {
                _positionInvalidated += value;
            }
            remove {
                _positionInvalidated -= value;
            }
        }

        /// <summary>
        /// Ignores null and elements already tracked, so no element gets the same forwarder twice.
        /// It hooks only the events that have subscribers now; the rest are hooked by their add
        /// accessors when someone subscribes. This keeps the rule that an element is hooked for an
        /// event exactly when it is tracked and the event has subscribers.
        /// </summary>
        internal void AttachMouseEventHandlers(UIElement element) {
            if (element == null) {
                return;
            }

            bool elementIsAddedOrExists = false;
            if (this._elements == null) {
                this._elements = new Collection<UIElement>();
                _elements.Add(element);
                elementIsAddedOrExists = true;
            } else if (!this._elements.Contains(element)) {
                this._elements.Add(element);
                elementIsAddedOrExists = true;
            }

            if (elementIsAddedOrExists) {
                if (this._mouseEnter != null) {
                    element.MouseEnter += Element_OnMouseEnter;
                }

                if (this._mouseLeave != null) {
                    element.MouseLeave += Element_OnMouseLeave;
                }

                if (this._mouseMove != null) {
                    element.MouseMove += Element_OnMouseMove;
                }

                if (this._mouseLeftButtonDown != null) {
                    element.MouseLeftButtonDown += Element_OnMouseLeftButtonDown;
                }

                if (this._mouseLeftButtonUp != null) {
                    element.MouseLeftButtonUp += Element_OnMouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Attaching first means ElementCreated subscribers see an element that already forwards
        /// mouse input. The entity is passed only in the event arguments and is not stored in the
        /// Entity property.
        /// </summary>
        internal void NotifyElementCreated(UIElement element, Entity entity) {
            if (SupportsMouseEvents) {
                AttachMouseEventHandlers(element);
            }

            if (_elementCreated != null) {
                _elementCreated(this, new PrimitiveElementChangeEventArgs(element, entity));
            }
        }

        /// <summary>
        /// Unhooks only when the element was actually tracked; a null set or an unknown element is
        /// a no-op. It removes only the forwarders for events with subscribers, mirroring
        /// AttachMouseEventHandlers, because those are the only forwarders that were ever added to
        /// it.
        /// </summary>
        internal void DetachMouseEventHandlers(UIElement element) {
            bool wasRemoved = false;
            if (this._elements != null) {
                wasRemoved = this._elements.Remove(element);
            }

            if (wasRemoved) {
                if (this._mouseEnter != null) {
                    element.MouseEnter -= Element_OnMouseEnter;
                }

                if (this._mouseLeave != null) {
                    element.MouseLeave -= Element_OnMouseLeave;
                }

                if (this._mouseMove != null) {
                    element.MouseMove -= Element_OnMouseMove;
                }

                if (this._mouseLeftButtonDown != null) {
                    element.MouseLeftButtonDown -= Element_OnMouseLeftButtonDown;
                }

                if (this._mouseLeftButtonUp != null) {
                    element.MouseLeftButtonUp -= Element_OnMouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Detaches before raising, so ElementRetired subscribers receive no further forwarded
        /// mouse events from that element.
        /// </summary>
        internal void NotifyElementRetired(UIElement element, Entity entity) {
            if (SupportsMouseEvents) {
                DetachMouseEventHandlers(element);
            }

            if (_elementRetired != null) {
                _elementRetired(this, new PrimitiveElementChangeEventArgs(element, entity));
            }
        }

        /// <summary>
        /// Only raises ElementRemoved; the tracked element set and its mouse hooks are left as they
        /// are.
        /// </summary>
        internal void NotifyElementRemoved(UIElement element, Entity entity) {
            if (_elementRemoved != null) {
                _elementRemoved(this, new PrimitiveElementChangeEventArgs(element, entity));
            }
        }

        /// <summary>
        /// Public entry for subclasses or callers to request a redraw; nothing happens when no
        /// listener is registered.
        /// </summary>
        public void InvalidateRender() {
            if (this._renderInvalidated != null) {
                this._renderInvalidated(this, null);
            }
        }

        /// <summary>
        /// Same pattern as InvalidateRender for a position update, limited to callers inside the
        /// assembly.
        /// </summary>
        internal void InvalidatePosition() {
            if (this._positionInvalidated != null) {
                this._positionInvalidated(this, null);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by the dependency-property callbacks and the plain setters, so every state change
        /// arrives through this one event.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Called only from the BoundingBox getter, and only while the cache is marked stale.
        /// </summary>
        protected abstract LocationRect GetBoundingBoxCore();
    }
}
