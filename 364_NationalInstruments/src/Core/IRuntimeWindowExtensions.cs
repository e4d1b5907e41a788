using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for IRuntimeWindow.
    /// </summary>
    public static class IRuntimeWindowExtensions
    {
        /// <summary>
        /// Gets whether this window is a runtime window or not.
        /// </summary>
        /// <param name="window">The window.</param>
        public static bool IsRuntimeWindow(this Window window)
        {
            // A null window is not a runtime window; otherwise it counts as one if any
            // IRuntimeWindow service found on it reports IsRuntimeWindow.
            return window != null && window.QueryService<IRuntimeWindow>().Any(i => i.IsRuntimeWindow);
        }
    }
}
