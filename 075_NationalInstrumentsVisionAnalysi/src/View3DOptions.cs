using System;
using System.Globalization;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Specifies options for generating a 3D perspective view of an <see cref="Image"/> from an
    /// arbitrary point of view.
    /// </summary>
    /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/Toolkit[@name="View3D"]/*' />
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class View3DOptions : IEquatable<View3DOptions>
    {
        private int _sizeReduction;
        private int _maximumHeight;
        private Direction3D _direction;
        private double _alpha;
        private double _beta;
        private int _border;
        private byte _background;
        private Plane3D _plane;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="View3DOptions"/> class.
        /// </summary>
        /// </overloads>
        /// <summary>
        /// Initializes a new instance of the <see cref="View3DOptions"/> class that has the
        /// specified direction.
        /// </summary>
        public View3DOptions()
            : this(Direction3D.NorthWest)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="View3DOptions"/> class that has the
        /// specified direction.
        /// </summary>
        /// <param name="direction">
        /// Specify the direction from which to view the <see cref="Image"/>.
        /// </param>
        public View3DOptions(Direction3D direction)
            : this(direction, 2)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="View3DOptions"/> class that has the
        /// specified direction and size reduction.
        /// </summary>
        /// <param name="direction">
        /// Specify the direction from which to view the <see cref="Image"/>.
        /// </param>
        /// <param name="sizeReduction">
        /// Specify the resizing of the source image.
        /// </param>
        public View3DOptions(Direction3D direction, int sizeReduction)
            : this(direction, sizeReduction, 64)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="View3DOptions"/> class that has the
        /// specified direction, size reduction, and maximum height.
        /// </summary>
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/Toolkit[@name="View3D"]/*' />
        public View3DOptions(Direction3D direction, int sizeReduction, int maximumHeight)
        {
            _direction = direction;
            _sizeReduction = sizeReduction;
            _maximumHeight = maximumHeight;
            _alpha = 30;
            _beta = 30;
            _border = 20;
            _background = 85;
            _plane = Plane3D.Magnitude;
        }

        #region Public Properties
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Plane"]/*' />
        public Plane3D Plane
        {
            get { return _plane; }
            set { _plane = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Background"]/*' />
        public byte Background
        {
            get { return _background; }
            set { _background = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Border"]/*' />
        public int Border
        {
            get { return _border; }
            set { _border = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Beta"]/*' />
        public double Beta
        {
            get { return _beta; }
            set { _beta = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Alpha"]/*' />
        public double Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="Direction"]/*' />
        public Direction3D Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="MaximumHeight"]/*' />
        public int MaximumHeight
        {
            get { return _maximumHeight; }
            set { _maximumHeight = value; }
        }
        /// <include file='Analysis/View3D.cs' path='ApiDocs/Analysis/View3DOptions[@name="SizeReduction"]/*' />
        public int SizeReduction
        {
            get { return _sizeReduction; }
            set { _sizeReduction = value; }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of View3DOptions) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(View3DOptions other)
        {
            return other != null &&
                _sizeReduction == other._sizeReduction &&
                _maximumHeight == other._maximumHeight &&
                _direction == other._direction &&
                _alpha == other._alpha &&
                _beta == other._beta &&
                _border == other._border &&
                _background == other._background &&
                _plane == other._plane;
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

            View3DOptions that = (View3DOptions)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _sizeReduction.GetHashCode() ^
                _maximumHeight.GetHashCode() ^
                _direction.GetHashCode() ^
                _alpha.GetHashCode() ^
                _beta.GetHashCode() ^
                _border.GetHashCode() ^
                _background.GetHashCode() ^
                _plane.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "View3DOptions:" +
                " Direction=" + _direction.ToString() +
                ", SizeReduction=" + _sizeReduction.ToString(System.Globalization.CultureInfo.CurrentCulture) +
                ", MaximumHeight=" + _maximumHeight.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
