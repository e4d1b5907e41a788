using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enum used to specify the DPI of an DPI-dependent image resource. Template images are DPI-independent.
    /// </summary>
    [Flags]
    public enum ImageDpi
    {
        /// <summary>
        /// Empty, no image.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// 96dpi image.
        /// </summary>
        Image96Dpi = 0x1,

        /// <summary>
        /// 144dpi image.
        /// </summary>
        Image144Dpi = 0x2,

        /// <summary>
        /// 64dpi image.
        /// </summary>
        Image64Dpi = 0x4,

        /// <summary>
        /// 192dpi image.
        /// </summary>
        Image192Dpi = 0x8,

        /// <summary>
        /// 384dpi image.
        /// </summary>
        Image384Dpi = 0x10,

        /// <summary>
        /// 576dpi image.
        /// </summary>
        Image576Dpi = 0x20,

        /// <summary>
        /// All dpi.
        /// </summary>
        AllDpi = 0xFF,
    }
}
