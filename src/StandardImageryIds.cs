namespace Microsoft.Maps.Core
{
    /// <summary>
    /// The StandardImageryIds used to specify the imagery to classify an Entity.
    /// </summary>
    public static class StandardImageryIds
    {
        /// <summary>
        /// The Aerial imagery id.
        /// </summary>
        public const string Aerial = "Aerial";
        /// <summary>
        /// The Road imagery id.
        /// </summary>
        public const string Road = "Road";
        /// <summary>
        /// The NativeBirdseye imagery id.
        /// </summary>
        public const string NativeBirdseye = "NativeBirdseye";
        /// <summary>
        /// The EnhancedBirdseye imagery id.
        /// </summary>
        public const string EnhancedBirdseye = "EnhancedBirdseye";
    }
}
