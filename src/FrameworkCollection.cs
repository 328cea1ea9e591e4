using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// A collection that raises a notification when its items change.
    /// </summary>
    /// <typeparam name="T">The collection's item type.</typeparam>
    /// <typeparam name="U">The owner type.</typeparam>
    internal class FrameworkCollection<T, U> : IList<T>
    {
        /// <summary>
        /// This message is unused. Add and Insert silently ignore null items
        /// rather than throwing.
        /// </summary>
        private const string NullItemErrorMessage = "Cannot add a null item.";

        private readonly WeakReference _ownerReference;
        private Collection<T> _items = new Collection<T>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FrameworkCollection&lt;T, U&gt;"/> class.
        /// </summary>
        /// <param name="owner">The owner of this collection.</param>
        public FrameworkCollection(U owner)
        {
            // The owner is held weakly so the collection does not keep its owner alive. Owner
            // returns default(U) once the owner has been collected.
            _ownerReference = new WeakReference(owner);
        }

        private void ItemAdded(T item)
        {
            if (CollectionChanged != null)
            {
                // Each single-item change is reported with a one-element added list and a null
                // removed list.
                FrameworkCollectionChangedEventArgs<T> args = new FrameworkCollectionChangedEventArgs<T>(CreateCollection(item), null);

                CollectionChanged(this, args);
            }
        }

        private void EntityRemoved(T item)
        {
            if (CollectionChanged != null)
            {
                // Removals are reported with a null added list and a one-element removed list.
                // Handlers must check for null on both sides.
                FrameworkCollectionChangedEventArgs<T> args = new FrameworkCollectionChangedEventArgs<T>(null, CreateCollection(item));

                CollectionChanged(this, args);
            }
        }

        private static Collection<T> CreateCollection(T item)
        {
            Collection<T> result = new Collection<T>();

            result.Add(item);

            return result;
        }

        /// <summary>
        /// Gets the collection's owner.
        /// </summary>
        public U Owner
        {
            get
            {
                // Target may still become null after IsAlive returns true, in which case the cast
                // yields null for a reference type U.
                if (!_ownerReference.IsAlive)
                {
                    return default(U);
                }

                return (U)_ownerReference.Target;
            }
        }

        /// <summary>
        /// Occurs when the collection changes.
        /// </summary>
        public event EventHandler<FrameworkCollectionChangedEventArgs<T>> CollectionChanged;

        /// <summary>
        /// Gets the number of entities in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the FrameworkCollection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(T item)
        {
            // A null item is ignored without raising an event. A duplicate item throws, so every
            // item appears at most once.
            if (item != null)
            {
                if (_items.Contains(item))
                {
                    throw new ArgumentException("Cannot add an item that is already in the collection.");
                }

                _items.Add(item);
                ItemAdded(item);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            if (_items.Count > 0)
            {
                // The items are copied before clearing so the event can report everything removed.
                // Clearing an empty collection raises no event.
                Collection<T> removedItems = new Collection<T>();

                foreach (T item in _items)
                {
                    removedItems.Add(item);
                }

                _items.Clear();

                if (CollectionChanged != null)
                {
                    FrameworkCollectionChangedEventArgs<T> args = new FrameworkCollectionChangedEventArgs<T>(null, removedItems);

                    CollectionChanged(this, args);
                }
            }

        }

        /// <summary>
        /// Determines whether [contains] [the specified item].
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        /// <c>true</c> if [contains] [the specified item]; otherwise, <c>false</c>.
        /// </returns>
        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        /// <summary>
        /// Copies to the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">Index of the array.</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _items.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Removes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        public bool Remove(T item)
        {
            // The event is raised only when an item was actually removed. A missing item returns
            // false silently.
            bool removed = _items.Remove(item);

            if (removed)
            {
                EntityRemoved(item);
            }

            return removed;
        }

        /// <summary>
        /// Gets or sets the <see cref="T"/> at the specified index.
        /// </summary>
        /// <value>
        /// The <see cref="T"/>.
        /// </value>
        /// <param name="index">The index.</param>
        public T this[int index]
        {
            get
            {
                return _items[index];
            }
            set
            {
                T oldItem = _items[index];
                 
                // Setting null, or an item equal to the current one, leaves the slot unchanged
                // with no event. Putting an item that is already elsewhere in the collection
                // throws.
                if (value != null && !value.Equals(oldItem))
                {
                    if (_items.Contains(value))
                    {
                        throw new ArgumentException("Cannot insert an item that is already in the collection.");
                    }

                    _items[index] = value;

                    if (CollectionChanged != null)
                    {
                        // A replace is reported as one added item and one removed item in the same
                        // event.
                        FrameworkCollectionChangedEventArgs<T> args = new FrameworkCollectionChangedEventArgs<T>(CreateCollection(value), CreateCollection(oldItem));

                        CollectionChanged(this, args);
                    }
                }
            }
        }

        /// <summary>
        /// Indexes the of.
        /// </summary>
        /// <param name="item">The item.</param>
        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        /// <summary>
        /// Inserts at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        public void Insert(int index, T item)
        {
            // Insert follows the same rules as Add: null is ignored and a duplicate throws.
            if (item != null)
            {
                if (_items.Contains(item))
                {
                    throw new ArgumentException("Cannot insert an item that is already in the collection.");
                }

                _items.Insert(index, item);
                ItemAdded(item);
            }
        }

        /// <summary>
        /// Removes at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        public void RemoveAt(int index)
        {
            // The item is read before removal so the event can carry it. An out-of-range index
            // throws before anything changes.
            T removedItem = _items[index];
            _items.RemoveAt(index);
            EntityRemoved(removedItem);
        }

        #region IEnumerable<T> and IEnumerable
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns>An enumerator for the contents of this collection.</returns>
        protected IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion
    }
}
