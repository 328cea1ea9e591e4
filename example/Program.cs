using System;
using System.Windows;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;

namespace Example
{
    /// <summary>
    /// A tile source that addresses its tiles by level, x and y.
    /// </summary>
    public class GridTileSource : TilePrimitiveSource
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridTileSource"/> class.
        /// </summary>
        /// <param name="projection">The projection.</param>
        public GridTileSource(string projection)
            : base(256, 256, projection)
        {
        }

        /// <summary>
        /// Gets the tile URI.
        /// </summary>
        public override Uri GetTileUri(int tilePositionX, int tilePositionY, int tileLevel)
        {
            return new Uri(string.Format("http://localhost/tiles/{0}/{1}/{2}/{3}.png", Projection, tileLevel, tilePositionX, tilePositionY));
        }
    }

    /// <summary>
    /// An action that says hello.
    /// </summary>
    public class HelloContributor : Contributor
    {
        /// <summary>
        /// Does the work of the action.
        /// </summary>
        protected override void InvokeOverride()
        {
            Console.WriteLine("  invoke: hello from " + Text);
        }
    }

    /// <summary>
    /// Shows the library's jobs: a tile layer, a pushpin, an action and an overlay.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Console.WriteLine("Tile layer");
            TilePrimitive tiles = new TilePrimitive(projection => new GridTileSource(projection), new LocationRect(50, -10, 40, 10));
            Entity tileLayer = new Entity(tiles);
            tiles.PropertyChanged += (sender, e) => Console.WriteLine("  PropertyChanged: " + e.PropertyName);
            TilePrimitiveSource source = tiles.TileSourceRetriever("mercator");
            for (int x = 0; x < 3; x++)
            {
                Console.WriteLine("  tile " + x + ",1 at level 2: " + source.GetTileUri(x, 1, 2));
            }
            tiles.Opacity = 0.5;

            Console.WriteLine("Pushpin");
            PointPrimitive pushpin = new PointPrimitive(new Location(47.6, -122.3));
            Entity pushpinEntity = new Entity(pushpin);
            Print(pushpin.BoundingBox);
            pushpin.PropertyChanged += (sender, e) => Console.WriteLine("  PropertyChanged: " + e.PropertyName);
            pushpin.Location = new Location(40.7, -74.0);
            Print(pushpin.BoundingBox);
            pushpin.SelectedState = SelectedState.Selected;

            Console.WriteLine("Action");
            HelloContributor action = new HelloContributor { Text = "the map" };
            action.PreInvoke += (sender, e) => Console.WriteLine("  PreInvoke");
            action.PostInvoke += (sender, e) => Console.WriteLine("  PostInvoke");
            action.Invoke();

            Console.WriteLine("Overlay");
            MapOverlay overlay = new MapOverlay(new UIElement(), MapZIndex.Popup);
            Console.WriteLine("  z-index: " + overlay.MapZIndex + " (" + (int)overlay.MapZIndex + ")");
        }

        private static void Print(LocationRect box)
        {
            Console.WriteLine("  bounding box: north {0}, west {1}, south {2}, east {3}", box.North, box.West, box.South, box.East);
        }
    }
}
