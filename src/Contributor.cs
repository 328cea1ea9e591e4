using System;
using System.ComponentModel;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// A Contributor is something that handles an Action. Implementations could be a Custom Action, Command, or something else.
    /// </summary>
    public abstract class Contributor : INotifyPropertyChanged
    {
        private string _text;
        private bool _isEnabled = true;
        /// <summary>
        /// Occurs before invoking.
        /// </summary>
        public event EventHandler PreInvoke;
        /// <summary>
        /// Occurs after invoking.
        /// </summary>
        public event EventHandler PostInvoke;
        /// <summary>
        /// Invokes this instance.
        /// </summary>
        public void Invoke()
        {
            // Handlers run in a fixed order: PreInvoke, then InvokeOverride, then PostInvoke. If
            // InvokeOverride throws, PostInvoke is not raised, so listeners must not rely on it
            // always following PreInvoke.
            NotifyPreInvoke();
            InvokeOverride();
            NotifyPostInvoke();
        }
        /// <summary>
        /// Invokes this instance.
        /// </summary>
        protected abstract void InvokeOverride();
        /// <summary>
        /// Gets or sets the text that will be passed to the parent ToggleButton.
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                // Assigning the same string raises no PropertyChanged, so rebinding an unchanged
                // Text costs nothing.
                if (_text != value)
                {
                    _text = value;
                    NotifyPropertyChanged("Text");
                }
            }
        }
        /// <summary>
        /// Gets or sets whether the action is enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool IsEnabled
        {
            get
            {
                return _isEnabled;
            }
            set
            {
                // PropertyChanged is raised only on a real change. The field starts at true,
                // matching the DefaultValue attribute.
                if (_isEnabled != value)
                {
                    _isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }
        /// <summary>
        /// Occurs when a Property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Notifies the pre invoke.
        /// </summary>
        internal void NotifyPreInvoke()
        {
            // The handler is copied before the check for the same reason as in
            // NotifyPropertyChanged.
            EventHandler handler = PreInvoke;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Notifies the post invoke.
        /// </summary>
        internal void NotifyPostInvoke()
        {
            EventHandler handler = PostInvoke;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
