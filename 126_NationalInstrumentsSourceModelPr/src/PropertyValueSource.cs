using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Specifies the source of the property value.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    public enum PropertyValueSource
    {
        /// <summary>
        /// Represents a local value.
        /// </summary>
        LocalValue = 0x1,

        /// <summary>
        /// Represents a binding value.
        /// </summary>
        Binding = 0x2,

        /// <summary>
        /// Represents a resource value.
        /// </summary>
        Resource = 0x4,
    }
}
