using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the distance between the pixel and its neighbor.
    /// </summary>
    [Serializable]
    public sealed class DisplacementVector : IEquatable<DisplacementVector>
    {
        /// <summary>
        /// Both components are plain integers with no range check, and negative values are stored
        /// as given.
        /// </summary>
        private int _x;

        private int _y;

        /// <summary>
        /// Gets or sets the value for the x-axis of the displacement vector.
        /// </summary>
        /// <returns>The value for the x-axis of the displacement vector.</returns>
        public int X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for the y-axis of the displacement vector. 
        /// </summary>
        /// <returns>The value for the y-axis of the displacement vector.</returns>
        public int Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.DisplacementVector"/> class.
        /// </summary>
        public DisplacementVector()
            : this(1, 1)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.DisplacementVector"/> class.
        /// </summary>
        /// <param name="x">
        /// The value for the x-axis of the displacement vector.
        /// </param>
        /// <param name="y">
        /// The value for the y-axis of the displacement vector.
        /// </param>
        public DisplacementVector(int x, int y)
        {
            // The parameterless constructor passes 1 and 1, an offset of one pixel on each axis.
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(DisplacementVector other)
        {
            // Value equality: two separate vectors with the same components are equal, and
            // CooccurrenceOptions.Equals relies on this.
            return other != null && _x == other._x && _y == other._y;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required; the class is sealed, so only other types are
            // rejected.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            DisplacementVector other = (DisplacementVector)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Int32 hashes are the values themselves, so this is x ^ y. For example, (1, 1) hashes
            // to 0, and (2, 3) and (3, 2) both hash to 1.
            return _x.GetHashCode() ^ _y.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "DisplacementVector: x = " + _x + ", y = " + _y;
        }
    }
}
