using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for drawing text onto a color image.
    /// </summary>
    [System.Serializable]
    public sealed class DrawTextOptions
    {
        /// <summary>
        /// The forwarding constructors supply the defaults: Arial, 12 points, white, left aligned,
        /// and a new TextDecoration. Only the four-argument constructor stores fields, so change
        /// defaults in the constructors that forward to it.
        /// </summary>
        private string _fontName;
        private int _fontSize;
        private TextDecoration _textDecoration;
        private HorizontalTextAlignment _alignment;
        private FontColor _color;

        /// <summary>
        /// Gets and sets the color of the text that you draw.
        /// </summary>
        public FontColor Color
        {
            get
            {
                return _color;
            }

            set
            {
                _color = value;
            }
        }

        /// <summary>
        /// Gets and sets the alignment of each line in the text you draw with <see cref="ColorOperator.DrawText(Image, System.Collections.Generic.IEnumerable{string}, Tool, int, int, DrawTextOptions)"/>.
        /// </summary>
        public HorizontalTextAlignment Alignment
        {
            get
            {
                return _alignment;
            }

            set
            {
                _alignment = value;
            }
        }

        /// <summary>
        /// Gets and sets the text decoration to apply to the text you draw.
        /// </summary>
        public TextDecoration TextDecoration
        {
            get
            {
                return _textDecoration;
            }

            set
            {
                // Null is rejected, so the decoration is always set for Equals, GetHashCode and
                // the constructor's default.
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _textDecoration = value;
            }
        }

        /// <summary>
        /// Gets and sets the font size (in points) of the text that you draw.
        /// </summary>
        public int FontSize
        {
            get
            {
                return _fontSize;
            }

            set
            {
                _fontSize = value;
            }
        }

        /// <summary>
        /// Gets and sets the font name of the text that you draw.
        /// </summary>
        public string FontName
        {
            get
            {
                return _fontName;
            }

            set
            {
                _fontName = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="DrawTextOptions"/> class.
        /// </summary>
        public DrawTextOptions()
            : this("Arial", 12)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="DrawTextOptions"/> class.
        /// </summary>
        /// <param name="fontName">The name of a font on the system. For example, Arial.</param>
        /// <param name="fontSize">The font size that the characters in the text display.</param>
        public DrawTextOptions(string fontName, int fontSize)
            : this(fontName, fontSize, FontColor.White)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="DrawTextOptions"/> class.
        /// </summary>
        /// <param name="fontName">The name of a font on the system. For example, Arial.</param>
        /// <param name="fontSize">The font size that the characters in the text display.</param>
        /// <param name="color">The color of the text.</param>
        public DrawTextOptions(string fontName, int fontSize, FontColor color)
            : this(fontName, fontSize, color, HorizontalTextAlignment.Left)
        {
        }

        /// <summary>
        /// Initializes a new object of the <see cref="DrawTextOptions"/> class.
        /// </summary>
        /// <param name="fontName">The name of a font on the system. For example, Arial.</param>
        /// <param name="fontSize">The font size that the characters in the text display.</param>
        /// <param name="color">The color of the text.</param>
        /// <param name="alignment">The alignment method of the text.</param>
        public DrawTextOptions(string fontName, int fontSize, FontColor color, HorizontalTextAlignment alignment)
        {
            // Each options object gets its own TextDecoration, so changing one object's decoration
            // never affects another.
            _fontName = fontName;
            _fontSize = fontSize;
            _color = color;
            _alignment = alignment;
            _textDecoration = new TextDecoration();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(DrawTextOptions other)
        {
            // Font names compare with string ==, which is ordinal and case-sensitive, so "Arial"
            // and "arial" are different options. The decoration compares through object.Equals,
            // which uses TextDecoration's Equals.
            return other != null
                && _fontName == other._fontName
                && _fontSize == other._fontSize
                && _color == other._color
                && _alignment == other._alignment
                && object.Equals(_textDecoration, other._textDecoration);
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DrawTextOptions)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Every field Equals checks is also hashed, so equal options hash alike. XOR ignores
            // order, and equal field hashes cancel each other out.
            return _fontName.GetHashCode() ^ _fontSize.GetHashCode() ^ _color.GetHashCode() ^ _alignment.GetHashCode() ^ _textDecoration.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Prints only the font name and size. The size uses the current culture.
            return "DrawTextOptions: FontName=" + _fontName + ", FontSize=" + _fontSize.ToString(CultureInfo.CurrentCulture);
        }
    }
}
