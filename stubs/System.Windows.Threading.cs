// Stand-in for the browser plug-in UI runtime's Dispatcher (namespace System.Windows.Threading),
// which does not run here: it only tells whether the caller is on its thread.
using System.Threading;

namespace System.Windows.Threading
{
    /// <summary>
    /// Belongs to the thread that created it.
    /// </summary>
    public class Dispatcher
    {
        private readonly Thread _thread = Thread.CurrentThread;

        /// <summary>
        /// Returns true only on the thread that this dispatcher belongs to.
        /// </summary>
        public bool CheckAccess()
        {
            return Thread.CurrentThread == _thread;
        }
    }
}
