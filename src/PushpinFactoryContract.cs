using Microsoft.Maps.MapControl;
using System;
using System.Windows;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Contract for a PushpinFactory.
    /// Note this type is only defined to show the public facing API for PushpinFactory.
    /// </summary>
    public abstract class PushpinFactoryContract
    {
        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        public abstract PointPrimitive CreateStandardPushpin(Location location);

        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="text">The text.</param>
        public abstract PointPrimitive CreateStandardPushpin(Location location, string text);

        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="renderIcon">The render icon.</param>
        public abstract PointPrimitive CreateStandardPushpin(Location location, Func<Entity, UIElement> renderIcon);

        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        public abstract PointPrimitive CreateMiniPushpin(Location location);

        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="renderIcon">The render icon.</param>
        public abstract PointPrimitive CreateMediaPushpin(Location location, Func<Entity, UIElement> renderIcon);

        /// <summary>
        /// Returns a PointPrimitive defined by a built in factory pushpin style
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="renderIcon">The render icon.</param>
        /// <param name="size">The size.</param>
        public abstract PointPrimitive CreateMediaPushpin(Location location, Func<Entity, UIElement> renderIcon, PushpinSize size);
    }
}
