using System.Runtime.Serialization;
namespace Microsoft.Maps.Core
{
    /// <summary>
    /// Specifies the type of DistanceUnit.
    /// </summary>
    [DataContract]
    public enum DistanceUnit
    {
        /// <summary>
        /// Specifies the type of distance as miles.
        /// </summary>
        [EnumMember]
        Miles,
 
        /// <summary>
        /// Specifies the type of distance as kilo meters.
        /// </summary>
        [EnumMember]
        Kilometers
    }
}
