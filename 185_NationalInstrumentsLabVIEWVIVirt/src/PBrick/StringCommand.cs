using System;
using System.Linq;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// String commands understood by the LEGO NXT firmware.
    /// </summary>
    /// <threadsafety static="true" />
    public enum StringCommand
    {
        /// <summary>
        /// Invalid command
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Get the string size param
        /// </summary>
        GetSize = 1,

        /// <summary>
        /// Add two strings.
        /// </summary>
        Add = 2,

        /// <summary>
        /// Compare left to right string.
        /// </summary>
        Compare = 3,

        /// <summary>
        /// Duplicate the input string.
        /// </summary>
        Duplicate = 5,

        /// <summary>
        /// Convert value to string.
        /// </summary>
        ValueToString = 6,

        /// <summary>
        /// Convert string to value.
        /// </summary>
        StringToValue = 7,

        /// <summary>
        /// Strip double quotes from input string.
        /// </summary>
        Strip = 8
    }
}
