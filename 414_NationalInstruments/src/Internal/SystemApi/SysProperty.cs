using System;
using System.Linq;
using System.Diagnostics;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Property interface
    /// </summary>
    /// <remarks>Created this class because the SW team should not be tied to the interop type SystemApi.SysProperty</remarks>
    [DebuggerDisplay("Type = {_type}, Value = {_value}")]
    public sealed class SysProperty
    {
        /// <summary>
        /// Nothing checks that _value matches _type; the internal constructor accepts any pair, and
        /// the casts and SetProperty rely on them agreeing.
        /// </summary>
        private object _value;
        private PropertyType _type;

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.Bool"/>
        /// </summary>
        public SysProperty(bool value)
            : this(value, PropertyType.Bool)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.Int"/>
        /// </summary>
        public SysProperty(int value)
            : this(value, PropertyType.Int)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.UnsignedInt"/>
        /// </summary>
        public SysProperty(uint value)
            : this(value, PropertyType.UnsignedInt)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.Double"/>
        /// </summary>
        public SysProperty(double value)
            : this(value, PropertyType.Double)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.UnicodeString"/>
        /// </summary>
        public SysProperty(string value)
            : this(value, PropertyType.UnicodeString)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.Guid"/>
        /// </summary>
        public SysProperty(Guid value)
            : this(value, PropertyType.Guid)
        {
        }

        /// <summary>
        /// Creates a new property with type <see cref="PropertyType.Timestamp"/>
        /// </summary>
        public SysProperty(DateTime value)
            : this(value, PropertyType.Timestamp)
        {
        }

        internal SysProperty(object value, PropertyType type)
        {
            _value = value;
            _type = type;
        }

        /// <summary>
        /// Value
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// <see cref="PropertyType"/>
        /// </summary>
        public PropertyType Type
        {
            get { return _type; }
        }

        /// <summary>
        /// Equals method
        /// </summary>
        public override bool Equals(object obj)
        {
            // Comparing with a raw value falls back to a numeric comparison, as doubles, only when
            // this property is numeric. For example, an Int holding 5 equals 5.0; a value that is
            // no number gives false.
            if (obj is SysProperty)
                return Equals((SysProperty)obj);
            else if (_value == null || obj == null)
                return _value == obj;
            else if (_value.Equals(obj))
                return true;
            else if (!IsNumeric || !(obj is IConvertible))
                return false;

            try
            {
                return Convert.ToDouble(_value) == Convert.ToDouble(obj, null);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        /// <summary>
        /// Equals method
        /// </summary>
        public bool Equals(SysProperty other)
        {
            // Delegates to operator ==, so the typed and object overloads use the same
            // numeric-tolerant rules.
            return this == other;
        }

        /// <summary>
        /// Hash method
        /// </summary>
        public override int GetHashCode()
        {
            // Numeric values are hashed as doubles, so int 5 and double 5.0, which compare equal,
            // hash alike.
            if (_value != null && IsNumeric)
                return Convert.ToDouble(_value).GetHashCode();
            return _value != null ? _value.GetHashCode() : 0;
        }

        /// <summary>
        /// ToString method
        /// </summary>
        public override string ToString()
        {
            if (_value != null)
                return _value.ToString();
            else
                return null;
        }

        /// <summary>
        /// Overloaded equality operator
        /// </summary>
        public static bool operator ==(SysProperty a, SysProperty b)
        {
            // If both are null, or both are same instance, return true.
            if (Object.ReferenceEquals(a, b))
                return true;

            // If one is null, but not both, return false.
            if ((object)a == null || (object)b == null)
                return false;

            // A null value matches only a null value of the same type. For example, a null
            // UnicodeString is not equal to a null Guid-typed value.
            if (a._value == null || b._value == null)
                return a._type == b._type && a._value == b._value;

            // If the types differ but both are numeric, both values are compared as doubles, which
            // hold every int and uint exactly, so the result does not depend on operand order.
            if (a._type == b._type && a._value.Equals(b._value))
                return true;
            else
                return a.IsNumeric && b.IsNumeric && Convert.ToDouble(a._value) == Convert.ToDouble(b._value);
        }

        /// <summary>
        /// Overloaded inequality operator
        /// </summary>
        public static bool operator !=(SysProperty a, SysProperty b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type bool
        /// </summary>
        public static implicit operator bool(SysProperty value)
        {
            // A null SysProperty here throws NullReferenceException, not
            // PropertyMismatchException. The same holds for every outgoing cast.
            try
            {
                return (bool)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type, PropertyType.Bool);
            }
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type int
        /// </summary>
        public static implicit operator int(SysProperty value)
        {
            // Numeric casts check the declared type, not the runtime value, and convert with
            // Convert. This rounds a double to the nearest integer, and a value out of range
            // throws OverflowException instead of a mismatch error.
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            return Convert.ToInt32(value._value);
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type uint
        /// </summary>
        public static implicit operator uint(SysProperty value)
        {
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.UnsignedInt);
            return Convert.ToUInt32(value._value);
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type long
        /// </summary>
        public static implicit operator long(SysProperty value)
        {
            // A mismatch on the long cast reports Int as the requested type, because PropertyType
            // has no 64-bit member.
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            return Convert.ToInt64(value._value);
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type double
        /// </summary>
        public static implicit operator double(SysProperty value)
        {
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Double);
            return Convert.ToDouble(value._value);
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type Guid
        /// </summary>
        public static implicit operator Guid(SysProperty value)
        {
            try
            {
                return (Guid)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type, PropertyType.Guid);
            }
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type string
        /// </summary>
        public static implicit operator string(SysProperty value)
        {
            try
            {
                // A null string value casts to null without error, so this cast can return null
                // for an UnicodeString property.
                return (string)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type, PropertyType.UnicodeString);
            }
        }

        /// <summary>
        /// Implicit cast from type SysProperty to type DateTime
        /// </summary>
        public static implicit operator DateTime(SysProperty value)
        {
            try
            {
                return (DateTime)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type, PropertyType.Timestamp);
            }
        }

        /// <summary>
        /// Implicit cast from type bool to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(bool value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type int to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(int value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type uint to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(uint value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type double to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(double value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type Guid to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(Guid value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type string to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(string value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Implicit cast from type DateTime to type SysProperty
        /// </summary>
        public static implicit operator SysProperty(DateTime value)
        {
            return new SysProperty(value);
        }

        /// <summary>
        /// Only Int, UnsignedInt and Double count as numeric. Bool and Timestamp never take part in
        /// numeric conversion.
        /// </summary>
        private bool IsNumeric
        {
            get
            {
                return _type == PropertyType.Int || _type == PropertyType.UnsignedInt || _type == PropertyType.Double;
            }
        }

        private bool IsMatchingType(SysProperty other)
        {
            if (_type == other._type)
                return true;
            if (IsNumeric && other.IsNumeric)
                return true;
            return false;
        }

        /// <summary>
        /// Keeps this property's type and takes the other's value, so a write keeps the declared
        /// type. For example, an Int property given Double 2.5 returns a SysProperty typed Int
        /// whose value is still a boxed double. SetProperty then throws InvalidCastException when
        /// it unboxes that as int.
        /// </summary>
        internal SysProperty MatchType(SysProperty property)
        {
            if (this == property)
                return this;
            if (property._type == _type || IsNumeric && property.IsNumeric)
                return new SysProperty(property._value, _type);
            throw new PropertyMismatchException(_type, property._type);
        }
    }
}
