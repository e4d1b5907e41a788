using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a single marker in a <see cref="ColorScale"/>.
	/// </summary>
	public struct ColorScaleMarker : IEquatable<ColorScaleMarker>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ColorScaleMarker"/> structure
		/// with the specified value and color.
		/// </summary>
		/// <param name="value">The marker value.</param>
		/// <param name="color">The marker color.</param>
		public ColorScaleMarker(object value, Color color)
			: this()
		{
			// Value is kept as object and is converted to the scale's data type only by the owning
			// scale.
			Value = value;
			Color = color;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return "{0}: Color={1}, Value={2}".FormatWithCurrentCulture(
				nameof(ColorScaleMarker),
				Color,
				Value ?? "<null>");
		}

		/// <summary>
		/// Gets or sets the value of this <see cref="ColorScaleMarker"/>.
		/// </summary>
		[TypeConverter(typeof(StringConverter))]
		public object Value
		{
			get { return _privateBackingFieldForProperty_Value; }
			set
			{
				if (!EqualityComparer<object>.Default.Equals(_privateBackingFieldForProperty_Value, value))
				{
					_privateBackingFieldForProperty_Value = value;
				}
			}
		}
		private object _privateBackingFieldForProperty_Value ;

		/// <summary>
		/// Gets or sets the color of this <see cref="ColorScaleMarker"/>.
		/// </summary>
		public Color Color
		{
			get { return _privateBackingFieldForProperty_Color; }
			set
			{
				if (!EqualityComparer<Color>.Default.Equals(_privateBackingFieldForProperty_Color, value))
				{
					_privateBackingFieldForProperty_Color = value;
				}
			}
		}
		private Color _privateBackingFieldForProperty_Color ;

		#region IEquatable<ColorScaleMarker> Members

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
		/// </returns>
		public bool Equals(ColorScaleMarker other)
		{
			// Value is compared with object equality, so values of different boxed types, such as
			// an int and a double holding the same number, are not equal.
			return EqualityComparer<object>.Default.Equals(Value, other.Value) &&
				EqualityComparer<Color>.Default.Equals(Color, other.Color);
		}

		/// <summary>
		/// Indicates whether two <see cref="ColorScaleMarker"/> objects are equal.
		/// </summary>
		/// <param name="left">A <see cref="ColorScaleMarker"/> to compare.</param>
		/// <param name="right">A <see cref="ColorScaleMarker"/> to compare.</param>
		/// <returns>
		/// <c>true</c> if both <see cref="ColorScaleMarker"/> objects are equal; otherwise, <c>false</c>.
		/// </returns>
		public static bool operator ==(ColorScaleMarker left, ColorScaleMarker right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Indicates whether two <see cref="ColorScaleMarker"/> objects are not equal.
		/// </summary>
		/// <param name="left">A <see cref="ColorScaleMarker"/> to compare.</param>
		/// <param name="right">A <see cref="ColorScaleMarker"/> to compare.</param>
		/// <returns>
		/// <c>true</c> if both <see cref="ColorScaleMarker"/> objects are not equal; otherwise, <c>false</c>.
		/// </returns>
		public static bool operator !=(ColorScaleMarker left, ColorScaleMarker right)
		{
			return !(left == right);
		}

		#endregion

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return obj is ColorScaleMarker && Equals((ColorScaleMarker)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// Value may be null, so the hash goes through SafeGetHashCode; the shift and add is
			// the hash multiplied by 33 before the color hash is mixed in.
			var hash = Value.SafeGetHashCode();
			hash = ((hash << 5) + hash) ^ Color.SafeGetHashCode();
			return hash;
		}
	}
}
