/*
 * Checks the change notices and guards shared by primitives, using a point primitive. Each state
 * property raises PropertyChanged under its own name, and only when the value changes. MapZIndex
 * rejects -1 and 101 and ignores a write of its current value. The bounding box is cached and is
 * computed again only after the location moves.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;
using Xunit;

namespace Tests
{
    public class PrimitiveTests
    {
        [Fact]
        public void EachStateChangeRaisesPropertyChangedUnderItsName()
        {
            PointPrimitive point = new PointPrimitive(new Location(1, 2));
            List<string> changed = new List<string>();
            point.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            point.SelectedState = SelectedState.Selected;
            point.HighlightedState = HighlightedState.Highlighted;
            point.VisibleState = VisibleState.Hidden;
            point.DimmedState = DimmedState.Dimmed;
            // Setting Dimmed a second time changes nothing, so the list holds four names, not
            // five.
            point.DimmedState = DimmedState.Dimmed;

            Assert.Equal(new[] { "SelectedState", "HighlightedState", "VisibleState", "DimmedState" }, changed);
        }

        [Fact]
        public void MapZIndexRefusesValuesOutsideItsRangeAndIgnoresTheSameValue()
        {
            PointPrimitive point = new PointPrimitive(new Location(1, 2));
            List<string> changed = new List<string>();
            point.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Assert.Throws<ArgumentOutOfRangeException>(() => point.MapZIndex = (MapZIndex)(-1));
            Assert.Throws<ArgumentOutOfRangeException>(() => point.MapZIndex = (MapZIndex)101);
            // The test expects a new point to already hold MapZIndex.PointPrimitive, so this write
            // raises nothing. The two rejected writes raise nothing either.
            point.MapZIndex = MapZIndex.PointPrimitive;

            Assert.Empty(changed);
        }

        [Fact]
        public void BoundingBoxIsComputedAgainOnlyAfterTheGeometryChanges()
        {
            PointPrimitive point = new PointPrimitive(new Location(1, 2));
            LocationRect first = point.BoundingBox;

            // Assert.Same compares references, so a second read must return the cached box, not a
            // rebuilt one.
            Assert.Same(first, point.BoundingBox);
            point.Location = new Location(3, 4);
            Assert.NotSame(first, point.BoundingBox);
        }
    }
}
