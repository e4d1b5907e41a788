using System;
using NationalInstruments.Vision.Analysis.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Defines values to use with options for wavelet-based texture classifiers.
    /// </summary>
    [Serializable]
    public sealed class WaveletOptions : IEquatable<WaveletOptions>
    {
        /// <summary>
        /// Held as an enum and compared by value. Any value of the enum type is accepted, including
        /// one outside its named members.
        /// </summary>
        WaveletType _typeOfWavelet;

        /// <summary>
        /// Stored as given, with no range check.
        /// </summary>
        double _minEnergy;

        /// <summary>
        /// Gets or sets the type of wavelet to use with a <see cref="NationalInstruments.Vision.Analysis.ClassifierSession"/> utilizing wavelet features.
        /// </summary>
        /// <returns>The value that represents the type of wavelet to use with a <see cref="NationalInstruments.Vision.Analysis.ClassifierSession"/> utilizing wavelet features.</returns>
        public WaveletType Wavelet_Type
        {
            get
            {
                return _typeOfWavelet;
            }
            set
            {
                _typeOfWavelet = value;
            }
        }

        /// <summary>
        /// Gets or sets the value that represents the amount of total energy required to store a template.
        /// </summary>
        /// <returns>The value that represents the amount of total energy required to store a template.</returns>
        public double MinEnergy
        {
            get
            {
                return _minEnergy;
            }
            set
            {
                _minEnergy = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.WaveletOptions"/> class.
        /// </summary>
        public WaveletOptions() : this(WaveletType.Bior3_1, 100.0)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.WaveletOptions"/> class.
        /// </summary>
        /// <param name="typeOfWavelet">
        /// The type of wavelet to use.
        /// </param>
        /// <param name="minEnergy">
        /// The value that represents the amount of total energy required to store a template.
        /// </param>
        public WaveletOptions(WaveletType typeOfWavelet, double minEnergy)
        {
            // The parameterless constructor passes Bior3_1 and 100.0.
            _typeOfWavelet = typeOfWavelet;
            _minEnergy = minEnergy;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(WaveletOptions other)
        {
            // MinEnergy is compared with ==, so it must match exactly, and NaN never equals
            // itself.
            return other != null && _typeOfWavelet == other._typeOfWavelet
                && _minEnergy == other._minEnergy;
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
            WaveletOptions other = (WaveletOptions)obj;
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
            // XOR of the enum hash and the double hash, so equal instances always hash the same.
            return _typeOfWavelet.GetHashCode() ^ _minEnergy.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Concatenating the double formats it with the current culture, so the decimal
            // separator can vary.
            return "WaveletOptions: TypeOfWavelet = " + _typeOfWavelet.ToString() + ", MinEnergy = " + _minEnergy;
        }
    }
}
