namespace Microsoft.Maps.Core
{
    /// <summary>
    /// PersistMode which determines how an item can persist
    /// </summary>
    public enum PersistMode
    {
        /// <summary>
        /// Persist the item for the current session only
        /// </summary>
        Session, 
        /// <summary>
        /// Persist the item cross session, as an IsolatedStorage Global setting
        /// </summary>
        CrossSession
    }
}
