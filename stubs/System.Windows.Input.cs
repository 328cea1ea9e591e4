// Stand-in for the browser plug-in UI runtime's mouse event types (namespace System.Windows.Input),
// which does not run here. The host's input system fills them; the library only passes them on.
namespace System.Windows.Input
{
    /// <summary>
    /// Handles a mouse event.
    /// </summary>
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    /// <summary>
    /// Handles a mouse button event.
    /// </summary>
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

    /// <summary>
    /// Data of a mouse event.
    /// </summary>
    public class MouseEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Data of a mouse button event.
    /// </summary>
    public class MouseButtonEventArgs : MouseEventArgs
    {
    }
}
