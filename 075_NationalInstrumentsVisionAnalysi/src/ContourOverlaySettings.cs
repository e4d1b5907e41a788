namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Represents a contour overlay settings object.
    /// </summary>
    [Serializable]
    public sealed class ContourOverlaySettings
    {
        /// <summary>
        /// All four fields are value types, so none needs a null check.
        /// </summary>
        private bool _overlay;
        private Rgb32Value _color;
        private uint _width;
        private bool _maintainWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourOverlaySettings"/> class.
        /// </summary>
        public ContourOverlaySettings() : this(false) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourOverlaySettings"/> class.
        /// </summary>
        /// <param name="overlay">A boolean that specifies whether or not to overlay the contours on the image.</param>
        public ContourOverlaySettings(bool overlay) : this(overlay, new Rgb32Value()) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ContourOverlaySettings"/> class.
        /// </summary>
        /// <param name="overlay">A boolean that specifies whether or not to overlay the contours on the image.</param>
        /// <param name="color">An Rgb32Value structure for the color of the contour.</param>
        public ContourOverlaySettings(bool overlay, Rgb32Value color) : this(overlay, color, 0, true) { }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ContourOverlaySettings"/> class.
        /// </summary>
        /// <param name="overlay">A boolean that specifies whether or not to overlay the contours on the image.</param>
        /// <param name="color">An Rgb32Value structure for the color of the contour.</param>
        /// <param name="width">A uint value that specifies the cotour width.</param>
        /// <param name="maintainWidth">A boolean that specifies whether the contour width should be maintained when the contours are overlaied.</param>
        public ContourOverlaySettings(bool overlay, Rgb32Value color, uint width, bool maintainWidth)
        {
            // The color is a value type and is copied in.
            _overlay = overlay;
            _color = color;
            _width = width;
            _maintainWidth = maintainWidth;
        }

        /// <summary>
        /// Returns a boolean that specifies whether or not to overlay the contours on the image
        /// </summary>
        /// <value>An boolean that specifies whether or not to overlay the contours on the image.</value>
        public bool Overlay
        {
            get
            {
                return _overlay;
            }

            set
            {
                _overlay = value;
            }
        }

        /// <summary>
        /// Returns an Rgb32Value structure for the color of the contour.
        /// </summary>
        /// <value>An Rgb32Value structure for the color of the contour.</value>
        public Rgb32Value Color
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
        /// Returns a uint value that specifies the contour width.
        /// </summary>
        /// <value>A uint value that specifies the cotour width.</value>
        public uint Width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }

        /// <summary>
        /// Returns a boolean that specifies whether the contour width should be maintained when the contours are overlaied.
        /// </summary>
        /// <value>A boolean that specifies whether the contour width should be maintained when the contours are overlaied.</value>
        public bool MaintainWidth
        {
            get
            {
                return _maintainWidth;
            }

            set
            {
                _maintainWidth = value;
            }
        }

        /// <summary>
        /// Determines whether the specified 
        /// <see cref="ContourOverlaySettings"/> is equal to this 
        /// <see cref="ContourOverlaySettings"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="ContourOverlaySettings"/> to compare 
        /// with this 
        /// <see cref="ContourOverlaySettings"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="ContourOverlaySettings"/> is equal to 
        /// this object; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(ContourOverlaySettings other)
        {
            // The color is compared through its own Equals. The other fields use value equality.
            return other != null
                && _maintainWidth == other._maintainWidth
                && _width == other._width
                && _color.Equals(other._color)
                && _overlay == other._overlay;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="ContourOverlaySettings"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="ContourOverlaySettings"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="ContourOverlaySettings"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            ContourOverlaySettings other = (ContourOverlaySettings)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="ContourOverlaySettings"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the four fields compared in Equals.
            return _overlay.GetHashCode()
                ^ _color.GetHashCode()
                ^ _width.GetHashCode()
                ^ _maintainWidth.GetHashCode();
        }

        /// <summary>
        /// Converts the 
        /// <see cref="ContourOverlaySettings"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="ContourOverlaySettings"/>.
        /// </returns>
        public override string ToString()
        {
            // Prints the four fields in declaration order.
            return "ContourOverlaySettings: overlay=" + _overlay + ", Color=" + _color + ", Width=" + _width + ", MaintainWidth=" + _maintainWidth;
        }
    }
}
