/*
 * Lists the ways an entry can appear; NotAnimated is first, so it is the default value.
 */
namespace Microsoft.Maps.Core
{
    public enum EntryAnimation
    {
        NotAnimated,
        FadeIn,
        Grow
    }
}
