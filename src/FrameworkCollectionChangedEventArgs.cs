using System;
using System.Collections.Generic;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Event arguments for the CollectionChanged event.
    /// </summary>
    /// <typeparam name="T">The collection item type.</typeparam>
    internal class FrameworkCollectionChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FrameworkCollectionChangedEventArgs{T}" /> class.
        /// </summary>
        /// <param name="addedItems">The items added to the changed collection.</param>
        /// <param name="removedItems">The items removed from the changed collection.</param>
        public FrameworkCollectionChangedEventArgs(ICollection<T> addedItems, ICollection<T> removedItems)
        {
            // Either list may be null. Callers that build these args pass null for the side with
            // no items, never an empty list.
            AddedItems = addedItems;
            RemovedItems = removedItems;
        }

        /// <summary>
        /// Gets the collection of items added to the modified collection.
        /// </summary>
        public ICollection<T> AddedItems { get; private set; }

        /// <summary>
        /// Gets the collection of items removed from the modified collection.
        /// </summary>
        public ICollection<T> RemovedItems { get; private set; }
    }
}
