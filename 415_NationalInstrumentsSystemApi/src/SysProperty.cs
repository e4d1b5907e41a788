/*
 * Holds a boxed value plus a PropertyType label, both set once in the constructor and built
 * through typed constructors or implicit conversions from bool, int, uint, double, string, Guid
 * and DateTime. Equality treats Int, UnsignedInt and Double as one numeric family compared by
 * value, and GetHashCode follows the same rule. Implicit conversions out check the type and throw
 * PropertyMismatchException on a mismatch, with numeric ones converting across the family.
 * MatchType lets PropertyBag keep a stored type when a new value arrives.
 */
using System;
using System.Diagnostics;

namespace NationalInstruments.SystemApi {
    [DebuggerDisplay("Type = {_type}, Value = {_value}")]
    public sealed class SysProperty : IEquatable<SysProperty> {
        public SysProperty(bool value)
            : this(value, PropertyType.Bool) {
        }

        public SysProperty(int value)
            : this(value, PropertyType.Int) {
        }

        public SysProperty(uint value)
            : this(value, PropertyType.UnsignedInt) {
        }

        public SysProperty(double value)
            : this(value, PropertyType.Double) {
        }

        public SysProperty(string value)
            : this(value, PropertyType.UnicodeString) {
        }

        public SysProperty(Guid value)
            : this(value, PropertyType.Guid) {
        }

        public SysProperty(DateTime value)
            : this(value, PropertyType.Timestamp) {
        }

        /// <summary>
        /// Pairs any object with any type without checking; MatchType uses it, so Type may say Int
        /// while Value holds a double.
        /// </summary>
        internal SysProperty(object value, PropertyType type) {
            _value = value;
            _type = type;
        }

        public object Value {
            get { return _value; }
        }

        public PropertyType Type {
            get { return _type; }
        }

        #region Operators

        /// <summary>
        /// Null references compare equal only to each other, and a null Value matches only a null
        /// Value of the same type. Same-type values use Equals, so Int 3 == Double 3.0 is true
        /// through the numeric path while Int 3 == UnicodeString "3" is false.
        /// </summary>
        public static bool operator ==(SysProperty a, SysProperty b) {
            var aa = (object) a;
            var bb = (object) b;

            if (aa == null || bb == null) {
                return aa == bb;
            }

            if (a._value == null || b._value == null) {
                return a._type == b._type && a._value == b._value;
            }

            if (a._type == b._type && a._value.Equals(b._value)) {
                return true;
            }

            // Numeric values of different types are compared as doubles, which hold every int and
            // uint exactly, so the result does not depend on operand order.
            return a.IsNumeric && b.IsNumeric &&
                Convert.ToDouble(a._value) == Convert.ToDouble(b._value);
        }

        public static bool operator !=(SysProperty a, SysProperty b) {
            return !(a == b);
        }

        /// <summary>
        /// Unboxing needs the exact boxed type, so only a boxed bool converts; the
        /// InvalidCastException is rethrown as PropertyMismatchException naming both types.
        /// </summary>
        public static implicit operator bool(SysProperty value) {
            try {
                return (bool) value._value;
            }
            catch (InvalidCastException) {
                throw new PropertyMismatchException(value._type, PropertyType.Bool);
            }
        }

        /// <summary>
        /// Any numeric type converts through Convert, which rounds a double to the nearest even
        /// integer at .5, so 2.5 gives 2 and 3.5 gives 4, and throws OverflowException when out of
        /// range, such as a uint above int.MaxValue.
        /// </summary>
        public static implicit operator int(SysProperty value) {
            if (!value.IsNumeric) {
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            }

            return Convert.ToInt32(value._value);
        }

        public static implicit operator uint(SysProperty value) {
            if (!value.IsNumeric) {
                throw new PropertyMismatchException(value._type, PropertyType.UnsignedInt);
            }

            return Convert.ToUInt32(value._value);
        }

        /// <summary>
        /// A mismatch is reported with Int as the requested type.
        /// </summary>
        public static implicit operator long(SysProperty value) {
            if (!value.IsNumeric) {
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            }

            return Convert.ToInt64(value._value);
        }

