using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Specifies the font styles that can be applied to text.
    /// </summary>
    [Flags]
    public enum SMFontStyles
    {
        /// <summary>
        /// The text should be normal.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// The text should be bold.
        /// </summary>
        Bold = 1,
        /// <summary>
        /// The text should be italic.
        /// </summary>
        Italic = 2,
        /// <summary>
        /// The text should be both bold and italic.
        /// </summary>
        BoldItalic = Bold | Italic,
        /// <summary>
        /// Underline and Strikethrough take the next free bits after Bold and Italic, so any of
        /// them can be combined with Bold, Italic or BoldItalic.
        /// </summary>
        Underline = 4,
        Strikethrough = 8
    } 
}
