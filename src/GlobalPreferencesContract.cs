using System;
using System.ComponentModel;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Contract for a GlobalPreferencesManager.
    /// Note this type is only defined to show the public facing API for GlobalPreferencesManager.
    /// </summary>
    public abstract class GlobalPreferencesContract : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Sets a value in either both this session, the cross session, or only this session
        /// according to the PersistMode parameter.
        /// </summary>
        /// <param name="key">string name of the property</param>
        /// <param name="value">property value</param>
        /// <param name="persist">a PersistMode, either Session or Session+CrossSession (Global)</param>
        public abstract void SetValue(string key, object value, PersistMode persist);

        /// <summary>
        /// Gets the value of key in sessionPreferences first, then globalPreferences second
        /// </summary>
        /// <param name="key">The key whose value should be gotten</param>
        /// <returns>The value requested</returns>
        public abstract object GetValue(string key);

        /// <summary>
        /// Attempts to get the value, first looks at SessionPrefereces, then at globalPreferences
        /// </summary>
        /// <param name="key">key to use to look through the preferences</param>
        /// <param name="value">output the object that was found</param>
        /// <returns>true if object was found, false otherwise.</returns>
        public abstract bool TryGetValue(string key, out object value);

        /// <summary>
        /// Notify all listeners that there was a change to one of the properties.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // The delegate field is read once, so a concurrent unsubscribe cannot null it between
            // the check and the call.
            PropertyChangedEventHandler handler = _propertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// An event handler for notifying listeners when a property change has been made.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Subscription uses a lock-free compare-and-swap loop. If another thread changes
                // the delegate between the read and the swap, CompareExchange returns the newer
                // value and the combine is retried on it, so no handler is lost.
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler handler;
                do
                {
                    handler = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler);
                }
                while (oldHandler != handler);
            }
            remove
            {
                // Removal retries the same way. Removing a handler that is not subscribed leaves
                // the delegate unchanged.
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler handler;
                do
                {
                    handler = oldHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(handler, value);
                    oldHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, handler);
                }
                while (oldHandler != handler);
            }
        }
    }
}
