using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for fitting a line to the points in an <see cref="Roi"/> or a
    /// collection of points, using the least mean square (LMS) method.
    /// </summary>
    /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/Toolkit[@name="FitLine"]/*' />
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class FitLineOptions : IEquatable<FitLineOptions>
    {
        private double _minimumScore;
        private double _pixelRadius;
        private int _maximumIterations;

        #region Construction

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="FitLineOptions"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="FitLineOptions"/> class.
        /// </summary>
        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/Toolkit[@name="FitLine"]/*' />
        public FitLineOptions()
            : this(3)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitLineOptions"/> class that has the
        /// specified <see cref="PixelRadius"/>.
        /// </summary>
        /// <param name="pixelRadius">
        /// Specify the maximum distance in pixels a point can be from the fitted line for the point to be considered a line point. Specify 0 for the value of this parameter to cause
        /// the pixel radius to be automatically computed based on the shape of the ROI.
        /// </param>
        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/Toolkit[@name="FitLine"]/*' />
        public FitLineOptions(double pixelRadius)
            : this(pixelRadius, 900)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitLineOptions"/> class that has the
        /// specified <see cref="PixelRadius"/> and <see cref="MinimumScore"/>.
        /// </summary>
        /// <param name="pixelRadius">
        /// Specify the maximum distance in pixels a point can be from the fitted line for the point to be considered a line point. Specify 0 for the value of this parameter to cause
        /// the pixel radius to be automatically computed based on the shape of the ROI.
        /// </param>
        /// <param name="minimumScore">
        /// Specify the percentage of line points the line must contain to be returned as valid. A value of 0 causes the fit line function to return the first line found, while a value of 100 requires every point to be a line point.
        /// </param>
        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/Toolkit[@name="FitLine"]/*' />
        public FitLineOptions(double pixelRadius, double minimumScore)
        {
            _pixelRadius = pixelRadius;
            _minimumScore = minimumScore;
            _maximumIterations = 0;
        }


        #endregion

        #region Public Properties

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineOptions[@name="MaximumIterations"]/*' />
        public int MaximumIterations
        {
            get { return _maximumIterations; }
            set { _maximumIterations = value; }
        }
        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineOptions[@name="PixelRadius"]/*' />
        public double PixelRadius
        {
            get { return _pixelRadius; }
            set { _pixelRadius = value; }
        }
        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineOptions[@name="MinimumScore"]/*' />
        public double MinimumScore
        {
            get { return _minimumScore; }
            set { _minimumScore = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of FitLineOptions) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(FitLineOptions other)
        {
            return other != null &&
                _minimumScore == other._minimumScore &&
                _maximumIterations == other._maximumIterations &&
                _pixelRadius == other._pixelRadius;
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

            FitLineOptions that = (FitLineOptions)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _minimumScore.GetHashCode() ^
                _maximumIterations.GetHashCode() ^
                _pixelRadius.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "FitLineOptions: PixelRadius=" +
                _pixelRadius.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", MinimumScore=" +
                _minimumScore.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
