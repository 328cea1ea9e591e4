using Microsoft.Maps.Plugins;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Similar to IsolatedStorageSettings, this provides a view into the data stored in the PluginIsolatedStorageManager.
    /// </summary>
    public abstract class PluginIsolatedStorageSettings : IDictionary<string, object>, IDictionary
    {
        /// <summary>
        /// This is effectively a dictionary of all the values stored for this plugin in this consumer
        /// </summary>
        protected abstract Dictionary<string, object> InnerRepresentation { get; }

        #region IDictionary<string,object> Members

        /// <summary>
        /// Determines whether the containing PluginSpecificIsolatedStorageManager is isolated or backed by a file
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is backed by file; otherwise, <c>false</c>.
        /// </value>
        public abstract bool IsBackedByFile
        {
            get;
        }

        /// <summary>
        /// Gets the count of items this plugin has saved in Isolated Storage.
        /// </summary>
        /// <value>
        /// The count.
        /// </value>
        public abstract int Count
        {
            get;
        }

        /// <summary>
        /// Gets the keys.
        /// </summary>
        /// <value>
        /// The keys.
        /// </value>
        public abstract ICollection Keys
        {
            get;
            
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>
        /// The values.
        /// </value>
        public abstract ICollection Values
        {
            get;
            
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Object"/> with the specified key.
        /// </summary>
        /// <value>
        /// The <see cref="System.Object"/>.
        /// </value>
        /// <param name="key">The key.</param>
        public abstract object this[string key] { get; set; }

        /// <summary>
        /// Adds the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public abstract void Add(string key, object value);

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public abstract void Clear();

        /// <summary>
        /// Determines whether this instance contains the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains the specified key; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool Contains(string key);

        /// <summary>
        /// Removes the specifed key.
        /// </summary>
        /// <param name="key">The key.</param>
        public abstract bool Remove(string key);


        /// <summary>
        /// Invokes the saving to file mechanism.
        /// </summary>
        public abstract void Save();

        /// <summary>
        /// Attempts to get a value.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public abstract bool TryGetValue<T>(string key, out T value);

        #endregion

        /// <summary>
        /// Validates the key is not null.  Throws an exception if key is null.
        /// </summary>
        /// <param name="key">The key.</param>
        protected static void CheckNullKey(object key)
        {
            // Every non-generic IDictionary entry point and the generic key lookups call this
            // first, so a null key fails with ArgumentNullException instead of whatever the inner
            // dictionary would throw.
            if (key == null)
            {
                throw new ArgumentNullException("key", "parameter is null");
            }
        }

        #region ICollection Members

        bool ICollection.IsSynchronized
        {
            get { 
                // The ICollection and IDictionary members below all forward to
                // InnerRepresentation, so they see the same data as the abstract members only if
                // implementers keep the two in step.
                return ((ICollection)this.InnerRepresentation).IsSynchronized;
            }
        }

        object ICollection.SyncRoot
        {
            get {
                return ((ICollection)this.InnerRepresentation).SyncRoot; 
            }
        }

        #endregion

        #region IDictionary Members

        bool IDictionary.IsFixedSize
        {
            get { 
                return ((IDictionary)this.InnerRepresentation).IsFixedSize;                
            }
        }

        /// <summary>
        /// This copies straight from the inner dictionary. It does not pass through any overridden
        /// members.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.InnerRepresentation).CopyTo(array, index);
        }

        bool IDictionary.IsReadOnly
        {
            get {
                return ((IDictionary)this.InnerRepresentation).IsReadOnly;
            }
        }

        object IDictionary.this[object key]
        {
            get
            {
                CheckNullKey(key);

                return ((IDictionary)this.InnerRepresentation)[key];
            }
            // The setter skips CheckNullKey, so a null key here reaches the inner dictionary
            // directly.
            set
            {
                ((IDictionary)this.InnerRepresentation)[key] = value;
            }
        }

        void IDictionary.Remove(object key)
        {
            CheckNullKey(key);

            ((IDictionary)this.InnerRepresentation).Remove(key);
        }

        /// <summary>
        /// The enumerator walks the inner dictionary. Changing the settings during enumeration
        /// invalidates it, as with Dictionary.
        /// </summary>
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            IDictionary dic = this.InnerRepresentation;

            return dic.GetEnumerator();
        }

        void IDictionary.Add(object key, object value)
        {
            CheckNullKey(key);

            ((IDictionary)this.InnerRepresentation).Add(key, value);
        }

        bool IDictionary.Contains(object key)
        {
            CheckNullKey(key);

            return ((IDictionary)this.InnerRepresentation).Contains(key);
        }

        #endregion

        #region ICollection<KeyValuePair<string,object>> Members

        /// <summary>
        /// The generic pair-based members skip the null-key check and go straight to the inner
        /// dictionary.
        /// </summary>
        bool ICollection<KeyValuePair<string, object>>.Remove(KeyValuePair<string, object> item)
        {
            return ((ICollection<KeyValuePair<string, object>>)this.InnerRepresentation).Remove(item);
        }

        void ICollection<KeyValuePair<string, object>>.CopyTo(KeyValuePair<string, object>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<string, object>>)this.InnerRepresentation).CopyTo(array, arrayIndex);
        }

        bool ICollection<KeyValuePair<string, object>>.IsReadOnly
        {
            get {
                return ((ICollection<KeyValuePair<string, object>>)this.InnerRepresentation).IsReadOnly;
            }
        }

        bool ICollection<KeyValuePair<string, object>>.Contains(KeyValuePair<string, object> item)
        {
            return ((ICollection<KeyValuePair<string, object>>)this.InnerRepresentation).Contains(item);
        }

        void ICollection<KeyValuePair<string, object>>.Add(KeyValuePair<string, object> item)
        {
            ((ICollection<KeyValuePair<string, object>>)this.InnerRepresentation).Add(item);
        }

        #endregion

        #region IDictionary<string,object> Members

        /// <summary>
        /// Unlike the abstract TryGetValue&lt;T&gt;, this overload returns the stored object
        /// without any type conversion.
        /// </summary>
        bool IDictionary<string, object>.TryGetValue(string key, out object value)
        {
            CheckNullKey(key);

            return ((IDictionary<string, object>)this.InnerRepresentation).TryGetValue(key, out value);
        }

        bool IDictionary<string, object>.ContainsKey(string key)
        {
            CheckNullKey(key);

            return ((IDictionary<string, object>)this.InnerRepresentation).ContainsKey(key);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<string, object>>)this.InnerRepresentation).GetEnumerator();
        }

        IEnumerator<KeyValuePair<string, object>> IEnumerable<KeyValuePair<string, object>>.GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<string, object>>)this.InnerRepresentation).GetEnumerator();
        }

        /// <summary>
        /// Keys and Values here are the typed collections from the inner dictionary. The public
        /// Keys and Values are left to implementers.
        /// </summary>
        ICollection<object> IDictionary<string, object>.Values
        {
            get {
                return ((IDictionary<string, object>)this.InnerRepresentation).Values;
            }
        }

        ICollection<string> IDictionary<string, object>.Keys
        {
            get {
                return ((IDictionary<string, object>)this.InnerRepresentation).Keys;
            }
        }

        #endregion
    }
}
