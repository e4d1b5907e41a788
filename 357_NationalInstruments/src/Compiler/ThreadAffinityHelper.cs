/*
 * Maps a native-method threading restriction onto the compiler's thread affinity, so that code
 * restricted to the application main thread gets the user-interface affinity and other code gets
 * the standard one.
 */
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Converts NativeMethodThreadingRestriction to ThreadAffinity enum
    /// </summary>
    public static class ThreadAffinityHelper
    {
        /// <summary>
        /// Converts NativeMethodThreadingRestriction to ThreadAffinity enum.
        /// </summary>
        /// <param name="nativeThread">NativeMethodThreadingRestriction</param>
        /// <returns>ThreadAffinity enum</returns>
        public static ThreadAffinity ToThreadAffinity(this NativeMethodThreadingRestriction nativeThread)
        {
            // Only the two listed values are mapped; any other value, such as an integer cast to
            // the enum, falls out of the switch and reaches the exception below.
            switch (nativeThread)
            {
                case NativeMethodThreadingRestriction.ApplicationMainThread:
                    return ThreadAffinity.UserInterface;
                case NativeMethodThreadingRestriction.NotApplicationMainThread:
                    return ThreadAffinity.Standard;                
            }

            throw new InvalidOperationException("Unknown NativeMethodThreadingRestriction value.");
        }
    }
}
