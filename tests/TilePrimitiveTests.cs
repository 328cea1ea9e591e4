/*
 * Checks three things about a tile primitive. It hands back whatever its retriever builds for a
 * projection name. It keeps the bounding box it was given. It announces opacity changes and
 * refetches. The GridSource subclass builds tile addresses from projection, level and grid
 * position so the retrieved source can be checked.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;
using Xunit;

namespace Tests
{
    public class TilePrimitiveTests
    {
        private class GridSource : TilePrimitiveSource
        {
            public GridSource(string projection)
                : base(256, 256, projection)
            {
            }

            public override Uri GetTileUri(int tilePositionX, int tilePositionY, int tileLevel)
            {
                // Path order is projection, level, x, y: GetTileUri(5, 2, 3) under "mercator"
                // gives mercator/3/5/2.png.
                return new Uri(string.Format("http://localhost/{0}/{1}/{2}/{3}.png", Projection, tileLevel, tilePositionX, tilePositionY));
            }
        }

        [Fact]
        public void TheRetrieverGivesTheSourceThatComputesATilesAddress()
        {
            LocationRect box = new LocationRect(50, -10, 40, 10);
            TilePrimitive tiles = new TilePrimitive(projection => new GridSource(projection), box);

            TilePrimitiveSource source = tiles.TileSourceRetriever("mercator");

            Assert.Equal("http://localhost/mercator/3/5/2.png", source.GetTileUri(5, 2, 3).ToString());
            // The box passed to the constructor is expected back by reference, not copied.
            Assert.Same(box, tiles.BoundingBox);
        }

        [Fact]
        public void OpacityChangesAndRefetchesAreAnnounced()
        {
            TilePrimitive tiles = new TilePrimitive(projection => null, new LocationRect(1, 2, 3, 4));
            Entity entity = new Entity(tiles);
            List<string> changed = new List<string>();
            tiles.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // A write through the OpacityProperty key must still raise PropertyChanged named
            // "Opacity".
            tiles.SetValue(TilePrimitive.OpacityProperty, 0.5);

            Assert.Equal(new[] { "Opacity" }, changed);
            // Refetch is expected to cause exactly one render invalidation for the owning entity,
            // as counted by EntityTests.RenderInvalidations.
            Assert.Equal(1, EntityTests.RenderInvalidations(entity, tiles.Refetch));
        }
    }
}
