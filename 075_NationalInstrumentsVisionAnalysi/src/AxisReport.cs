using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a report of both axes.
    /// </summary>
    [Serializable]
    public sealed class AxisReport
    {
        private LineContour _mainAxis;
        private LineContour _secondaryAxis;

        #region Public Methods

        /// <summary>
        /// Both axes start as fresh empty lines, and the setters reject null, so ToString and
        /// GetHashCode never meet a null field.
        /// </summary>
        public AxisReport()
        {
            _mainAxis = new LineContour();
            _secondaryAxis = new LineContour();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns a LineContour of the main axis.
        /// </summary>
        public LineContour MainAxis
        {
            get
            {
                return _mainAxis;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _mainAxis = value;
            }
        }

        /// <summary>
        /// Returns a LineContour of the secondary axis.
        /// </summary>
        public LineContour SecondaryAxis
        {
            get
            {
                return _secondaryAxis;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _secondaryAxis = value;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the AxisReport is equal to the one specified.
        /// </summary>
        public bool Equals(AxisReport other)
        {
            // Each axis is compared through LineContour's Equals override, so swapping the main
            // and secondary axes makes two reports unequal.
            return other != null
                && Equals(_mainAxis, other._mainAxis)
                && Equals(_secondaryAxis, other._secondaryAxis);
        }

        /// <summary>
        /// Compares two objects.
        /// </summary>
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
                AxisReport other = (AxisReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            return "AxisReport: MainAxis=" + _mainAxis.ToString() + ", SecondaryAxis=" + _secondaryAxis.ToString();
        }

        /// <summary>
        /// Calculates the instance hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR is symmetric, so a report with its axes swapped gets the same hash even though
            // Equals says the reports differ.
            return _mainAxis.GetHashCode() ^ _secondaryAxis.GetHashCode();
        }
        #endregion
    }
}
