using System.Globalization;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies information about a color in an <see cref="ColorPattern"/>.
    /// </summary>
    [System.Serializable]
    public sealed class ColorInformation
    {
        /// <summary>
        /// Information is never null: the parameterless constructor creates it, and every other
        /// path goes through the setter, which rejects null.
        /// </summary>
        private int _saturation;
        private System.Collections.ObjectModel.Collection<double> _information;

        /// <summary>
        /// Gets information about the relative amount of an Hue + Lum combination in an <see cref="ColorPattern"/>. 
        /// This allows shape matching to measure how significant each region of the template is to the whole.
        /// </summary>
        public System.Collections.ObjectModel.Collection<double> Information
        {
            get
            {
                return _information;
            }

            internal set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value");
                }

                _information = value;
            }
        }

        /// <summary>
        /// Gets and sets the Saturation of the image.
        /// </summary>
        public int Saturation
        {
            get
            {
                return _saturation;
            }

            set
            {
                _saturation = value;
            }
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ColorInformation"/> class.
        /// </summary>
        public ColorInformation()
        {
            _information = new System.Collections.ObjectModel.Collection<double>();
        }

        /// <summary>
        /// Initializes a new object of the <see cref="ColorInformation"/> class.
        /// </summary>
        /// <param name="information">The hue and luminance for a color pattern.</param>
        public ColorInformation(System.Collections.ObjectModel.Collection<double> information)
        {
            // This assigns through the setter, so a null argument throws ArgumentNullException
            // naming "value", not "information". Saturation stays 0.
            Information = information;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="other">The value to compare.</param>
        /// <returns>True if the objects are equal; otherwise, false.</returns>
        public bool Equals(ColorInformation other)
        {
            // Saturation and the Information entries must both match.
            return other != null
                && _saturation == other._saturation
                && NationalInstruments.Vision.Internal.Utilities.CollectionsEqual(_information, other._information);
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

            return Equals((ColorInformation)obj);
        }

        /// <summary>
        /// Gets the hash code for this object.
        /// </summary>
        /// <returns>Returns the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // Only the element count of Information is hashed, not its values. For example,
            // saturation 5 with 3 entries gives 5 ^ 3 = 6. Adding or removing entries changes the
            // hash.
            return _saturation.GetHashCode() ^ _information.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>Returns a string representation of this object.</returns>
        public override string ToString()
        {
            // Uses the current culture, so the text is for display, not for parsing.
            return "ColorInformation: Saturation=" + _saturation.ToString(CultureInfo.CurrentCulture);
        }
    }
}
