/*
 * Exercises how a primitive relays mouse input from the UI elements it is told about, and how it
 * announces element creation, retirement and removal. Each test gets a fresh point, element and
 * entity from the constructor. MouseMove relays are counted in the shared _relayed field through
 * OnMouseMove. The tests fix four rules. An element registered twice relays each event once.
 * Handlers added after registration are still wired. Dropping the last subscriber unhooks the
 * element. Tile primitives refuse mouse subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Microsoft.Maps.Core;
using Microsoft.Maps.MapControl;
using Xunit;

namespace Tests
{
    public class PrimitiveInputTests
    {
        private readonly PointPrimitive _point = new PointPrimitive(new Location(1, 2));
        private readonly UIElement _element = new UIElement();
        private readonly Entity _entity;
        /// <summary>
        /// xUnit builds a new instance for each test, so this count starts at zero every time.
        /// </summary>
        private int _relayed;

        public PrimitiveInputTests()
        {
            _entity = new Entity(_point);
        }

        private void OnMouseMove(object sender, PrimitiveMouseEventArgs e)
        {
            _relayed++;
        }

        [Fact]
        public void MouseInputOnACreatedElementReachesEachSubscriberOnce()
        {
            List<string> seen = new List<string>();
            MouseEventArgs move = new MouseEventArgs();
            MouseButtonEventArgs button = new MouseButtonEventArgs();
            // A mismatch in sender, element or original arguments records "wrong" instead of
            // throwing inside the handler, so it surfaces in the final sequence comparison.
            EventHandler<PrimitiveMouseEventArgs> onMouse = (sender, e) =>
                seen.Add(sender == _point && e.Element == _element && e.OriginalEventArgs == move ? "mouse" : "wrong");
            EventHandler<PrimitiveMouseButtonEventArgs> onButton = (sender, e) =>
                seen.Add(sender == _point && e.Element == _element && e.OriginalEventArgs == button ? "button" : "wrong");
            _point.MouseEnter += onMouse;
            _point.MouseLeave += onMouse;
            _point.MouseMove += onMouse;
            _point.MouseMove += OnMouseMove;
            _point.NotifyElementCreated(_element, _entity);
            // Registering the same element twice must not hook it twice; the expected sequence has
            // each event only once.
            _point.NotifyElementCreated(_element, _entity);
            // These button handlers are added after the element is registered and must still
            // receive its events.
            _point.MouseLeftButtonDown += onButton;
            _point.MouseLeftButtonUp += onButton;

            _element.RaiseMouseEnter(move);
            _element.RaiseMouseLeave(move);
            _element.RaiseMouseMove(move);
            _element.RaiseMouseLeftButtonDown(button);
            _element.RaiseMouseLeftButtonUp(button);

            Assert.Equal(new[] { "mouse", "mouse", "mouse", "button", "button" }, seen);
            Assert.Equal(1, _relayed);
        }

        [Fact]
        public void ALastSubscriberLeavingUnhooksTheElement()
        {
            _point.NotifyElementCreated(_element, _entity);
            _point.MouseMove += OnMouseMove;
            // Removing the only MouseMove subscriber detaches the element, so the move raised next
            // is not counted.
            _point.MouseMove -= OnMouseMove;
            _element.RaiseMouseMove(new MouseEventArgs());
            _point.MouseMove += OnMouseMove;

            // Only this move, after resubscribing, adds to _relayed, which gives the expected 1.
            _element.RaiseMouseMove(new MouseEventArgs());

            Assert.Equal(1, _relayed);
        }

        [Fact]
        public void ARetiredElementStopsRelayingAndARemovedOneDoesNot()
        {
            UIElement retired = new UIElement();
            _point.MouseMove += OnMouseMove;
            _point.NotifyElementCreated(_element, _entity);
            _point.NotifyElementCreated(retired, _entity);

            // The expected count of 1 comes from the removed element, which keeps relaying; the
            // retired one stops.
            _point.NotifyElementRemoved(_element, _entity);
            _point.NotifyElementRetired(retired, _entity);
            _element.RaiseMouseMove(new MouseEventArgs());
            retired.RaiseMouseMove(new MouseEventArgs());

            Assert.Equal(1, _relayed);
        }

        [Fact]
        public void ElementChangesReachTheirSubscribersWithTheElementAndEntity()
        {
            List<string> seen = new List<string>();
            Func<string, EventHandler<PrimitiveElementChangeEventArgs>> record = name => (sender, e) =>
                seen.Add(sender == _point && e.Element == _element && e.Entity == _entity ? name : "wrong");
            _point.ElementCreated += record("created");
            _point.ElementRetired += record("retired");
            _point.ElementRemoved += record("removed");

            _point.NotifyElementCreated(_element, _entity);
            _point.NotifyElementRetired(_element, _entity);
            _point.NotifyElementRemoved(_element, _entity);

            Assert.Equal(new[] { "created", "retired", "removed" }, seen);
        }

        [Fact]
        public void ATilePrimitiveRefusesMouseSubscriptions()
        {
            // The retriever returns null because only construction is needed to check the
            // subscription refusal.
            TilePrimitive tiles = new TilePrimitive(projection => null, new LocationRect(1, 2, 3, 4));

            Assert.Throws<NotSupportedException>(() => tiles.MouseMove += OnMouseMove);
        }
    }
}
