using System;

namespace NationalInstruments.Vision.Analysis
{
    // Passes the information about the advanced setup data used for geometric pattern matching functions.
    [Serializable]
    public sealed class GeometricAdvancedSetupDataOption
    {
        /// <summary>
        /// Initializes a new instance CurveExtractionMode of GeometricSetupData.
        /// </summary>
        public GeometricAdvancedSetupDataOption()
            : this(GeometricSetupData.CurveExtractionMode)
        {            
        }

        /// <summary>
        /// Initializes a new instance of GeoMetricAdvancedSetupDataOption with the given geometric setup data.
        /// </summary>
        public GeometricAdvancedSetupDataOption(GeometricSetupData type)
            : this(type, 0.0)
        {                    
        }

        /// <summary>
        /// Initializes a new instance of GeoMetricAdvancedSetupDataOption with the given geometric setup data and value.
        /// </summary>
        public GeometricAdvancedSetupDataOption(GeometricSetupData type, double value)
        {
            // The value is not checked against the chosen type; any double is stored.
            _type = type;
            _value = value;
        }

        /// <summary>
        /// Gets or sets the supported advanced setup fields.
        /// </summary>
        public GeometricSetupData Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        /// <summary>
        /// Gets or sets the value for the corresponding setup field provided in <see cref="Type"/>.
        /// </summary>
        public double Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="GeometricAdvancedSetupDataOption"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The GeonetricAdvancedSetupDataOption to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="GeometricAdvancedSetupDataOption"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(GeometricAdvancedSetupDataOption other)
        {
            // Doubles are compared exactly with ==, so values that differ only by rounding, or
            // NaN, are not equal.
            return other != null &&
                    _type == other._type && _value == other._value;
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

            GeometricAdvancedSetupDataOption value = (GeometricAdvancedSetupDataOption)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This combines the enum hash with the double hash by XOR.
            return _type.GetHashCode() ^ _value.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains GeometricAdvancedSetupDataOption.</returns>
        public override string ToString()
        {
            return "GeometricAdvancedSetupDataOption Type=" + _type.ToString() + ", Value=" + _value;
        }

        private GeometricSetupData _type;
        private double _value;
    }
}
