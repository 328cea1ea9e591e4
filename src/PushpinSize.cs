namespace Microsoft.Maps.Core
{
    /// <summary>
    /// The size of a pushpin.
    /// </summary>
    public enum PushpinSize
    {
        /// <summary>
        /// A pushpin with a fixed standard size.
        /// </summary>
        Standard,

        /// <summary>
        /// A pushpin that will resize based on its content.
        /// </summary>
        SizeToContent
    }
}
