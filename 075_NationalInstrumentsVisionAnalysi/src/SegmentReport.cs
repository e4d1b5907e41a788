using System;
using System.Collections.ObjectModel;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the <see cref="ContourPoint"/> objects from an <see cref="Roi"/> outline.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.Segment(Roi)"/> method to segment an <see cref="Roi"/> into a collection of segments.
    /// </remarks>
    /// <seealso cref="Analysis.Segment(Roi)"/>
    /// <since>8.6.1</since>
    [Serializable]
    public sealed class SegmentReport : IEquatable<SegmentReport>
    {
        private Collection<ContourPoint> _points;
        private bool _isOpen;
        private double _weight;

        /// <summary>
        /// Initializes a new instance of the <see cref="SegmentReport"/> class.
        /// </summary>
        public SegmentReport()
        {
            _points = new Collection<ContourPoint>();
        }

        #region Public Properties

        /// <include file='Analysis/Segment.cs' path='ApiDocs/Analysis/SegmentReport[@name="WeightProperty"]/*' />
        public double Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <include file='Analysis/Segment.cs' path='ApiDocs/Analysis/SegmentReport[@name="IsOpenProperty"]/*' />
        public bool IsOpen
        {
            get { return _isOpen; }
            set { _isOpen = value; }
        }

        /// <include file='Analysis/Segment.cs' path='ApiDocs/Analysis/SegmentReport[@name="PointsProperty"]/*' />
        public Collection<ContourPoint> Points
        {
            get { return _points; }
            internal set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _points = value;
            }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of SegmentReport) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(SegmentReport other)
        {
            return other != null &&
                Vision.Internal.Utilities.CollectionsEqual(_points, other._points) &&
                _isOpen == other._isOpen &&
                _weight == other._weight;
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

            SegmentReport that = (SegmentReport)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _points.Count.GetHashCode() ^
                _isOpen.GetHashCode() ^
                _weight.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "SegmentReport: Points=" + _points.ToString();
        }
        #endregion
    }
}
