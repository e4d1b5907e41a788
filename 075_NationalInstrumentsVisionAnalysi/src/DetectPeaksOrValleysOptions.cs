using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for finding peaks and valleys in a 1D signal.
    /// </summary>
    /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/Toolkit[@name="DetectPeaksOrValleys"]/*' />
    /// <since>8.6.1</since>
    [Serializable]
    public sealed class DetectPeaksOrValleysOptions : IEquatable<DetectPeaksOrValleysOptions>
    {
        private double _threshold;
        private int _width;

        #region Construction

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DetectPeaksOrValleysOptions"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="DetectPeaksOrValleysOptions"/> class.
        /// </summary>
        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/Toolkit[@name="DetectPeaksOrValleys"]/*' />
        public DetectPeaksOrValleysOptions()
            : this(3)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectPeaksOrValleysOptions"/> class that
        /// has the specified <see cref="Width"/>.
        /// </summary>
        /// <param name="width">
        /// Specify the width, in pixels, the peaks/valleys ROI region should inspect.
        /// </param>
        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/Toolkit[@name="DetectPeaksOrValleys"]/*' />
        public DetectPeaksOrValleysOptions(int width)
            : this(width, 0)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectPeaksOrValleysOptions"/> class that
        /// has the specified <see cref="Width"/> and <see cref="Threshold"/>.
        /// </summary>
        /// <param name="width">
        /// Specify the width, in pixels, the peaks/valleys ROI region should inspect.
        /// </param>
        /// <param name="threshold">
        /// Specify the minimum value, in pixels, that the function should measure to determine if
        /// the pixels lie within a larger edge.
        /// </param>
        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/Toolkit[@name="DetectPeaksOrValleys"]/*' />
        public DetectPeaksOrValleysOptions(int width, double threshold)
        {
            _threshold = threshold;
            _width = width;
        }


        #endregion

        #region Public Properties

        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/DetectPeaksOrValleysOptions[@name="WidthProperty"]/*' />
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/DetectPeaksOrValleysOptions[@name="Threshold"]/*' />
        public double Threshold
        {
            get { return _threshold; }
            set { _threshold = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of DetectPeaksOrValleysOptions) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(DetectPeaksOrValleysOptions other)
        {
            return other != null &&
                _width == other._width &&
                _threshold == other._threshold;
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

            DetectPeaksOrValleysOptions that = (DetectPeaksOrValleysOptions)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _width.GetHashCode() ^
               _threshold.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current
        /// <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "DetectPeaksOrValleysOptions: Width=" +
                _width.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", Threshold=" +
                _threshold.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
