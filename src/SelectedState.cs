namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Annotation to let the consumer know that a state is selected.
    /// </summary>
    public enum SelectedState
    {
        /// <summary>
        /// Not selected
        /// </summary>
        NotSelected,

        /// <summary>
        /// Selected
        /// </summary>
        Selected
    }
}
