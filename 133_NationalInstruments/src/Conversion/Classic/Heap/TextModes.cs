/*
 * Packs text mode options into one int: low bits for character, line and word modes, a two-bit
 * alignment field, then scrolling and display bits.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    [System.Flags]
    public enum TextModes : int
    {
        Character = 1,
        SingleLine = 2,
        Word = 4,
        /// <summary>
        /// Alignment is a field, not flags: Justify (48) equals Right with Center, so read it by
        /// masking with 48 and comparing.
        /// </summary>
        [ClassicSourceAttribute("//labview/components/LVManager/trunk/14.0/source/TextManager.h#3")]
        Left = 0,
        [ClassicSourceAttribute("//labview/components/LVManager/trunk/14.0/source/TextManager.h#3")]
        Right = 16,
        [ClassicSourceAttribute("//labview/components/LVManager/trunk/14.0/source/TextManager.h#3")]
        Center = 32,
        [ClassicSourceAttribute("//labview/components/LVManager/trunk/14.0/source/TextManager.h#3")]
        Justify = 48,
        VerticalScrollBar = 4096,
        HorizontalScrollBar = 8192,
        TinyScroll = 65536,
        Password = 131072,
        HexDump = 262144,
        HorizontalMargin = 8388608,
    }
}
