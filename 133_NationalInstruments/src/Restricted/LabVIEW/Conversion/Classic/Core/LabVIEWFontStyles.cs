using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// The various combinations of styles a Font can possess.
    /// </summary>
    [Flags]
    public enum LabVIEWFontStyles
    {
        /// <summary>
        /// No Strikeout or Italic or Underline or Outline.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Text with a strikeout.
        /// </summary>
        Strikeout = 0x01,

        /// <summary>
        /// Italicized text.
        /// </summary>
        Italic = 0x02,

        /// <summary>
        /// Underlined text.
        /// </summary>
        Underline = 0x04,

        /// <summary>
        /// Outlined text.
        /// </summary>
        Outline = 0x08
    }
}
