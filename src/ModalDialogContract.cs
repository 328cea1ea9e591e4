using System;

namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Allows a Contributor to open a ModalDialog apart of the hosting application
    /// </summary>
    public abstract class ModalDialogContract
    {
        /// <summary>
        /// Opens a dialog and provides a callback method for contributor logic to respond to closure of the dialog.
        /// </summary>
        /// <param name="title">The content to provide as the title for the dialog</param>
        /// <param name="content">The content to provide as the content for the dialog</param>
        /// <param name="closeCallback">The method that is called when the dialog is closed.</param>
        /// <returns>Returns true if the dialog is successufully opened, false if any mapping architecture contract implementations are out-of-date</returns>
        public abstract bool Open(string title, object content, Action<bool> closeCallback);

        /// <summary>
        /// Opens a dialog.
        /// </summary>
        /// <param name="title">The content to provide as the title for the dialog</param>
        /// <param name="content">The content to provide as the content for the dialog</param>
        /// <returns>Returns true if the dialog is successufully opened, false if any mapping architecture contract implementations are out-of-date</returns>
        public abstract bool Open(string title, object content);

        /// <summary>
        /// Opens a new dialog window and provides a callback method for contributor logic to respond to closure of the dialog.
        /// </summary>
        /// <param name="title">The content to provide as the title for the dialog</param>
        /// <param name="content">The content to provide as the content for the dialog</param>
        /// <param name="closeCallback">The method that is called when the dialog is closed.</param>
        /// <returns>Returns true if the dialog is successufully opened, false if any mapping architecture contract implementations are out-of-date</returns>
        internal abstract bool Open(object title, object content, Action<bool> closeCallback);

        /// <summary>
        /// Closes the dialog. Logic to handle whether to discard edits is handled within the hosting application
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Gets a value indicating whether the EditPin dialog is open.
        /// </summary>
        public abstract bool IsDialogOpen { get; }
    }
}
