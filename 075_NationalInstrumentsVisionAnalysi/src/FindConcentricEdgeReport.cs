using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the data returned by the Find Concentric Edge Line function.
    /// </summary>
    [Serializable]
    public sealed class FindConcentricEdgeReport
    {

        /// <summary>
        /// Every point field starts as a new PointContour in the constructor and each setter
        /// rejects null, so ToString and GetHashCode can call into these four fields without a null
        /// check.
        /// </summary>
        private PointContour _startPt;
        private PointContour _endPt;
        private PointContour _startPtCalibrated;
        private PointContour _endPtCalibrated;
        private double _angleCalibrated;
        private double _angle;
        private double _straightness;
        private double _avgStrength;
        private double _avgSNR;
        private bool _lineFound;
        #region Public Methods

        /// <summary>
        /// Angles, straightness, strength and SNR start at zero and LineFound starts false, so a
        /// fresh report reads as "no line found".
        /// </summary>
        public FindConcentricEdgeReport()
        {
            _startPt = new PointContour();
            _startPtCalibrated = new PointContour();
            _endPt = new PointContour();
            _endPtCalibrated = new PointContour();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Position of the beginning of the line in pixel coordinates.
        /// </summary>
        public PointContour StartPt
        {
            get
            {
                return _startPt;
            }
            set
            {
                // A null point is rejected here because ToString and GetHashCode dereference every
                // point field.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _startPt = value;
            }
        }

        /// <summary>
        /// Position of the end of the line in pixel coordinates.
        /// </summary>
        public PointContour EndPt
        {
            get
            {
                return _endPt;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _endPt = value;
            }
        }

        /// <summary>
        /// Position of the beginning of the line in calibrated image coordinates.
        /// </summary>
        public PointContour StartPtCalibrated
        {
            get
            {
                return _startPtCalibrated;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _startPtCalibrated = value;
            }
        }

        /// <summary>
        /// Position of the end of the line in calibrated image coordinates.
        /// </summary>
        public PointContour EndPtCalibrated
        {
            get
            {
                return _endPtCalibrated;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _endPtCalibrated = value;
            }
        }

        /// <summary>
        /// Angle of the line in pixel coordinates.
        /// </summary>
        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }

        /// <summary>
        /// Angle of the line in calibrated image coordinates.
        /// </summary>
        public double AngleCalibrated
        {
            get
            {
                return _angleCalibrated;
            }
            set
            {
                _angleCalibrated = value;
            }
        }

        /// <summary>
        /// Edge straightness.
        /// </summary>
        public double Straightness
        {
            get
            {
                return _straightness;
            }
            set
            {
                _straightness = value;
            }
        }

        /// <summary>
        /// Signal to noise ratio.
        /// </summary>
        public double AvgSNR
        {
            get
            {
                return _avgSNR;
            }
            set
            {
                _avgSNR = value;
            }
        }

        /// <summary>
        /// Edge strength.
        /// </summary>
        public double AvgStrength
        {
            get
            {
                return _avgStrength;
            }
            set
            {
                _avgStrength = value;
            }
        }

        /// <summary>
        /// Returns true if the concentric edge line is found.
        /// </summary>
        public bool LineFound
        {
            get
            {
                return _lineFound;
            }
            set
            {
                _lineFound = value;
            }
        }

        /// <summary>
        /// Returns true if this instance is equal to the FindConcentricEdgeReport object specified by other.
        /// </summary>
        /// <param name="other">Specifies the FindConcentricEdgeReport to compare.</param>
        /// <returns>Returns true if the parameters are equal, or false if they are not.</returns>
        public bool Equals(FindConcentricEdgeReport other)
        {
            // The four points are compared by value, so two reports holding equal but separate
            // PointContour objects are equal.
            return other != null
                && _lineFound == other._lineFound
                && _startPt.Equals(other._startPt)
                && _startPtCalibrated.Equals(other._startPtCalibrated)
                && _endPt.Equals(other._endPt)
                && _endPtCalibrated.Equals(other._endPtCalibrated)
                && _angleCalibrated == other._angleCalibrated
                && _angle == other._angle
                && _straightness == other._straightness
                && _avgSNR == other._avgSNR
                && _avgStrength == other._avgStrength;
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another object of the same type.
        /// </summary>
        /// <param name="obj">Specifies the object to compare.</param>
        /// <returns>True if <paramref name="obj"/> equals this instance.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                FindConcentricEdgeReport other = (FindConcentricEdgeReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns a text string that represents this instance.
        /// </summary>
        /// <returns>Text string that represents this instance.</returns>
        public override string ToString()
        {
            // LineFound is not part of the text, so a found and a not-found report with the same
            // numbers print the same.
            return "FindConcentricEdgeReport: StartPt=" + _startPt.ToString() + ", EndPt=" + _endPt.ToString()
                + ", StartPtCalibrated=" + _startPtCalibrated.ToString() + ", EndPtCalibrated=" + _endPtCalibrated.ToString()
                + ", Angle=" + _angle + ", AngleCalibrated=" + _angleCalibrated + ", Straightness=" + _straightness
                + ", AvgStrength=" + _avgStrength + ", AvgSnr=" + _avgSNR;
        }
        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this structure.</returns>
        public override int GetHashCode()
        {
            // LineFound is left out of the hash; that is allowed because equal reports still hash
            // the same, and reports differing only in LineFound simply collide.
            return _startPt.GetHashCode() ^ _startPtCalibrated.GetHashCode() ^ _endPtCalibrated.GetHashCode() ^ _endPt.GetHashCode()
                ^ _angle.GetHashCode() ^ _angleCalibrated.GetHashCode() ^ _straightness.GetHashCode()
                ^ _avgStrength.GetHashCode() ^ _avgSNR.GetHashCode();
        }
        #endregion
    }
}
