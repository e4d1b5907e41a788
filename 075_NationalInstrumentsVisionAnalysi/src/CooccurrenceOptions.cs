using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Defines values to use when working with options for texture classifiers.
    /// </summary>
    [Serializable]
    public sealed class CooccurrenceOptions : IEquatable<CooccurrenceOptions>
    {
        private int _level;

        /// <summary>
        /// Held by reference, so changing X or Y on the returned vector changes these options,
        /// their equality and their hash.
        /// </summary>
        private DisplacementVector _displacement;

        /// <summary>
        /// Gets or sets the number of bins used to represents the colors in an image.
        /// </summary>
        /// <returns>The number of bins used to represents the colors in an image.</returns>
        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="T:NationalInstruments.Vision.Analysis.DisplacementVector"/> defining the direction that a texture should go between a test window and a template.
        /// </summary>
        /// <returns>The <see cref="T:NationalInstruments.Vision.Analysis.DisplacementVector"/> defining the direction that a texture should go between a test window and a template.</returns>
        public DisplacementVector Displacement
        {
            get
            {
                return _displacement;
            }
            set
            {
                // Rejected because Equals, GetHashCode and ToString all call into the vector.
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _displacement = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.CooccurrenceOptions"/> class.
        /// </summary>
        public CooccurrenceOptions()
            : this(16, new DisplacementVector())
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.CooccurrenceOptions"/> class.
        /// </summary>
        /// <param name="level">
        /// The number of bins used to represents the colors in an image.
        /// </param>
        /// <param name="displacement">
        /// The <see cref="T:NationalInstruments.Vision.Analysis.DisplacementVector"/> defining the direction that a texture should go between a test window and a template.
        /// </param>
        public CooccurrenceOptions(int level, DisplacementVector displacement)
        {
            // The parameterless constructor passes 16 levels and a fresh default vector, so
            // default instances never share one.
            if (displacement == null)
            {
                throw new ArgumentNullException(nameof(displacement));
            }
            _level = level;
            _displacement = displacement;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(CooccurrenceOptions other)
        {
            // Displacements compare by value, so two options with separate but equal vectors are
            // equal.
            return other != null && _level == other._level && _displacement.Equals(other._displacement);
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
            if (obj.GetType() != GetType())
            {
                return false;
            }
            CooccurrenceOptions other = (CooccurrenceOptions)obj;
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
            // For the defaults this is 16 ^ 0 = 16, since a (1, 1) vector hashes to 0 and Int32
            // hashes are the values themselves.
            return _level.GetHashCode() ^ _displacement.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return "CooccurrenceOptions: Level = " + _level + ", Displacement = " + _displacement.ToString();
        }
    }
}
