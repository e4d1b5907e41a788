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
                // When no override is set, the live debugger state is read each time.
                if (!OverriddenAttachedState.HasValue)
                {
                    return Debugger.IsAttached;
                }

                return OverriddenAttachedState.Value;
            }
        }
    }
}
