using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains results from the <see cref="AnalysisManager.ExtractCurves(NationalInstruments.Vision.Image,NationalInstruments.Vision.Analysis.CurveOptions,AnalysisCallback)"/>
    /// method, including curve edge points and information about the curves.
    /// </summary>
    [Serializable]
    public sealed class CurveReport
    {
        /// <summary>
        /// _points is never null: the constructor creates it and the internal setter rejects null.
        /// The other values start at false and 0.
        /// </summary>
        private Collection<PointContour> _points;
        private bool _closed;
        private double _curveLength;
        private double _minimumEdgeStrength;
        private double _maximumEdgeStrength;
        private double _averageEdgeStrength;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveReport"/> class.
        /// </summary>
        public CurveReport()
        {
            // Only the points list needs creating; the flag and the numbers are valid at their
            // default of false and 0.
            _points = new Collection<PointContour>();
        }

        /// <summary>
        /// Gets or sets the average edge strength for the curve.
        /// </summary>
        public double AverageEdgeStrength
        {
            get
            {
                return _averageEdgeStrength;
            }

            // The edge strengths and length are stored as given; nothing here keeps the minimum at
            // or below the average, or the average at or below the maximum.
            set
            {
                _averageEdgeStrength = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum edge strength for the curve.
        /// </summary>
        public double MaximumEdgeStrength
        {
            get
            {
                return _maximumEdgeStrength;
            }

            set
            {
                _maximumEdgeStrength = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum edge strength for the curve.
        /// </summary>
        public double MinimumEdgeStrength
        {
            get
            {
                return _minimumEdgeStrength;
            }

            set
            {
                _minimumEdgeStrength = value;
            }
        }

        /// <summary>
        /// Gets or sets the curve length, in pixels, of the extracted curve.
        /// </summary>
        public double CurveLength
        {
            get
            {
                return _curveLength;
            }

            set
            {
                _curveLength = value;
            }
        }

        /// <summary>
        /// Gets or sets a value determining if the curve is closed.
        /// </summary>
        public bool Closed
        {
            get
            {
                return _closed;
            }

            // Closed is stored on its own and is not checked against whether the first and last
            // points coincide.
            set
            {
                _closed = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of points on single curve.
        /// </summary>
        public Collection<PointContour> Points
        {
            get
            {
                return _points;
            }

            // Only library code can swap the list; public callers can add or remove points through
            // the getter.
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _points = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="CurveReport"/> object is equal to another <see cref="CurveReport"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="CurveReport"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(CurveReport other)
        {
            // The doubles are compared exactly with ==, so NaN in any of them makes a report
            // unequal even to itself.
            return other != null &&
                Utilities.CollectionsEqual(_points, other._points) &&
                _closed == other._closed &&
                _curveLength == other._curveLength &&
                _minimumEdgeStrength == other._minimumEdgeStrength &&
                _maximumEdgeStrength == other._maximumEdgeStrength &&
                _averageEdgeStrength == other._averageEdgeStrength;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            CurveReport other = (CurveReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// Returns the object containing the hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // The points enter the hash only through their count, which stays consistent with the
            // item-wise comparison in Equals.
            return _points.Count.GetHashCode() ^
                _closed.GetHashCode() ^
                _curveLength.GetHashCode() ^
                _minimumEdgeStrength.GetHashCode() ^
                _maximumEdgeStrength.GetHashCode() ^
                _averageEdgeStrength.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only Closed and CurveLength are printed, with the length formatted in the current
            // culture.
            return "CurveReport: Closed=" + _closed + ", CurveLength=" + _curveLength.ToString(CultureInfo.CurrentCulture);
        }
    }
}
