using Microsoft.Maps.MapControl;
using System.Windows;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// The TileSourceRetriever to create a TilePrimitiveSource.
    /// </summary>
    /// <param name="projection">The projection.</param>
    /// <returns>A tile primitive source.</returns>
    public delegate TilePrimitiveSource TileSourceRetriever(string projection);

    /// <summary>
    /// A primitive that displays a custom tile grid.
    /// </summary>
    public class TilePrimitive : Primitive
    {
        private const string OpacityName = "Opacity";

        /// <summary>
        /// Identifies the Opacity dependency property.
        /// </summary>
        /// <value>
        /// The Opacity dependency property.
        /// </value>
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.Register(OpacityName, typeof(double), typeof(TilePrimitive), new PropertyMetadata(DefaultOpacity, OnOpacityPropertyChanged));

        private LocationRect _boundingBox;

        private const double DefaultOpacity = 1.0;

        /// <summary>
        /// Initializes a new instance of the <see cref="TilePrimitive" /> class.
        /// </summary>
        /// <param name="tileSourceRetriever">The tile source retriever.</param>
        /// <param name="boundingBox">The bounding box.</param>
        public TilePrimitive(TileSourceRetriever tileSourceRetriever, LocationRect boundingBox)
        {
            TileSourceRetriever = tileSourceRetriever;

            _boundingBox = boundingBox;

            PrimitiveType = PrimitiveType.TileSource;
            // This matches the registered default of 1.0, so setting it here raises no change
            // notification.
            Opacity = DefaultOpacity;
            // Tiles draw at TilePrimitive (20), above the base map (10) and below polygons (30).
            MapZIndex = MapZIndex.TilePrimitive;
            SupportsMouseEvents = false;
        }

        /// <summary>
        /// Gets the source retriever.
        /// </summary>
        /// <value>
        /// The source retriever.
        /// </value>
        public TileSourceRetriever TileSourceRetriever
        {
            get;
            private set;
        }

        /// <summary>
        /// This forwards dependency-property changes to the Primitive notification path, so
        /// listeners see Opacity changes made through SetValue or bindings, not only through the
        /// CLR setter.
        /// </summary>
        private static void OnOpacityPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ((TilePrimitive)obj).NotifyPropertyChanged(OpacityName);
        }

        /// <summary>
        /// Gets or sets the opacity.
        /// </summary>
        /// <value>
        /// The opacity.
        /// </value>
        public double Opacity
        {
            get
            {
                return (double)GetValue(OpacityProperty);
            }
            set
            {
                SetValue(OpacityProperty, value);
            }
        }

        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        protected override LocationRect GetBoundingBoxCore()
        {
            return _boundingBox;
        }

        /// <summary>
        /// Invalidate the VisualCache and refetch the tiles.
        /// </summary>
        public void Refetch()
        {
            // Only the rendered output is invalidated. The bounding box and tile source retriever
            // stay the same.
            InvalidateRender();
        }
    }
}
