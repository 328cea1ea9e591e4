/*
 * Tests how an Entity holds its Primitive: it relays render invalidation, detaches a replaced
 * primitive, refuses one owned by another entity and refuses null. Render relays arrive through
 * the static Entity.RenderInvalidated event, which RenderInvalidations counts for a single entity.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;
using Xunit;

namespace Tests
{
    public class EntityTests
    {
        private static PointPrimitive NewPoint()
        {
            return new PointPrimitive(new Location(1, 2));
        }

        /// <summary>
        /// Counts the Entity.RenderInvalidated events that the action raises with the entity as sender.
        /// </summary>
        internal static int RenderInvalidations(Entity entity, Action action)
        {
            int relayed = 0;
            // RenderInvalidated is static and shared by every entity, so filtering on the sender
            // counts only the relays for this entity.
            EventHandler onRender = (sender, e) => { if (sender == entity) relayed++; };
            Entity.RenderInvalidated += onRender;
            try
            {
                action();
            }
            finally
            {
                // Removing the handler in finally keeps it from adding to other tests' counts,
                // even when the action throws.
                Entity.RenderInvalidated -= onRender;
            }

            return relayed;
        }

        [Fact]
        public void PrimitiveRenderInvalidationIsRelayedWithTheEntityAsSender()
        {
            PointPrimitive point = NewPoint();
            Entity entity = new Entity(point);

            Assert.Equal(1, RenderInvalidations(entity, point.InvalidateRender));
        }

        [Fact]
        public void ReplacingThePrimitiveDetachesTheOldOneAndShowsItToPropertyChangedHandlers()
        {
            PointPrimitive oldPoint = NewPoint();
            PointPrimitive newPoint = NewPoint();
            Entity entity = new Entity(oldPoint);
            List<Primitive> seen = new List<Primitive>();
            // The handler reads OldPrimitive while PropertyChanged is being raised. The seen list
            // holding only oldPoint, plus the later Null check, shows it is set during the event
            // and cleared afterwards.
            entity.PropertyChanged += (sender, e) => seen.Add(entity.OldPrimitive);

            entity.Primitive = newPoint;

            // Zero relays show that the old primitive's invalidation no longer reaches the entity
            // once it has been replaced.
            Assert.Equal(0, RenderInvalidations(entity, oldPoint.InvalidateRender));
            Assert.Equal(new Primitive[] { oldPoint }, seen);
            Assert.Null(entity.OldPrimitive);
            Assert.Null(oldPoint.Entity);
        }

        [Fact]
        public void APrimitiveAnotherEntityIsRefusedStaysWithItsOwner()
        {
            PointPrimitive p1 = NewPoint();
            PointPrimitive p2 = NewPoint();
            Entity e1 = new Entity(p1);
            Entity e2 = new Entity(p2);

            Assert.Throws<InvalidOperationException>(() => e1.Primitive = p2);

            // The refused assignment changes neither owner: e1 keeps p1 and p2 stays with e2. The
            // next line shows that an entity with no primitive is refused p2 as well.
            Assert.Same(p1, e1.Primitive);
            Assert.Same(e1, p1.Entity);
            Assert.Same(e2, p2.Entity);
            Assert.Throws<InvalidOperationException>(() => new Entity().Primitive = p2);
        }

        [Fact]
        public void ANullPrimitiveIsRefusedByTheConstructor()
        {
            Assert.Throws<ArgumentNullException>(() => new Entity(null));
        }
    }
}
