using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An enum representing the possible directions that the parameter
    /// call can operate in.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum ParameterCallDirection
    {
        /// <summary>
        ///  Not a valid argument direction.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Data flows into the parameter call.
        /// </summary>
        Input = 0x1,
        /// <summary>
        /// Data flows out of the parameter call.
        /// </summary>
        Output = 0x2,
        /// <summary>
        /// Two-way data flow, in and out of the parameter call.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Passthrough", Justification = "TODO")]
        Passthrough = Input | Output,
    }
}
