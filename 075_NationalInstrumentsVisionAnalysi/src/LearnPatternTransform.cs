using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// This class represents a structure that can be used as the 
    /// individual grid search step increments.
    /// </summary>
    [Serializable]
    public sealed class MaxGridSize
    {
        //private variables.
        uint _xMax;
        uint _yMax;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public MaxGridSize() : this(0, 0)
        {
        }

        /// <summary>
        /// Constructor for a MaxGridSize.
        /// </summary>
        /// <param name="xMax">
        /// The right bound of the grid.
        /// </param>
        /// <param name="yMax">
        /// The bottom bound of the grid.
        /// </param>
        public MaxGridSize(uint xMax, uint yMax)
        {
            // The default constructor sets both bounds to 0. uint keeps them non-negative.
            _xMax = xMax;
            _yMax = yMax;
        }

        /// <summary>
        /// Gets or sets the xMax.
        /// </summary>
        /// <value>
        /// The right bounds of the grid area.
        /// </value>
        public uint XMax
        {
            get { return _xMax; }
            set { _xMax = value; }
        }

        /// <summary>
        /// Gets or sets the yMax.
        /// </summary>
        /// <value>
        /// The bottom bounds of the grid area.
        /// </value>
        public uint YMax
        {
            get { return _yMax; }
            set { _yMax = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="MaxGridSize"/> is 
        /// equal to the current <b>MaxGridSize</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>MaxGridSize</b> to compare with this <b>MaxGridSize</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>MaxGridSize</b> is equal to the 
        /// current <b>MaxGridSize</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(MaxGridSize other)
        {
            // Reads other's private fields directly, which C# allows within the same class.
            return other != null &&
                _xMax == other._xMax && _yMax == other._yMax;
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="MaxGridSize"/> 
        /// and is equal to the current <b>MaxGridSize</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only MaxGridSize passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            MaxGridSize mgs = (MaxGridSize)obj;
            return Equals(mgs);
        }

        /// <summary>
        /// Returns the hash code for the <b>MaxGridSize</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>MaxGridSize</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // uint.GetHashCode returns the value reinterpreted as int, so the hash is XMax ^ YMax.
            // (3, 5) and (5, 3) both give 6, and (4, 4) gives 0. A bound of 4294967295 hashes as
            // -1.
            return _xMax.GetHashCode() ^ _yMax.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>MaxGridSize</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>MaxGridSize</b>.
        /// </returns>
        public override string ToString()
        {
            // uint values print as plain digits, whatever the culture.
            return "MaxGridSize: XMax=" + _xMax + ", YMax=" + _yMax;
        }
    }

    /// <summary>
    /// This class represents the size of an image used in 
    /// the <see cref="NationalInstruments.Vision.Analysis.CalibrationReferencePoints"/>
    /// class.
    /// </summary>
    [Serializable]
    public sealed class ImageSize
    {
        //private variables.
        uint _xRes;
        uint _yRes;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ImageSize() : this(0, 0)
        {
        }

        /// <summary>
        /// Constructor for an ImageSize.
        /// </summary>
        /// <param name="xRes">
        /// The x-resolution.
        /// </param>
        /// <param name="yRes">
        /// The y-resolution.
        /// </param>
        public ImageSize(uint xRes, uint yRes)
        {
            // The default constructor gives 0 by 0, the size used when CalibrationReferencePoints
            // is built without one.
            _xRes = xRes;
            _yRes = yRes;
        }

        /// <summary>
        /// Gets or sets the xRes.
        /// </summary>
        /// <value>
        /// The x-resolution of the image.
        /// </value>
        public uint XRes
        {
            get { return _xRes; }
            set { _xRes = value; }
        }

        /// <summary>
        /// Gets or sets the yRes.
        /// </summary>
        /// <value>
        /// The y-resolution of the image.
        /// </value>
        public uint YRes
        {
            get { return _yRes; }
            set { _yRes = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ImageSize"/> is 
        /// equal to the current <b>ImageSize</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ImageSize</b> to compare with this <b>ImageSize</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ImageSize</b> is equal to the 
        /// current <b>ImageSize</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ImageSize other)
        {
            // Reads other's private fields directly, which C# allows within the same class.
            return other != null &&
                _xRes == other._xRes && _yRes == other._yRes;
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ImageSize"/> 
        /// and is equal to the current <b>ImageSize</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only ImageSize passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ImageSize isz = (ImageSize)obj;
            return Equals(isz);
        }

        /// <summary>
        /// Returns the hash code for the <b>ImageSize</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ImageSize</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is XRes ^ YRes, as in MaxGridSize. 640 by 480 gives 640 ^ 480 = 864, and
            // 480 by 640 gives the same 864, while Equals tells them apart.
            return _xRes.GetHashCode() ^ _yRes.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ImageSize</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ImageSize</b>.
        /// </returns>
        public override string ToString()
        {
            // Both resolutions print as plain digits.
            return "Image Size: " + "xRes=" + _xRes + ", yRes=" + _yRes;
        }
    }
}
