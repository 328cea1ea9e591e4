namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Layer Icon Context
    /// </summary>
    public enum LayerIconContext
    {
        /// <summary>
        /// This icon is being used for the panel title
        /// </summary>
        PanelTitle,
        /// <summary>
        /// This icon is being used for the layer list
        /// </summary>
        LayerList
    }
}
