using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.FileTypes.RuntimeMenu
{ 
    /// <summary>
    /// A set of focus modifiers that can accompany a key stroke in a short cut key.
    /// </summary>
    [Flags]
    public enum ShortcutKeyModifiers
    {
        /// <summary>
        /// No modifiers.
        /// </summary>
        None = 0,

        /// <summary>
        /// Mac only.  Optional
        /// </summary>
        Option = 0x0001,

        /// <summary>
        /// Shift
        /// </summary>
        Shift = 0x0002,

        /// <summary>
        /// Caps Lock
        /// </summary>
        CapsLock = 0x0004,

        /// <summary>
        /// Mac Command  key, or PC Control key
        /// </summary>
        CommandKey = 0x0008,

        /// <summary>
        /// Mac Only Control key
        /// </summary>
        MacUnixControl = 0x0010,

        /// <summary>
        /// Windows only control
        /// </summary>
        PCControl = 0x0020,

        /// <summary>
        /// Linux, windows alt, mac command key
        /// </summary>
        Alt = 0x0040,

        /// <summary>
        /// Num pad
        /// </summary>
        NumericPad = 0x0080
    }
}