        public static implicit operator double(SysProperty value) {
            if (!value.IsNumeric) {
                throw new PropertyMismatchException(value._type, PropertyType.Double);
            }

            return Convert.ToDouble(value._value);
        }

        public static implicit operator Guid(SysProperty value) {
            try {
                return (Guid) value._value;
            }
            catch (InvalidCastException) {
                throw new PropertyMismatchException(value._type, PropertyType.Guid);
            }
        }

        /// <summary>
        /// Reference cast: a null Value gives null, and any non-string throws
        /// PropertyMismatchException.
        /// </summary>
        public static implicit operator string(SysProperty value) {
            try {
                return (string) value._value;
            }
            catch (InvalidCastException) {
                throw new PropertyMismatchException(value._type, PropertyType.UnicodeString);
            }
        }

        public static implicit operator DateTime(SysProperty value) {
            try {
                return (DateTime) value._value;
            }
            catch (InvalidCastException) {
                throw new PropertyMismatchException(value._type, PropertyType.Timestamp);
            }
        }

        /// <summary>
        /// Each conversion in picks the constructor of the same type, so an int literal becomes Int
        /// and 5.0 becomes Double; a null string gives a property with a null Value, not a null
        /// reference.
        /// </summary>
        public static implicit operator SysProperty(bool value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(int value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(uint value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(double value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(Guid value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(string value) {
            return new SysProperty(value);
        }

        public static implicit operator SysProperty(DateTime value) {
            return new SysProperty(value);
        }

        #endregion

        #region Equality

        /// <summary>
        /// Also compares against raw values: after an exact Equals, a numeric property compares as
        /// double with any IConvertible, so Int 3 equals the double 3.0 and also the string "3",
        /// which Convert parses; conversion failures return false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is SysProperty) {
                return Equals((SysProperty) obj);
            }

            if (_value == null || obj == null) {
                return _value == obj;
            }

            if (_value.Equals(obj)) {
                return true;
            }

            if (!IsNumeric || !(obj is IConvertible)) {
                return false;
            }

            try {
                return Convert.ToDouble(_value) == Convert.ToDouble(obj, null);
            }
            catch (FormatException) {
                return false;
            }
            catch (OverflowException) {
                return false;
            }
            catch (InvalidCastException) {
                return false;
            }
        }

        public bool Equals(SysProperty other) {
            return this == other;
        }

        /// <summary>
        /// Numeric values are hashed as doubles so that values comparing equal across types hash
        /// alike; for example, int 1 and double 1.0.
        /// </summary>
        public override int GetHashCode() {
            if (_value != null && IsNumeric) {
                return Convert.ToDouble(_value).GetHashCode();
            }

            return _value != null ? _value.GetHashCode() : 0;
        }

        #endregion Equality


        /// <summary>
        /// Returns null, not an empty string, when Value is null.
        /// </summary>
        public override string ToString() {
            if (_value != null) {
                return _value.ToString();
            }

            return null;
        }

        #region implementation details

        private bool IsNumeric {
            get {
                return _type == PropertyType.Int || _type == PropertyType.UnsignedInt ||
                       _type == PropertyType.Double;
            }
        }

        private bool IsMatchingType(SysProperty other) {
            if (_type == other._type) {
                return true;
            }

            if (IsNumeric && other.IsNumeric) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns this when the values already compare equal, so PropertyBag sees no change.
        /// Otherwise same-type or both-numeric values are rewrapped with this instance's type, so a
        /// stored UnsignedInt given Int 7 yields UnsignedInt wrapping the int 7. Any other pair
        /// throws with the existing type first.
        /// </summary>
        internal SysProperty MatchType(SysProperty property) {
            if (this == property) {
                return this;
            }

            if (property._type == _type ||
                (IsNumeric && property.IsNumeric)) {
                return new SysProperty(property._value, _type);
            }

            throw new PropertyMismatchException(_type, property._type);
        }

        #endregion

        private object _value;
        private PropertyType _type;
    }
}
