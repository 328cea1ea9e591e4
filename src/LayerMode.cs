namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Enum describing several available kinds of layers
    /// </summary>
    public enum LayerMode
    {
        /// <summary>
        /// A standard layer with multiple entities
        /// </summary>
        MultipleEntities,
        /// <summary>
        /// A primary layer with a single entity
        /// </summary>
        SingleEntity,
        /// <summary>
        /// A temporary layer that can be added and removed as needed
        /// </summary>
        Temporary
    }
}
