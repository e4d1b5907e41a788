using System;

namespace NationalInstruments.Vision.Analysis
{
    // Passes the information about the range settings.
    [Serializable]
    public sealed class RangeSettings
    {
        /// <summary>
        /// Initializes a new instance of RangeSettings with SettingType of RotationAngle.
        /// </summary>
        public RangeSettings()
            : this(SettingType.RotationAngle)
        {            
        }

        /// <summary>
        /// Minimum and maximum both default to 0.0, which gives an empty-width range until they are
        /// set.
        /// </summary>
        public RangeSettings(SettingType settingType)
            : this(settingType, 0.0, 0.0)
        {            
        }

        public RangeSettings(SettingType type, double minimum, double maximum)
        {
            // Minimum is not checked against maximum, so an inverted range is stored as given.
            _type = type;
            _maximum = maximum;
            _minimum = minimum;
        }

        /// <summary>
        /// Gets or sets the settings type.
        /// </summary>
        public SettingType Type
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
        /// Gets or sets the minimum value of the setting.
        /// </summary>
        public double Minimum
        {
            get
            {
                return _minimum;
            }

            set
            {
                _minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the setting.
        /// </summary>
        public double Maximum
        {
            get
            {
                return _maximum;
            }

            set
            {
                _maximum = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="RangeSettings"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The RangeSettings to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="RangeSettings"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(RangeSettings other)
        {
            // A straight comparison with ==, so a NaN bound makes the instance unequal to itself.
            return other != null &&
                    _type == other._type && _maximum == other._maximum && _minimum == other._minimum;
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

            RangeSettings value = (RangeSettings)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // If minimum equals maximum, their hashes cancel under XOR. For example,
            // (RotationAngle, 5, 5) hashes the same as (RotationAngle, 0, 0).
            return _type.GetHashCode() ^ _minimum.GetHashCode() ^ _maximum.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains the RangeSettings parameters.</returns>
        public override string ToString()
        {
            return "RangeSettings SettingType=" + _type.ToString() + ", Minimum=" + _minimum + ", Maximum=" + _maximum;
        }

        private SettingType _type;
        private double _minimum;
        private double _maximum;
    }
}
