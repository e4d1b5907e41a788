/*
 * Holds the text, font, alignment, trimming, wrapping and brush settings of a nine-grid source.
 * XML parsing fills the string attributes, and PostParseFixup then turns the alignment, trimming
 * and font-style strings into their typed properties. CopyToClone passes the typed settings and
 * palettes on to a clone.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace NationalInstruments.Core
{
    public class TextSource : NineGridSource
    {
        public TextSource()
            : base ()
        {
        }

        protected override NineGridSource Create()
        {
           return new TextSource();
        }

        [XmlAttribute("FontFamily")]
        public string FontFamily { get; set; }

        [XmlAttribute("FontStyle")]
        public string FontStyleString { get; set; }

        public SMFontStyles FontStyle { get; set; }

        [XmlAttribute("FontSize")]
        public float FontSize { get; set; }

        [XmlAttribute("Text")]
        public string Text { get; set; }

        [XmlAttribute("TextAlignment")]
        public string TextAlignmentString { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text content.
        /// </summary>
        public TextAlignment TextAlignment { get; set; }

        [XmlAttribute("TextTrimming")]
        public string TextTrimmingString { get; set; }

        public TextTrimming TextTrimming { get; set; }

        [XmlIgnore]
        public SMBrush Brush { get; set; }

        [XmlIgnore]
        public SMBrush BackgroundBrush { get; set; }

        [XmlAttribute("TextWrapping")]
        public bool TextWrapping { get; set; }

        public override void CopyToClone(NineGridSource clone)
        {
            base.CopyToClone(clone);
            // The clone must be a TextSource, or this cast throws InvalidCastException. Base state
            // is copied first, and Prototype then points the clone back at this instance.
            TextSource tClone = (TextSource)clone;
            tClone.Prototype = this;
            tClone.FontFamily = FontFamily;
            tClone.FontStyle = FontStyle;
            tClone.FontSize = FontSize;
            tClone.Text = Text;
            tClone.TextWrapping = TextWrapping;
            tClone.TextAlignment = TextAlignment;
            tClone.TextTrimming = TextTrimming;
            clone.LocalPalette = LocalPalette;
            clone.ThemePalette = ThemePalette;
        }

        /// <summary>
        /// Runs after the XML attributes are read, once the base fixup is done. Each string that
        /// Enum.TryParse rejects, including null, leaves its typed property unchanged.
        /// </summary>
        protected internal override void PostParseFixup()
        {
            base.PostParseFixup();

            TextAlignment textAlign = TextAlignment.Left;
            // Enum.TryParse matches names case-sensitively here, so "left" fails while "Left"
            // succeeds.
            if (Enum.TryParse(TextAlignmentString, out textAlign))
            {
                TextAlignment = textAlign;
            }
            TextTrimming textTrim = TextTrimming.CharacterEllipsis;
            if (Enum.TryParse(TextTrimmingString, out textTrim))
            {
                TextTrimming = textTrim;
            }
            SMFontStyles fontStyle = SMFontStyles.Normal;
            if (Enum.TryParse(FontStyleString, out fontStyle))
            {
                FontStyle = fontStyle;
            }
        }
    }
}
