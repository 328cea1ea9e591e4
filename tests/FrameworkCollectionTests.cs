/*
 * Tests FrameworkCollection's CollectionChanged event. The handler records each change as "+added
 * -removed", with a null list written as empty, so each expected string spells out one event.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    public class FrameworkCollectionTests
    {
        private readonly FrameworkCollection<string, object> _items = new FrameworkCollection<string, object>(new object());
        private readonly List<string> _changes = new List<string>();

        public FrameworkCollectionTests()
        {
            _items.CollectionChanged += (sender, e) => _changes.Add(
                "+" + (e.AddedItems == null ? string.Empty : string.Join(",", e.AddedItems)) +
                " -" + (e.RemovedItems == null ? string.Empty : string.Join(",", e.RemovedItems)));
        }

        [Fact]
        public void EachChangeReportsItsAddedAndRemovedItems()
        {
            _items.Add("a");
            _items.Insert(0, "b");
            // Assigning to an index replaces the item: "+c -b" reports the new item added and the
            // old one removed in a single event.
            _items[0] = "c";
            _items.Remove("a");
            _items.Add("d");
            _items.RemoveAt(0);
            _items.Add("e");
            // Clear reports every remaining item in one event, in their order: "+ -d,e".
            _items.Clear();

            Assert.Equal(new[] { "+a -", "+b -", "+c -b", "+ -a", "+d -", "+ -c", "+e -", "+ -d,e" }, _changes);
        }

        [Fact]
        public void NullsAreIgnoredDuplicatesRefusedAndNoOpsSilent()
        {
            // Clearing an empty collection raises nothing, since the expected list starts at "+a
            // -".
            _items.Clear();
            _items.Add(null);
            _items.Insert(0, null);
            _items.Add("a");
            _items.Add("b");
            // Adding or inserting null, and assigning null to an index, records no event. Count
            // staying 2 shows that "a" was not removed by the null assignment.
            _items[0] = null;
            _items.Remove("z");

            // A duplicate is refused through Add, Insert and the indexer alike, and none of the
            // refusals is recorded as a change.
            Assert.Throws<ArgumentException>(() => _items.Add("a"));
            Assert.Throws<ArgumentException>(() => _items.Insert(0, "a"));
            Assert.Throws<ArgumentException>(() => _items[1] = "a");
            Assert.Equal(new[] { "+a -", "+b -" }, _changes);
            Assert.Equal(2, _items.Count);
        }
    }
}
