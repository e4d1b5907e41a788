using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// Encapsulates a System API property value.
	/// </summary>
	[DebuggerDisplay("Type = {_type}, Value = {_value}")]
	public sealed class SysProperty : IEquatable<SysProperty>
	{

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// Boolean value.
		/// </summary>
		/// <param name="value">Boolean value to store in the new property.</param>
		public SysProperty(bool value) : this((object)value, PropertyType.Bool) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// Integer value.
		/// </summary>
		/// <param name="value">Integer value to store in the new property.</param>
		public SysProperty(int value) : this((object)value, PropertyType.Int) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// Unsigned Integer value.
		/// </summary>
		/// <param name="value">Unsigned Integer value to store in the new property.</param>
		public SysProperty(uint value) : this((object)value, PropertyType.UnsignedInt) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// Double value.
		/// </summary>
		/// <param name="value">Double value to store in the new property.</param>
		public SysProperty(double value) : this((object)value, PropertyType.Double) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// String value.
		/// </summary>
		/// <param name="value">String value to store in the new property.</param>
		public SysProperty(string value) : this((object)value, PropertyType.UnicodeString) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// Guid value.
		/// </summary>
		/// <param name="value">Guid value to store in the new property.</param>
		public SysProperty(Guid value) : this((object)value, PropertyType.Guid) { }

		/// <summary>
		/// Creates a new instance of <see cref="SysProperty"/> which contains the specified
		/// DateTime value.
		/// </summary>
		/// <param name="value">DateTime value to store in the new property.</param>
		public SysProperty(DateTime value) : this((object)value, PropertyType.Timestamp) { }

		/// <summary>
		/// Internal constructor used for values coming from the native component; the public
		/// constructors route through it with the matching PropertyType.
		/// </summary>
		internal SysProperty(object value, PropertyType type)
		{
			_value = value;
			_type = type;

			// A native UTC timestamp struct is converted to DateTime here, so Value never holds
			// the struct and the DateTime conversions and ToSysAttrTimestampUTC work on it. The
			// stored type is whatever the caller passed and is not changed.
			if (value is norvolin.mxSysAttrTimestampUTC)
				_value = DateTimeFromTimestampUtc((norvolin.mxSysAttrTimestampUTC)value);
		}

		#region Public properties

		/// <summary>
		/// Gets the value contained in this property.
		/// </summary>
		public object Value { get { return _value; } }
		/// <summary>
		/// Gets the type of the value contained in this property.
		/// </summary>
		public PropertyType Type { get { return _type; } }

		/// <summary>
		/// Determines whether this object is equal to another.
		/// </summary>
		/// <param name="obj">Object to compare for equality.</param>
		/// <returns>True if the values are identical, or obj is a numeric value
		/// equal to the contained numeric value.</returns>
		public override bool Equals(object obj)
		{
			// Another SysProperty goes to the strict property comparison rather than being
			// compared against the wrapped value.
			if (obj is SysProperty)
				return Equals((SysProperty)obj);
			// With a null on either side, this is a reference comparison, so only null equals
			// null.
			if (_value == null || obj == null)
				return _value == obj;
			if (_value.Equals(obj))
				return true;
			// Cross-type numeric match: both values are compared as doubles. For example, an Int
			// property holding 5 equals a double 5.0; an obj that is no number gives false.
			if (!IsNumeric || !(obj is IConvertible))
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
		/// Determines whether this object is equal to another <see cref="SysProperty"/>.
		/// </summary>
		/// <param name="other">Other <see cref="SysProperty"/> to compare for equality.</param>
		/// <returns>True if the values are identical.</returns>
		public bool Equals(SysProperty other)
		{
			// Delegates to operator ==, which also handles a null argument.
			return (this == other);
		}

		/// <summary>
		/// Returns a hash code for the contained value.
		/// </summary>
		/// <returns>The hash of the contained value (of its double value for a numeric property),
		/// or zero if the contained value is null.</returns>
		public override int GetHashCode()
		{
			// Numeric properties are hashed as doubles, so values that compare equal across types,
			// such as int 5 and double 5.0, hash alike.
			if (_value != null && IsNumeric)
				return Convert.ToDouble(_value).GetHashCode();
			return _value == null ? 0 : _value.GetHashCode();
		}

		/// <summary>
		/// Returns a text representation of the value of this property.
		/// </summary>
		/// <returns>
		/// The text representation of the value of this property, or null if the contained value
		/// is null.
		/// </returns>
		public override string ToString()
		{
			return _value == null ? null : _value.ToString();
		}

		/// <summary>
		/// Tests if two properties are not equal.
		/// </summary>
		/// <param name="a">First property to compare.</param>
		/// <param name="b">Second property to compare.</param>
		/// <returns>True if the two properties are not equal.</returns>
		public static bool operator !=(SysProperty a, SysProperty b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Tests if two properties are equal.
		/// </summary>
		/// <param name="a">First property to compare.</param>
		/// <param name="b">Second property to compare.</param>
		/// <returns>True if the two properties are equal.</returns>
		public static bool operator ==(SysProperty a, SysProperty b)
		{
			// Casting to object forces reference comparison. Using == on the SysProperty operands
			// would call this operator again and recurse without end.
			object ao = a;
			object bo = b;

			if (ao == null || bo == null)
				return (ao == null && bo == null);
			// If either value is null, the properties are equal only when both values are null and
			// the types match.
			if (a._value == null || b._value == null)
				return (a._type == b._type && a._value == b._value);
			// Same type and equal values is the fast path. When the types differ, only numeric
			// types get a further chance below.
			if (a._type == b._type && a._value.Equals(b._value))
				return true;
			// Numeric values of different types are compared as doubles, which hold every int and
			// uint exactly, so the result does not depend on operand order.
			if (a.IsNumeric && b.IsNumeric)
				return Convert.ToDouble(a._value) == Convert.ToDouble(b._value);
			return false;
		}

        /// <summary>
        /// Returns the Boolean value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Boolean value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator bool(SysProperty value)
        {
            // The unboxing cast succeeds only for a stored bool. Any other stored type becomes
            // PropertyMismatchException, while a null value throws NullReferenceException instead.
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
        /// Returns the Integer value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Integer value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator int(SysProperty value)
        {
            // Any numeric type is accepted and converted with Convert. A Double is rounded, so 2.5
            // becomes 2, and an out-of-range value throws OverflowException instead of
            // PropertyMismatchException.
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            return Convert.ToInt32(value._value);
        }

        /// <summary>
        /// Returns the Unsigned Integer value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Unsigned Integer value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator uint(SysProperty value)
        {
            // A negative Int or Double fails here with OverflowException from Convert.ToUInt32.
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.UnsignedInt);
            return Convert.ToUInt32(value._value);
        }

        /// <summary>
        /// Returns the value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Long value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator long(SysProperty value)
        {
            // The mismatch exception reports Int as the expected type, because there is no 64-bit
            // PropertyType.
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Int);
            return Convert.ToInt64(value._value);
        }

        /// <summary>
        /// Returns the Double value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Double value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator double(SysProperty value)
        {
            if (!value.IsNumeric)
                throw new PropertyMismatchException(value._type, PropertyType.Double);
            return Convert.ToDouble(value._value);
        }

        /// <summary>
        /// Returns the Guid value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The Guid value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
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
        /// Returns the String value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The String value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator string(SysProperty value)
        {
            try
            {
                // Reference cast: a null value returns null rather than throwing.
                return (string)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type,
                    PropertyType.UnicodeString);
            }
        }

        /// <summary>
        /// Returns the DateTime value encapsulated in the specified property.
        /// </summary>
        /// <param name="value">
        /// Property containing the value to return.
        /// </param>
        /// <returns>
        /// The DateTime value contained in the specified property.
        /// </returns>
        /// <exception cref="PropertyMismatchException">
        /// <para>The property specified in <paramref name="value"/> contains another
        /// type.</para>
        /// </exception>
        public static implicit operator DateTime(SysProperty value)
        {
            try
            {
                return (DateTime)value._value;
            }
            catch (InvalidCastException)
            {
                throw new PropertyMismatchException(value._type,
                    PropertyType.Timestamp);
            }
        }

		/// <summary>
		/// Creates a new property containing the specified Boolean value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified Boolean value.
		/// </returns>
		public static implicit operator SysProperty(bool value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified Integer value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified Integer value.
		/// </returns>
		public static implicit operator SysProperty(int value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified Unsigned Integer value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified Unsigned Integer value.
		/// </returns>
		public static implicit operator SysProperty(uint value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified Double value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified Double value.
		/// </returns>
		public static implicit operator SysProperty(double value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified Guid value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified Guid value.
		/// </returns>
		public static implicit operator SysProperty(Guid value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified String value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified String value.
		/// </returns>
		public static implicit operator SysProperty(string value)
		{
			return new SysProperty(value);
		}

		/// <summary>
		/// Creates a new property containing the specified DateTime value.
		/// </summary>
		/// <param name="value">Value to encapsulate in the resulting property.</param>
		/// <returns>
		/// A new <see cref="SysProperty"/> encapsulating the specified DateTime value.
		/// </returns>
		public static implicit operator SysProperty(DateTime value)
		{
			return new SysProperty(value);
		}

		#endregion

		#region Private/Internal members

		/// <summary>
		/// Int, UnsignedInt and Double are the types that may be compared and converted across one
		/// another.
		/// </summary>
		bool IsNumeric
		{
			get
			{
				return
					_type == PropertyType.Int ||
					_type == PropertyType.UnsignedInt ||
					_type == PropertyType.Double;
			}
		}

		bool IsMatchingType(SysProperty other)
		{
			if (_type == other._type)
				return true;
			if (IsNumeric && other.IsNumeric)
				return true;
			return false;
		}

		/// <summary>
		/// Returns the given property's value retagged with this property's type, so stored values
		/// keep a consistent type. The value is not converted, so an Int tag may then wrap a boxed
		/// double. Mismatched non-numeric types throw.
		/// </summary>
		internal SysProperty MatchType(SysProperty property)
		{
			// Equal properties return this instance unchanged, with no new allocation.
			if (this == property)
				return this;
			else if (property._type == _type || (IsNumeric && property.IsNumeric))
				return new SysProperty(property._value, _type);
			else
				throw new PropertyMismatchException(_type, property._type);
		}

		internal norvolin.mxSysAttrTimestampUTC ToSysAttrTimestampUTC()
		{
			// Only a stored DateTime converts. Any other value, including null, throws
			// PropertyMismatchException.
			if (_value is DateTime)
				return TimestampUtcFromDateTime((DateTime)_value);
			else
				throw new PropertyMismatchException(_type, PropertyType.Timestamp);
		}

		/// <summary>
		/// t1 and t2 hold the fraction; t3 and t4 hold the seconds.
		/// </summary>
		internal static DateTime DateTimeFromTimestampUtc(norvolin.mxSysAttrTimestampUTC value)
		{
			return SysTimestampHelper.ConvertTimestampUTC(value.t1, value.t2, value.t3, value.t4);
		}

		internal static norvolin.mxSysAttrTimestampUTC TimestampUtcFromDateTime(DateTime value)
		{
			// The array order is t1 to t4: fraction low, fraction high, seconds low, seconds high.
			uint[] timestamp = SysTimestampHelper.ConvertTimestampUTC(value);
			return new norvolin.mxSysAttrTimestampUTC
			{
				t1 = timestamp[0],
				t2 = timestamp[1],
				t3 = timestamp[2],
				t4 = timestamp[3]
			};
		}

		#endregion

		private object _value;
		private PropertyType _type;
	}
}
