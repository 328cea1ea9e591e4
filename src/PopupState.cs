/*
 * Lists the popup states; Closed is first, so it is the default value.
 */
namespace Microsoft.Maps.Core
{
    public enum PopupState
    {
        Closed,
        Preview,
        Normal
    }
}
