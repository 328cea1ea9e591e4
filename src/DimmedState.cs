namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Annotation to let the consumer know that a state is dimmed.
    /// </summary>
    public enum DimmedState
    {
        /// <summary>
        /// Not dimmed
        /// </summary>
        NotDimmed,

        /// <summary>
        /// Dimmed
        /// </summary>
        Dimmed
    }
}
