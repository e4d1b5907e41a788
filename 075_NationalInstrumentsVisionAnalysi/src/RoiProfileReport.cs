using System;
using System.Collections.ObjectModel;
using System.Drawing;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of an extraction of the pixels along the contour of an
    /// <see cref="Roi"/>.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{byte}, Roi)"/>, <see cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{int}, Roi)"/>, and <see cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{float}, Roi)"/> methods to extract the pixels along the boundary of a line or two-point line <see cref="Roi"/>. Use the <see cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{byte}, Roi)"/>, <see cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{int}, Roi)"/>, and <see cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{float}, Roi)"/> methods to extract the pixels along the boundary of a rectangle <see cref="Roi"/>. Use the <see cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{byte}, Roi, int)"/>, <see cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{int}, Roi, int)"/>, and <see cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{float}, Roi, int)"/> methods to extract the pixels along all concentric rectangles between the starting and ending points of an concentric rectangle <see cref="Roi"/>.
    /// </remarks>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{byte}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{int}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractLinePixels(Image{float}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{byte}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{int}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractRectPixels(Image{float}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{byte}, Roi, int)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{int}, Roi, int)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractConcentricRectPixels(Image{float}, Roi, int)"/>
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class RoiProfileReport : IEquatable<RoiProfileReport>
    {
        private LineProfileReport _report;
        private Collection<PointContour> _pixels;

        /// <summary>
        /// Initializes a new instance of the <see cref="RoiProfileReport"/> class.
        /// </summary>
        public RoiProfileReport()
        {
            _report = new LineProfileReport();
            _pixels = new Collection<PointContour>();
        }

        #region Public Properties

        /// <include file="VisionCommon/Analysis/RoiProfileReport.cs" path="ApiDocs/Analysis/RoiProfileReport[@name='PixelsProperty']/*"/>
        public Collection<PointContour> Pixels
        {
            get { return _pixels; }
            internal set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _pixels = value;
            }
        }

        /// <include file="VisionCommon/Analysis/RoiProfileReport.cs" path="ApiDocs/Analysis/RoiProfileReport[@name='ReportProperty']/*"/>
        public LineProfileReport Report
        {
            get { return _report; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _report = value; 
            }
        }
        #endregion Public Properties

        #region Implement IEquatable<RoiProfileReport> support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(RoiProfileReport other)
        {
            return other != null &&
                object.Equals(_report, other._report) &&
                Vision.Internal.Utilities.CollectionsEqual(_pixels, other._pixels);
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

            RoiProfileReport that = (RoiProfileReport)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _report.GetHashCode() ^
                _pixels.Count.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "RoiProfileReport: Report=" + _report.ToString();
        }
        #endregion
    }
}
