using System;
using System.Globalization;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for applying a BCG (brightness-contrast-gamma) look-up table to an
    /// <see cref="Image"/>.
    /// </summary>
    /// <include file='BCG.cs' path='ApiDocs/Analysis/Toolkit[@name="BCG"]/*' />
    /// <include file='BCG.cs' path='ApiDocs/Analysis/BcgOptions/Usage[@name="BCG"]/*' />
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class BcgOptions : IEquatable<BcgOptions>
    {
        private double _brightness;
        private double _contrast;
        private double _gamma;

        #region Construction

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="BcgOptions"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="BcgOptions"/> class.
        /// </summary>
        /// <include file='BCG.cs' path='ApiDocs/Analysis/Toolkit[@name="BCG"]/*' />
        public BcgOptions()
            : this(128)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BcgOptions"/> class that has the
        /// specified <see cref="Brightness"/>.
        /// </summary>
        /// <param name="brightness">
        /// Specify the brightness, (density offset) of the processed <see cref="Image"/>.
        /// </param>
        /// <include file='BCG.cs' path='ApiDocs/Analysis/Toolkit[@name="BCG"]/*' />
        public BcgOptions(double brightness)
            : this(brightness, 45)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BcgOptions"/> class that has the
        /// specified <see cref="Brightness"/> and <see cref="Contrast"/>.
        /// </summary>
        /// <param name="brightness">
        /// Specify the brightness, (density offset) of the processed <see cref="Image"/>.
        /// </param>
        /// <param name="contrast">
        /// Specify the linear contrast (density scaling) of the processed <see cref="Image"/>.
        /// </param>
        /// <include file='BCG.cs' path='ApiDocs/Analysis/Toolkit[@name="BCG"]/*' />
        public BcgOptions(double brightness, double contrast)
            : this(brightness, contrast, 1.0)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="BcgOptions"/> class that has the
        /// specified <see cref="Brightness"/>, <see cref="Contrast"/>, and <see cref="Gamma"/>.
        /// </summary>
        /// <param name="brightness">
        /// Specify the brightness, (density offset) of the processed <see cref="Image"/>.
        /// </param>
        /// <param name="contrast">
        /// Specify the linear contrast (density scaling) of the processed <see cref="Image"/>.
        /// </param>
        /// <param name="gamma">
        /// Specify the power or non-linear contrast of the processed <see cref="Image"/>.
        /// </param>
        /// <include file='BCG.cs' path='ApiDocs/Analysis/Toolkit[@name="BCG"]/*' />
        public BcgOptions(double brightness, double contrast, double gamma)
        {
            _brightness = brightness;
            _contrast = contrast;
            _gamma = gamma;
        }


        #endregion

        #region Public Properties

        /// <include file='BCG.cs' path='ApiDocs/Analysis/BcgOptions[@name="Gamma"]/*' />
        public double Gamma
        {
            get { return _gamma; }
            set { _gamma = value; }
        }
        /// <include file='BCG.cs' path='ApiDocs/Analysis/BcgOptions[@name="Contrast"]/*' />
        public double Contrast
        {
            get { return _contrast; }
            set { _contrast = value; }
        }
        /// <include file='BCG.cs' path='ApiDocs/Analysis/BcgOptions[@name="Brightness"]/*' />
        public double Brightness
        {
            get { return _brightness; }
            set { _brightness = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of BCGOptions) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(BcgOptions other)
        {
            return other != null &&
                _brightness == other._brightness &&
                _contrast == other._contrast &&
                _gamma == other._gamma;
        }
        #endregion


        #region Override Object Members

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>Returns <see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            BcgOptions that = (BcgOptions)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _brightness.GetHashCode() ^
                _contrast.GetHashCode() ^
                _gamma.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "BcgOptions:" +
                " Brightness=" + _brightness.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", Contrast=" + _contrast.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", Gamma=" + _gamma.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
