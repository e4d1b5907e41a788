using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// A report wrapping the curves produced by curvature classification.
    /// </summary>
    [Serializable]
    public sealed class ClassifyCurvatureReport
    {
        /// <summary>
        /// Initializes ClassifyCurvatureReport.
        /// </summary>
        public ClassifyCurvatureReport()
            : this(new Collection<ClassifiedCurve>())
        {            
        }

        /// <summary>
        /// Initializes ClassifyCurvatureReport with the given arguments.
        /// </summary>
        /// <param name="curves">The classified curves.</param>
        public ClassifyCurvatureReport(Collection<ClassifiedCurve> curves)
        {
            // The collection is stored by reference and not checked for null; a null makes
            // GetHashCode and ToString throw.
            _curves = curves;
        }

        /// <summary>
        /// Gets a collection of ClassifiedCurve objects
        /// </summary>
        public Collection<ClassifiedCurve> Curves
        {
            get
            {
                return _curves;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ClassifyCurvatureReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ClassifyCurvatureReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ClassifyCurvatureReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClassifyCurvatureReport other)
        {
            // True only when both reports hold the same collection object.
            return other != null &&
                    _curves.Equals(other._curves);
        }

        /// <summary>
        /// Tests if the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <b>true</b> if the specified object is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ClassifyCurvatureReport value = (ClassifyCurvatureReport)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return _curves.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains Curves</returns>
        public override string ToString()
        {
            return "ClassifyCurvatureReport: " + _curves.ToString();
        }

        private Collection<ClassifiedCurve> _curves;
    }
}
