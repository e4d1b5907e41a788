using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains extensions methods for working with the <see cref="Application"/> class.
    /// </summary>
    public static class ApplicationExtensions
    {
        /// <summary>
        /// Enumerates the runtime windows.
        /// </summary>
        /// <param name="application">The application containing the runtime windows.</param>
        public static IEnumerable<Window> FindAllRuntimeWindowsInApplication(this Application application)
        {
            // Windows is a non-generic collection, so Cast is needed before filtering. The query
            // is lazy and reads the window list each time it is enumerated, so windows opened or
            // closed in between change the result.
            return application.Windows.Cast<Window>().Where(w => w.IsRuntimeWindow());
        }

        /// <summary>
        /// Gets whether at least one base window in the application meets the condition.
        /// </summary>
        /// <param name="application">Application to query windows from.</param>
        /// <param name="filter">The condition windows are checked against.</param>
        /// <returns>Whether at least one base window in the application meets the condition.</returns>
        public static bool AnyBaseWindowsInApplication(this Application application, System.Func<BaseWindow, bool> filter)
        {
            // Only windows deriving from BaseWindow are offered to the filter; others are skipped
            // rather than failing. No matching windows gives false.
            return application.Windows.OfType<BaseWindow>().Any(filter);
        }
    }
}
