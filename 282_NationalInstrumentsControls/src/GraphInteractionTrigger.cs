using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Indicates which actions should cause the graph to perform the current interactive action.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames",
        Justification = "TODO")]
    [Flags]
    public enum GraphInteractionTrigger
    {
        /// <summary>
        /// Prevents any interaction from occurring.
        /// </summary>
        None = 0,
        /// <summary>
        /// Occurs only during the <see cref="MouseDown"/> event.
        /// </summary>
        MouseDown = 0x2,
        /// <summary>
        /// Occurs only during the <see cref="MouseUp"/> event.
        /// </summary>
        MouseUp = 0x4,
        /// <summary>
        /// Occurs only during the <see cref="MouseMove"/> event.
        /// </summary>
        MouseMove = 0x8
    }
}
