/*
 * Tests that MapOverlay refuses a null element and any z-index one below MapZIndex.MinValue or one
 * above MaxValue, and keeps an in-range value such as 45 as given.
 */
using System;
using System.Windows;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    public class MapOverlayTests
    {
        [Fact]
        public void AnOverlayNeedsAnElementAndAZIndexInRange()
        {
            UIElement element = new UIElement();

            Assert.Throws<ArgumentNullException>(() => new MapOverlay(null));
            Assert.Throws<ArgumentOutOfRangeException>(() => new MapOverlay(element, MapZIndex.MinValue - 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new MapOverlay(element, MapZIndex.MaxValue + 1));
            Assert.Equal((MapZIndex)45, new MapOverlay(element, (MapZIndex)45).MapZIndex);
        }
    }
}
