using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the attributes of a peak or valley along a 1D signal.
    /// </summary>
    /// <seealso cref="Analysis.Toolkit.DetectPeaks(Roi, DetectPeaksOrValleysOptions)"/>
    /// <seealso cref="Analysis.Toolkit.DetectValleys(Roi, DetectPeaksOrValleysOptions)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultiplePeaks(Image{byte}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultiplePeaks(Image{int}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultiplePeaks(Image{float}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultipleValleys(Image{byte}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultipleValleys(Image{int}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <seealso cref="Analysis.Toolkit.DetectMultipleValleys(Image{float}, Roi, int, DetectPeaksOrValleysOptions, int)"/>
    /// <since>8.6.1</since>
    [Serializable]
    public sealed class PeakValleyReportItem : IEquatable<PeakValleyReportItem>
    {
        private double _location;
        private double _amplitude;
        private double _secondDerivative;

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="PeakValleyReportItem"/> class.
        /// </summary>
        public PeakValleyReportItem()
        {
        }


        #endregion

        #region Public Properties

        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/PeakValleyReportItem[@name="SecondDerivative"]/*' />
        public double SecondDerivative
        {
            get { return _secondDerivative; }
            set { _secondDerivative = value; }
        }

        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/PeakValleyReportItem[@name="Amplitude"]/*' />
        public double Amplitude
        {
            get { return _amplitude; }
            set { _amplitude = value; }
        }

        /// <include file='Analysis/DetectPeaksOrValleys.cs' path='ApiDocs/Analysis/PeakValleyReportItem[@name="Location"]/*' />
        public double Location
        {
            get { return _location; }
            set { _location = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of PeakValleyReportItem) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(PeakValleyReportItem other)
        {
            return other != null &&
                _location == other._location &&
                _amplitude == other._amplitude &&
                _secondDerivative == other._secondDerivative;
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

            PeakValleyReportItem that = (PeakValleyReportItem)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _location.GetHashCode() ^
                _amplitude.GetHashCode() ^
                _secondDerivative.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current
        /// <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "PeakValleyReportItem: Location=" +
                _location.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", Amplitude=" +
                _amplitude.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
