using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the two-dimensional equation of a line which is obtained by using general least
    /// square method or Vector Dispersion Line Fitting method.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.Toolkit.FitLine(Roi, FitLineOptions)"/> and <see cref="Analysis.Toolkit.FitLine(System.Collections.ObjectModel.Collection{PointContour}, FitLineOptions)"/> methods to fit a line using the least mean square (LMS) method.
    /// </remarks>
    /// <seealso cref="Analysis.Toolkit.FitLine(Roi, FitLineOptions)"/>
    /// <seealso cref="Analysis.Toolkit.FitLine(System.Collections.ObjectModel.Collection{PointContour}, FitLineOptions)"/>
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class LineEquation : IEquatable<LineEquation>
    {
        private double _a;
        private double _b;
        private double _c;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineEquation"/> class.
        /// </summary>
        public LineEquation() { }

        #region Public Properties

        /// <include file='Analysis/LineEquation.cs' path='ApiDocs/Analysis/LineEquation[@name="CProperty"]/*' />
        public double C
        {
            get { return _c; }
            set { _c = value; }
        }
        /// <include file='Analysis/LineEquation.cs' path='ApiDocs/Analysis/LineEquation[@name="BProperty"]/*' />
        public double B
        {
            get { return _b; }
            set { _b = value; }
        }
        /// <include file='Analysis/LineEquation.cs' path='ApiDocs/Analysis/LineEquation[@name="AProperty"]/*' />
        public double A
        {
            get { return _a; }
            set { _a = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of LineEquation) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(LineEquation other)
        {
            return other != null &&
                _a == other._a &&
                _b == other._b &&
                _c == other._c;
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

            LineEquation that = (LineEquation)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _a.GetHashCode() ^
                _b.GetHashCode() ^
                _c.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "LineEquation: " +
                _a.ToString(System.Globalization.CultureInfo.CurrentCulture) + "*x + " +
                _b.ToString(System.Globalization.CultureInfo.CurrentCulture) + "*y + " +
                _c.ToString(System.Globalization.CultureInfo.CurrentCulture) + " = 0";
        }
        #endregion
    }
}
