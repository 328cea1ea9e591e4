/*
 * Lists the panel display modes; Normal is first, so it is the default value.
 */
namespace Microsoft.Maps.Core
{
    public enum PanelMode
    {
        Normal,
        Expanded,
        Collapsed
    }
}
