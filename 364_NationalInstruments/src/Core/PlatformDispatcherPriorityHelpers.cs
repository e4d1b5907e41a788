using System.Windows;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// These helping methods allow conversions between platform-specific dispatcher priorities and platform-agnostic dispatcher priorities.
    /// </summary>
    internal static class PlatformDispatcherPriorityHelpers
    {
        /// <summary>
        /// Converts a platform-agnostic dispatcher priority to a platform-specific typed instance.
        /// </summary>
        /// <param name="priority">The platform-agnostic dispatcher priority instance.</param>
		/// <returns>The platform-specific representation of the platform-agnostic dispatcher priority.</returns>
        internal static System.Windows.Threading.DispatcherPriority ToPlatformSpecificDispatcherPriority(this PlatformDispatcherPriority priority)
        {
            // A direct numeric cast, which relies on both enums using identical underlying values;
            // any value with no match passes through unchecked.
            return (System.Windows.Threading.DispatcherPriority) priority;
        }

		/// <summary>
        /// Converts a platform-specific dispatcher priority to a platform-agnostic dispatcher priority.
        /// </summary>
        /// <param name="priority">The platform-specific dispatcher priority instance.</param>
		/// <returns>The platform-agnostic dispatcher priority instance.</returns>
		internal static PlatformDispatcherPriority ToPlatformDispatcherPriority(this System.Windows.Threading.DispatcherPriority priority)
        {
            // The reverse numeric cast, under the same rule: every value must line up between the
            // two enums.
            return (PlatformDispatcherPriority) priority;
        }
    }
}
