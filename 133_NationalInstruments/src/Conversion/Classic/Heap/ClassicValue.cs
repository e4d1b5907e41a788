/*
 * Wraps an optional value, telling apart a value that was never given from one that was given,
 * even as null. The static DefaultValue is the zero-initialized struct, so it reports IsDefault,
 * while new ClassicValue(null) does not. Equality compares both the flag and the value, but the
 * hash uses only the value, so DefaultValue and new ClassicValue(null) both hash to 0 while being
 * unequal.
 */
using System;
using System.Linq;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Specifies a possibly missing value in a key-value pair when passing parameters
    /// from a block diagram controller.
    /// </summary>
    public struct ClassicValue
    {
        public static readonly ClassicValue DefaultValue;

        private readonly bool _isNonDefaultValue;
        private readonly object _value;

        public ClassicValue(object value)
        {
            _isNonDefaultValue = true;
            _value = value;
        }

        public bool IsDefault
        {
            get { return !_isNonDefaultValue; }
        }

        /// <summary>
        /// For a default instance this yields null and false.
        /// </summary>
        public bool TryGetValue(out object value)
        {
            value = this._value;
            return this._isNonDefaultValue;
        }

        public override bool Equals(object obj)
        {
            if (obj is ClassicValue other)
            {
                return this._isNonDefaultValue == other._isNonDefaultValue
                       && (this._value?.Equals(other._value) ?? other._value == null);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this._value?.GetHashCode() ?? 0;
        }

        public static bool operator ==(ClassicValue left, ClassicValue right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ClassicValue left, ClassicValue right)
        {
            return !left.Equals(right);
        }
    }
}
