/*
 * Represents a point in the plane that also works as a complex number, with X as the real part and
 * Y as the imaginary part. Multiply and Divide use complex arithmetic, while R and Theta give the
 * polar form that FromPolar builds from. Points are created only through the factory methods and
 * have no setters. Equality compares both coordinates exactly, and serialization stores the two
 * coordinates under fixed keys.
 */
namespace NationalInstruments.Analysis.Conversion
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using NationalInstruments.Restricted;

    #region Public Types

    [DebuggerDisplay(@"\{X={X} Y={Y}}")]
    [Serializable]
    public struct Point2D: ISerializable, IFormattable
    {
        #region Local Fields

        #region Serialization

        private const string _xKey = "X";
        private const string _yKey = "Y";

        #endregion

        private double _x;
        private double _y;

        #endregion

        #region Constructors

        static Point2D()
        {
            AnalysisLicenser license = new AnalysisLicenser();
        }

        private Point2D(double x, double y)
        {
            this._x = x;
            this._y = y;
        }

        /// <summary>
        /// Chaining to this() zero-initializes both fields before the body assigns them the values
        /// GetObjectData wrote under the same keys.
        /// </summary>
        private Point2D(SerializationInfo info, StreamingContext context):
            this()
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            this._x = info.GetDouble(_xKey);
            this._y = info.GetDouble(_yKey);
        }

        #endregion

        #region Operators

        public static Point2D operator+(Point2D p)
        {
            return p.Plus();
        }

        public static Point2D operator-(Point2D p)
        {
            return p.Negate();
        }

        public static Point2D operator+(Point2D p1, Point2D p2)
        {
            return p1.Add(p2);
        }

        public static Point2D operator-(Point2D p1, Point2D p2)
        {
            return p1.Subtract(p2);
        }

        /// <summary>
        /// The * and / operators are complex multiplication and division, not component-wise
        /// operations.
        /// </summary>
        public static Point2D operator*(Point2D p1, Point2D p2)
        {
            return p1.Multiply(p2);
        }

        public static Point2D operator/(Point2D p1, Point2D p2)
        {
            return p1.Divide(p2);
        }

        public static bool operator==(Point2D p1, Point2D p2)
        {
            return p1.Equals(p2);
        }

        public static bool operator!=(Point2D p1, Point2D p2)
        {
            return !p1.Equals(p2);
        }

        #endregion

        #region Public Static Methods

        public static Point2D FromRectangular(double x, double y)
        {
            return new Point2D(x, y);
        }

        /// <summary>
        /// theta is in radians. FromPolar(2, Math.PI / 2) gives about (0, 2), with X holding a tiny
        /// rounding residue rather than an exact zero.
        /// </summary>
        public static Point2D FromPolar(double r, double theta)
        {
            return new Point2D(r * Math.Cos(theta), r * Math.Sin(theta));
        }

        public static bool Equals(Point2D p1, Point2D p2)
        {
            return p1.Equals(p2);
        }

        #endregion

        #region Public Methods

        public Point2D Plus()
        {
            return this;
        }

        public Point2D Negate()
        {
            return new Point2D(-X, -Y);
        }

        public Point2D Add(Point2D p)
        {
            return new Point2D(X+p.X, Y+p.Y);
        }

        public Point2D Subtract(Point2D p)
        {
            return new Point2D(X-p.X, Y-p.Y);
        }

        /// <summary>
        /// (a + bi)(c + di) = (ac - bd) + (ad + bc)i; for example, (1, 2) * (3, 4) gives (3 - 8, 4
        /// + 6) = (-5, 10).
        /// </summary>
        public Point2D Multiply(Point2D p)
        {
            return new Point2D((X*p.X)-(Y*p.Y), (X*p.Y)+(Y*p.X));
        }

        /// <summary>
        /// Multiplies by the conjugate of p and divides by |p|². For example, (-5, 10) / (3, 4) has
        /// divisor 25 and gives (25/25, 50/25) = (1, 2). Dividing by the origin makes the divisor
        /// 0, so the coordinates become infinities or NaN under IEEE rules instead of an exception.
        /// </summary>
        public Point2D Divide(Point2D p)
        {
            double divisor = (p.X*p.X)+(p.Y*p.Y);
            return new Point2D((X*p.X+Y*p.Y)/divisor, (Y*p.X-X*p.Y)/divisor);
        }

        /// <summary>
        /// The hash code is built from the coordinate values so that it agrees with the X == Y
        /// comparison in Equals. For example 0.0 and -0.0 compare equal and hash the same.
        /// </summary>
        public override int GetHashCode()
        {
            double x = (_x == 0.0) ? 0.0 : _x;
            double y = (_y == 0.0) ? 0.0 : _y;
            // XOR is symmetric, so (1, 2) and (2, 1) share a hash while Equals still tells them
            // apart.
            return x.GetHashCode() ^ y.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is Point2D)
            {
                return this.Equals((Point2D) obj);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Exact floating-point comparison with no tolerance; a NaN coordinate makes a point
        /// unequal even to itself.
        /// </summary>
        public bool Equals(Point2D p)
        {
            return X==p.X && Y==p.Y;
        }

        public override string ToString()
        {
            return this.ToString(null, null);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The numbers use format and formatProvider, while the parentheses and comma separator
            // come from the fixed pattern, so FromRectangular(1, 2.5) prints as "(1, 2.5)" under
            // the invariant culture.
            return String.Format(CultureInfo.InvariantCulture, "({0}, {1})", _x.ToString(format, formatProvider), _y.ToString(format, formatProvider));
        }

        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }

        #endregion

        #region Public Properties

        public double X
        {
            get { return _x; }
        }

        public double Y
        {
            get { return _y; }
        }

        public double R
        {
            get { return Math.Sqrt((_x*_x)+(_y*_y)); }
        }

        public double Theta
        {
            // Math.Atan2 returns radians from -π to π, and the origin gives 0.
            get { return Math.Atan2(_y, _x); }
        }

        public static Point2D Origin
        {
            get { return new Point2D(0.0, 0.0); }
        }

        #endregion

        #region Interface ISerializable

        /// <summary>
        /// Writes both coordinates under the keys the private constructor reads; the LinkDemand
        /// restricts direct callers to code with serialization formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("info");
            }
            info.AddValue(_xKey, this._x);
            info.AddValue(_yKey, this._y);
        }

        #endregion
    }

    #endregion
}
