namespace Microsoft.Maps.Core
{
    /// <summary>
    /// The StandardMapTypeIds used to specify MapType to classify an Entity.
    /// </summary>
    public static class StandardMapTypeIds
    {
        /// <summary>
        /// The Aerial MapType id.
        /// </summary>
        public const string Aerial = "a";
        /// <summary>
        /// The Auto MapType id.
        /// </summary>
        public const string Automatic = "auto";
        /// <summary>
        /// The BirdsEye MapType id.
        /// </summary>
        public const string Birdseye = "be";
        /// <summary>
        /// The Road MapType id.
        /// </summary>
        public const string Road = "r";
    }
}
