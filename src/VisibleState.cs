namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Annotation to let the consumer know that a state is visible.
    /// </summary>
    public enum VisibleState
    {
        /// <summary>
        /// Visible
        /// </summary>
        Visible,

        /// <summary>
        /// Hidden
        /// </summary>
        Hidden
    }
}
