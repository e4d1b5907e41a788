using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// <para>Indicates how a user can interact with an axis.</para>
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames",
        Justification = "TODO")]
    [Flags]
    public enum ScaleInteractionMode
    {
        /// <summary>
        /// <para>Prevents interaction with the scale.</para>
        /// </summary>
        None = 0,

        /// <summary>
        /// <para>Enables interactive changes to the range of the scale.</para>
        /// </summary>
        EditRange = 0x1
    }
}
