using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Result from the Find Transform RectOptions function.
    /// </summary>
    [Serializable]
    public sealed class FindTransformReport
    {
        private CoordinateTransform _transform;
        private AxisReport _axisReport;

        #region Public Methods
        /// <summary>
        /// Both parts start as fresh objects and the setters reject null, so ToString and
        /// GetHashCode never meet a null field.
        /// </summary>
        public FindTransformReport()
        {
            _transform = new CoordinateTransform();
            _axisReport = new AxisReport();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Returns an AxisReport that describes the main and secondary axes.
        /// </summary>
        public AxisReport AxisReport
        {
            get
            {
                return _axisReport;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _axisReport = value;
            }
        }

        /// <summary>
        /// Returns a CoordinateTransform object that is the newly created coordinate system.
        /// </summary>
        public CoordinateTransform Transform
        {
            get
            {
                return _transform;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _transform = value;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the FindTransformReport is equal to the one specified.
        /// </summary>
        public bool Equals(FindTransformReport other)
        {
            // Static object.Equals delegates to the Equals override of CoordinateTransform and
            // AxisReport, so equality is by value as far as those types define it.
            return other != null
                && Equals(_transform, other._transform)
                && Equals(_axisReport, other._axisReport);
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
                FindTransformReport other = (FindTransformReport)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            return "FindTransformReport: Transform=" + _transform.ToString() + ", AxisReport=" + _axisReport.ToString();
        }

        /// <summary>
        /// Calculates the instance hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is only consistent with Equals if CoordinateTransform and AxisReport hash
            // by the same values they compare.
            return _transform.GetHashCode() ^ _axisReport.GetHashCode();
        }
        #endregion
    }
}
