using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Describes how a data item is used
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    [Flags]
    public enum DataItemUsage
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Call
        /// </summary>
        Call = 1,

        /// <summary>
        /// Binding
        /// </summary>
        Binding = 2,
    }
}
