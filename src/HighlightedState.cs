namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Annotation to let the consumer know that a state is highlighted.
    /// </summary>
    public enum HighlightedState
    {
        /// <summary>
        /// Not highlighted
        /// </summary>
        NotHighlighted,

        /// <summary>
        /// Highlighted
        /// </summary>
        Highlighted
    }
}
