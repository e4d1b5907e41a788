using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides low level access to whether a debugger is attached.  This is primarily used
    /// the MDE shim that facilitates unit testing.  Customers should not use this class.
    /// </summary>
    public static class PlatformDebuggerAttached
    {
        /// <summary>
        /// Backing store for IsAttached.
        /// </summary>
        public static bool? OverriddenAttachedState
        {
            get;
            set;
        }

        /// <summary>
        /// Gets a value indicating whether a debugger is attached.
        /// </summary>
        public static bool IsAttached
        {
            get 
            {
                // The first read caches the debugger state, so a debugger attached later is not
                // noticed unless the override is reset to null.
                if (!OverriddenAttachedState.HasValue)
                {
                    OverriddenAttachedState = Debugger.IsAttached;
                }

                return OverriddenAttachedState.Value;
            }
        }
    }
}
