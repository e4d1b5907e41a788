using System;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Event Argument class to store method call conversion results
    /// </summary>
    public class ExtFuncConvertedEventArgs : EventArgs
    {
        /// <summary>
        /// Access method call information from external conversion
        /// </summary>
        public MethodCall ConvertedMethodCall { get; private set; }

        /// <summary>
        /// Argument Constructor for storing method call information
        /// </summary>
        /// <param name="convertedMethodCall">Method Call</param>
        public ExtFuncConvertedEventArgs(MethodCall convertedMethodCall)
        {
            // Stored as passed with no null check, and the private setter means the converted call
            // cannot change after the event arguments are built, so every handler sees the same
            // result.
            ConvertedMethodCall = convertedMethodCall;
        }
    }
}
