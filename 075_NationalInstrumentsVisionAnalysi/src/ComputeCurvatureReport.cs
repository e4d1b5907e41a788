using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Passes the report to ComputeCurvature
    /// </summary>
    [Serializable]
    public sealed class ComputeCurvatureReport
    {
        /// <summary>
        /// Initializes ComputeCurvatureReport.
        /// </summary>
        public ComputeCurvatureReport()
            : this(new Collection<double>(), new Collection<double>())
        {            
        }

        /// <summary>
        /// Initializes ComputeCurvature with the given arguments.
        /// </summary>
        /// <param name="curvaturePixel">curvature in pixels</param>
        /// <param name="curvatureReal">curvature in real units</param>
        public ComputeCurvatureReport(Collection<double> curvaturePixel, Collection<double> curvatureReal)
        {
            // Both arrays are stored as passed. Nothing here requires the two to have the same
            // count.
            _curvaturePixel = curvaturePixel;
            _curvatureReal = curvatureReal;
        }

        /// <summary>
        /// Gets a collection of curvature in the pixel per pixel
        /// </summary>
        public Collection<double> CurvaturePixel
        {
            get
            {
                return _curvaturePixel;
            }
        }

        /// <summary>
        /// Gets a collection of curvature in real inches
        /// </summary>
        public Collection<double> CurvatureReal
        {
            get
            {
                return _curvatureReal;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ComputeCurvatureReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ComputeCurvatureReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ComputeCurvatureReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ComputeCurvatureReport other)
        {
            // This compares the collections by reference, and treats null collections as equal
            // only to null.
            return other != null &&
                    object.Equals(_curvatureReal, other._curvatureReal) && object.Equals(_curvaturePixel, other._curvaturePixel);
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

            ComputeCurvatureReport value = (ComputeCurvatureReport)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return (_curvatureReal != null ? _curvatureReal.GetHashCode() : 0) ^
                        (_curvaturePixel != null ? _curvaturePixel.GetHashCode() : 0);
        }
        
        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains Curvature Pixel and Curvature Real.</returns>
        public override string ToString()
        {
            return "ComputeCurvatureReport: " +
                    ((_curvaturePixel != null) ? "Curvature Pixel: " + _curvaturePixel.ToString() : "") +
                    ((_curvatureReal != null) ? "Curvature Real: " + _curvatureReal.ToString() : "");
        }

        private Collection<double> _curvaturePixel;
        private Collection<double> _curvatureReal;
    }
}
