using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for fitting a circle to the points in an <see cref="Roi"/> or a
    /// collection of points.
    /// </summary>
    /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/Toolkit[@name="FitCircle"]/*' />
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class FitCircleOptions : IEquatable<FitCircleOptions>
    {
        private bool _rejectOutliers;
        private double _minimumScore;
        private double _pixelRadius;
        private int _maximumIterations;

        #region Construction

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleOptions"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleOptions"/> class.
        /// </summary>
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/Toolkit[@name="FitCircle"]/*' />
        public FitCircleOptions()
            : this(3)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleOptions"/> class that has the
        /// specified <see cref="PixelRadius"/>.
        /// </summary>
        /// <param name="pixelRadius">
        /// Specify the maximum distance in pixels a point can be from the fitted circle for the
        /// point to be considered a circle point.
        /// </param>
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/Toolkit[@name="FitCircle"]/*' />
        public FitCircleOptions(double pixelRadius)
            : this(pixelRadius, 500)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleOptions"/> class that has the
        /// specified <see cref="PixelRadius"/> and <see cref="MinimumScore"/>.
        /// </summary>
        /// <param name="pixelRadius">
        /// Specify the maximum distance in pixels a point can be from the fitted circle for the point to be considered a circle point.
        /// </param>
        /// <param name="minimumScore">
        /// Specify the percentage of circle points the circle must contain to be returned as
        /// valid.  A value of 0 causes the fit circle function to return the first circle found,
        /// while a value of 100 requires every point to be a circle point.
        /// </param>
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/Toolkit[@name="FitCircle"]/*' />
        public FitCircleOptions(double pixelRadius, double minimumScore)
            : this(pixelRadius, minimumScore, false)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleOptions"/> class that has the
        /// specified <see cref="PixelRadius"/>, <see cref="MinimumScore"/>, and <see cref="RejectOutliers"/>.
        /// </summary>
        /// <param name="pixelRadius">
        /// Specify the maximum distance in pixels a point can be from the fitted circle for the point to be considered a circle point.
        /// </param>
        /// <param name="minimumScore">
        /// Specify the percentage of circle points the circle must contain to be returned as
        /// valid.  A value of 0 causes the fit circle function to return the first circle found,
        /// while a value of 100 requires every point to be a circle point.
        /// </param>
        /// <param name="rejectOutliers">
        /// Specify whether outliers will be rejected from the outside circle when calculating a fit.
        /// If a point is rejected, it is not considered when fitting the circle with a second pass.
        /// </param>
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/Toolkit[@name="FitCircle"]/*' />
        public FitCircleOptions(double pixelRadius, double minimumScore, bool rejectOutliers)
        {
            _pixelRadius = pixelRadius;
            _minimumScore = minimumScore;
            _rejectOutliers = rejectOutliers;
            _maximumIterations = 500;
        }

        #endregion

        #region Public Properties
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleOptions[@name="MaximumIterations"]/*' />
        public int MaximumIterations
        {
            get { return _maximumIterations; }
            set { _maximumIterations = value; }
        }
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleOptions[@name="PixelRadius"]/*' />
        public double PixelRadius
        {
            get { return _pixelRadius; }
            set { _pixelRadius = value; }
        }
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleOptions[@name="MinimumScore"]/*' />
        public double MinimumScore
        {
            get { return _minimumScore; }
            set { _minimumScore = value; }
        }
        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleOptions[@name="RejectOutliers"]/*' />
        public bool RejectOutliers
        {
            get { return _rejectOutliers; }
            set { _rejectOutliers = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of FitCircleOptions) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(FitCircleOptions other)
        {
            return other != null &&
                _rejectOutliers == other._rejectOutliers &&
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

            FitCircleOptions that = (FitCircleOptions)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _rejectOutliers.GetHashCode() ^
                _minimumScore.GetHashCode() ^
                _maximumIterations.GetHashCode() ^
                _pixelRadius.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the string representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "FitCircleOptions:" +
                " PixelRadius=" + _pixelRadius.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", MinimumScore=" + _minimumScore.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", RejectOutliers=" + _rejectOutliers.ToString();
        }
        #endregion
    }
}
