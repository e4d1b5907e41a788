using System.Drawing;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

using System;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View
{
    /// <summary>
    /// Encapulates the font of the text.
    /// </summary>
    /// <remarks>
    /// This view is used to encapulate font of the text. It is used by Description, Label and FreePolygon.
    /// </remarks>
    internal class CurrentGenFontView
    {  

        private readonly LabVIEWFontTableElement _labviewFontTableElement;
        /// <summary>
        /// These names are numeric identifiers for the built-in LabVIEW fonts, not real font family
        /// names.
        /// </summary>
        const string ApplicationFontName = "0";
        const string SystemFontName = "1";
        const string DialogFontName = "2";
        
        /// <summary>
        /// Creates a Font object from the Text object. 
        /// </summary>
        /// <param name="text">The railroad text object.</param>
        /// <param name="vi">The VI to resolve the font.</param>
        public static CurrentGenFontView CreateFromText(Text text, VirtualInstrumentBase vi)
        {
            //if the text has more than one run, then we need to have multiple fonts
            //In this case the font view is null, but the font runs on the text
            //hold the necessary information.
            if (text.FontRuns.Count == 1)
            {
                // Only a single run maps to one font view; multi-run text returns null and keeps
                // its fonts on the runs.
                Color color = text.FontRuns[0].Color;
                return new CurrentGenFontView(vi.Fonts.GetFontFromFontTypeID(text.FontRuns[0].FontTypeID), color);
            }
            return null;
        }

         /// <summary>
        /// The constructor of the CurrentGenFontView object.
        /// </summary>
        /// <param name="labviewFontTableElement">The LabVIEW font..</param>
        public CurrentGenFontView(LabVIEWFontTableElement labviewFontTableElement, Color fontColor)
        {
            _labviewFontTableElement = labviewFontTableElement;
            Color = fontColor;
        }

        /// <summary>
        /// Determine if this font is a native LabVIEW font, or if this object is a user font.
        /// </summary>
        public bool IsLabVIEWFont
        {
            get
            {
                return Family == ApplicationFontName || Family == SystemFontName ||
                       Family == DialogFontName;
            }
        }

        private SMFontStyles SMFontStyle
        {
            get
            {
                // Only single-style values are mapped. Combined flags such as Bold with Underline
                // fall to Normal, and only Italic and None take Weight into account.
                switch (Style)
                {
                    case LabVIEWFontStyles.Strikeout:
                        return SMFontStyles.Strikethrough;
                    case LabVIEWFontStyles.Italic:
                        return Weight == LabVIEWFontWeight.Bold ? SMFontStyles.BoldItalic : SMFontStyles.Italic;
                    case LabVIEWFontStyles.Underline:
                        return SMFontStyles.Underline;
                    case LabVIEWFontStyles.None:
                        return Weight == LabVIEWFontWeight.Bold ? SMFontStyles.Bold : SMFontStyles.Normal;
                    default:
                        return SMFontStyles.Normal;
                }
            }
        }

        /// <summary>
        /// Converts to an instance of a SMFont.
        /// </summary>
        public SMFont SMFont
        {
            get
            {
                return new SMFont(Family, SMFontStyle, Size);
            }
        }

        /// <summary>
        /// The font name used to draw the text.
        /// </summary>
        public string Family
        {
            get
            {
                return _labviewFontTableElement.FontName;
            }
        }

        /// <summary>
        /// The size of font used to draw the text.
        /// </summary>
        public int Size
        {
            get
            {
                return _labviewFontTableElement.Size;
            }
        }

        /// <summary>
        /// The font style.
        /// </summary>
        public LabVIEWFontStyles Style
        {
            get
            {
                // Only the low four style bits are kept; higher bits are dropped before the enum
                // cast.
                return (LabVIEWFontStyles) (_labviewFontTableElement.Style & 15);
            }
        }

        /// <summary>
        /// The font weight.
        /// </summary>
        public LabVIEWFontWeight Weight
        {
            get
            {
                return (LabVIEWFontWeight) _labviewFontTableElement.Weight;
            }
        }

        /// <summary>
        /// The color of the font.
        /// </summary>
        public Color Color { get; private set; }
    }

    /// <summary>
    /// Encapsulates the mapping between Drawing.Color and SMColors.
    /// </summary>
    public static class ColorExtensions
    {
        /// <summary>
        ///This is an ARGB representation of the default font color. 
        /// </summary>
        public const int DefaultTextColorArbg = 0x7F000000;

        /// <summary>
        /// Convert the Color to an SMColor.
        /// </summary>
        public static SMColor ToSMColor(this Color color)
        {
            SMColor smColor;

            // Alpha is copied as well, so partly transparent colors stay transparent.
            smColor = new SMColor(color.A, color.R, color.G, color.B);
            return smColor;
        }

        /// <summary>
        /// Convert the Color to an SMBrush.
        /// </summary>
        public static SMBrush ToSMBrush(this Color color)
        {
            SMBrush smBrush;

            smBrush = new SMSolidColorBrush(color.A, color.R, color.G, color.B);
            return smBrush;
        }
    }
}
