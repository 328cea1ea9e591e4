/*
 * Checks that moving a point primitive raises its own Location change notice and makes the owning
 * entity raise the static position event exactly once. It also checks that the bounding box,
 * collapsed onto the point, follows the new coordinates.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;
using Xunit;

namespace Tests
{
    public class PointPrimitiveTests
    {
        [Fact]
        public void MovedPointRelaysItsPositionThroughTheEntityAndReportsTheNewBoundingBox()
        {
            PointPrimitive point = new PointPrimitive(new Location(47.6, -122.3));
            Entity entity = new Entity(point);
            List<string> changed = new List<string>();
            point.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            int relayed = 0;
            // PositionInvalidated is static, so the handler counts only events whose sender is
            // this entity and ignores any other entity.
            EventHandler onPosition = (sender, e) => { if (sender == entity) relayed++; };
            Entity.PositionInvalidated += onPosition;

            Assert.Equal(SelectedState.NotSelected, point.SelectedState);
            AssertBox(47.6, -122.3, point.BoundingBox);

            try
            {
                point.Location = new Location(40.7, -74.0);
            }
            finally
            {
                // Unsubscribing in finally keeps the static handler from outliving this test even
                // if the assignment throws.
                Entity.PositionInvalidated -= onPosition;
            }

            Assert.Contains("Location", changed);
            Assert.Equal(1, relayed);
            AssertBox(40.7, -74.0, point.BoundingBox);
        }

        private static void AssertBox(double latitude, double longitude, LocationRect box)
        {
            // A point's box has no extent: for 47.6, -122.3 the expected North, West, South, East
            // are 47.6, -122.3, 47.6, -122.3.
            Assert.Equal(new[] { latitude, longitude, latitude, longitude }, new[] { box.North, box.West, box.South, box.East });
        }
    }
}
