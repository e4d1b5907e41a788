using System;

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Defines the search range. 
    /// </summary>
    [Serializable] 
    public sealed class RotationAngleRange : IEquatable<RotationAngleRange>
    {

        #region Public Properties

        /// <summary>
        /// Degrees, per the surrounding docs. Lower greater than Upper is not rejected, and no
        /// range is checked.
        /// </summary>
        float lower;
        float upper;

        /// <summary>
        /// Initializes a new instance of the <see cref="RotationAngleRange"/> class.
        /// </summary>
        public RotationAngleRange()
        {
            // A 0,0 range means single-angle matching, per the property remarks.
            lower = 0.0f;
            upper = 0.0f;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RotationAngleRange"/> class
        /// using an existing instance of the same type. A copy constructor.
        /// </summary>
        /// <param name="angleRange">The existing <see cref="RotationAngleRange"/> used to
        /// initialize the new instance.</param>
        public RotationAngleRange(RotationAngleRange angleRange)
        {
            // The fields of the source are read directly; a null argument throws
            // NullReferenceException.
            lower = angleRange.lower;
            upper = angleRange.upper;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RotationAngleRange"/> class using specified
        /// values for the <see cref="Lower"/> and <see cref="Upper"/> angles.
        /// </summary>
        /// <param name="_lower">The lower adjustment value.</param>
        /// <param name="_upper">The upper adjustment value.</param>
        public RotationAngleRange(float _lower, float _upper)
        {
            // Stored as given; no ordering or range is enforced.
            lower = _lower;
            upper = _upper;
        }

        /// <summary>
        /// The upper adjustment value.
        /// </summary>
        /// <remarks>
        /// Represents the upper adjustment for the rotation angle range. 
        /// Set to zero for single angle pattern matching.
        /// </remarks>
        public float Upper
        {
            get
            {
                return upper;
            }
            set
            {
                upper = value;
            }
        }

        /// <summary>
        /// The lower adjustment value.
        /// </summary>
        /// <remarks>
        /// Represents the lower adjustment for the rotation angle range. 
        /// Set to zero for single angle pattern matching.  
        /// </remarks> 
        public float Lower
        {
            get
            {
                return lower;
            }
            set
            {
                lower = value;
            }
        }
        #endregion

        //--------------------------------------------------------------------//
        #region Public Methods

        #region Equality and Inequality methods

        /// <summary>
        /// Checks if an object is equal to the current <see cref="RotationAngleRange"/>.
        /// </summary>
        /// <param name="other">The <see cref="RotationAngleRange"/> to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the <see cref="RotationAngleRange"/> is not
        /// equal to the current instance.
        /// </returns>
        public bool Equals(RotationAngleRange other)
        {
            // Exact float comparison; NaN bounds are never equal.
            return other != null && lower == other.lower && upper == other.upper;
        }

        /// <summary>
        /// Checks if an object is equal to the current <see cref="RotationAngleRange"/>.
        /// </summary>
        /// <param name="obj">The object to be compared.</param>
        /// <returns><c>true</c> if equal, <c>false</c> if the object is
        /// not equal to the current instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            RotationAngleRange value = (RotationAngleRange)obj;
            return Equals(value);
        }

        /// <summary>
        /// Returns the hash code of the current instance.
        /// </summary>
        /// <returns>A hash code of the current instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2303", Justification = "Types are incompatible for Nullable handling in old Intellisense.")]
        public override int GetHashCode()
        {
            // XOR hash: the ranges (a,b) and (b,a) hash alike, and a range whose bounds are equal
            // hashes to 0.
            return lower.GetHashCode() ^ upper.GetHashCode();
        }
        #endregion // Equality and Inequality methods

        #region ToString method overload

        /// <summary>
        /// Returns the string representation of an instance.
        /// </summary>
        /// <returns>The representation of the current instance in string format.</returns>
        public override string ToString()
        {
            // Both labels repeat "RotationAngleRange"; the number format follows the current
            // culture.
            return "RotationAngleRange: lower = " + lower.ToString() + ", RotationAngleRange: Upper=" + upper.ToString();
        }
        #endregion // ToString method overload 

        #endregion // Public Methods
    }
}
