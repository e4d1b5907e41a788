using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// Useful extensions and shorthand methods
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal static class Extensions
    {
        /// <summary>
        /// Checks for a non-null handler and if it passes, calls it.
        /// </summary>
        public static void Raise(this Action handler)
        {
            // Invoking a null delegate throws, and an event with no subscribers is null, so
            // raising one becomes a no-op.
            if (handler != null)
                handler();
        }

        /// <summary>
        /// The same null check for EventHandler events such as those in DiscoveryManager.
        /// </summary>
        public static void Raise(this EventHandler handler, object sender, EventArgs e)
        {
            if (handler != null)
                handler(sender, e);
        }
    }
}
