using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using Validation = NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.Controls
{
	/// <summary>Represents one of a set of common relative orientations. </summary>
	/// <remarks>Although this class is derived from <see cref="EnumObject" />, it is not an enumeration as it may have unique parameters.</remarks>
	[SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
	[TypeConverter(typeof(RelativeOrientationConverter))]
	public abstract class RelativeOrientation : EnumObject
	{
		/// <summary>Gets the rotation angle, in degrees, relative to the given base angle.</summary>
		/// <param name="baseAngle">The base angle, in degrees.</param>
		/// <returns>The rotation angle, in degrees.</returns>
		public abstract double GetRotationAngle(double baseAngle);

		/// <summary>Gets a predefined relative orientation in which text has no rotation.</summary>
		public static RelativeOrientation None
		{
			// The parameterless orientations are singletons, so every caller gets the same
			// instance.
			get { return NoneImpl.Instance; }
		}

		/// <summary>Gets a predefined relative orientation in which text is rotated 90 degrees at vertical positions.</summary>
		/// <remarks>
		/// <para>This relative orientation holds text horizontal at cardinal orientations (north, east, south, and west) and at -90 and +90 degrees rotation for everything else. It is the default used by <see cref="AxisLabelStyle.Rotation" /> (though the <see cref="RelativeOrientation" /> type is not used with that property).</para>
		/// </remarks>
		public static RelativeOrientation Natural
		{
			get { return NaturalImpl.Instance; }
		}

		/// <summary>Gets a predefined relative orientation in which text is always rotated 90 degrees with respect to its base angle, resulting in text that is normal to the scale's axis.</summary>
		public static RelativeOrientation Perpendicular
		{
			get { return PerpendicularImpl.Instance; }
		}

		/// <summary>Creates a <see cref="RelativeOrientation" /> based on a given offset angle, in degrees.</summary>
		/// <param name="offsetAngle">The offset angle, in degrees.</param>
		/// <returns>The resulting relative orientation.</returns>
		public static RelativeOrientation CreateOffset(double offsetAngle)
		{
			// Special values such as NaN or infinity are rejected, because they would spread into
			// every angle the orientation computes.
			Validation.NotSpecialValue(Validation.GuardParam(offsetAngle, "offsetAngle"));
			return new OffsetImpl(offsetAngle);
		}

		/// <summary>Creates a <see cref="RelativeOrientation" /> based on a given constant angle, in degrees.</summary>
		/// <param name="angle">The constant angle, in degrees.</param>
		/// <returns>The resulting relative orientation.</returns>
		public static RelativeOrientation CreateConstant(double angle)
		{
			// Special values are rejected for the same reason as in CreateOffset, since this angle
			// is returned unchanged for every base angle.
			Validation.NotSpecialValue(Validation.GuardParam(angle, "angle"));
			return new ConstantImpl(angle);
		}

		/// <inheritdoc />
		// ReSharper disable once ConvertPropertyToExpressionBody
		public override sealed Type UnderlyingType
		{
			// Sealed so that every subclass reports the abstract base as its type, which lets
			// orientations be compared with each other as one kind of value.
			get { return typeof(RelativeOrientation); }
		}

		/// <summary>Initializes a new instance of the <see cref="RelativeOrientation" /> class. </summary>
		protected RelativeOrientation() { }

		#region Concrete Definitions

		private sealed class NoneImpl : RelativeOrientation
		{
			public static readonly NoneImpl Instance = new NoneImpl();

			private NoneImpl() { }

			public override string Name
			{
				get { return "None"; }
			}

			public override double GetRotationAngle(double baseAngle)
			{
				// Zero is returned whatever the base angle, so text is never rotated.
				return 0;
			}
		}

		private sealed class NaturalImpl : RelativeOrientation
		{
			public static readonly NaturalImpl Instance = new NaturalImpl();

			/// <summary>
			/// Base angles in this band, after wrapping into 0..360, get a rotation of -90 degrees.
			/// </summary>
			private static readonly Range<double> _leftVertical = Range.Create(225d, 315d);
			/// <summary>
			/// Base angles in this band get a rotation of +90 degrees; all other angles, including
			/// the cardinal directions 0 and 180, get zero.
			/// </summary>
			private static readonly Range<double> _rightVertical = Range.Create(45d, 135d);

			private NaturalImpl() { }

			public override string Name
			{
				get { return "Natural"; }
			}

			public override double GetRotationAngle(double baseAngle)
			{
				// The angle is wrapped first so that inputs outside 0..360 fall into the ranges
				// above, for example -90 becomes 270 and yields -90.
				var modified = AngleUtility.ModAngleToBetween0And360(baseAngle);
				if (_leftVertical.Contains(modified))
				{
					return -90;
				}
				return _rightVertical.Contains(modified) ? 90 : 0;
			}
		}

		private sealed class PerpendicularImpl : RelativeOrientation
		{
			public static readonly PerpendicularImpl Instance = new PerpendicularImpl();

			private PerpendicularImpl() { }

			public override string Name
			{
				get { return "Perpendicular"; }
			}

			public override double GetRotationAngle(double baseAngle)
			{
				// The base angle is returned unchanged and taken as the perpendicular rotation
				// itself; for example, a base of 30 gives 30.
				return baseAngle;
			}
		}

		private sealed class OffsetImpl : RelativeOrientation
		{
			private readonly double _offset;

			public OffsetImpl(double offset)
			{
				_offset = offset;
			}

			public override string Name
			{
				// The name is marked as not localized, and ToString appends the offset to it.
				get { return LocalizationHelpers.NotLocalized("Offset"); }
			}

			public override string ToString()
			{
				// Uses the invariant culture so the text is the same under every locale, for
				// example "Offset: 12.5".
				return Name + ": " + _offset.ToString(CultureInfo.InvariantCulture);
			}

			protected override int CompareParameters(EnumObject other)
			{
				// The base comparison only reaches this point for another OffsetImpl, so the
				// assert is expected to hold; the two are ordered by their offset value.
				var otherConcrete = other.AssertType<OffsetImpl>();
				return _offset.CompareTo(otherConcrete._offset);
			}

			public override double GetRotationAngle(double baseAngle)
			{
				// Example: a base of 90 with an offset of 15 gives 105. The result is not wrapped
				// into 0..360.
				return baseAngle + _offset;
			}
		}

		private sealed class ConstantImpl : RelativeOrientation
		{
			private readonly double _angle;

			public ConstantImpl(double angle)
			{
				_angle = angle;
			}

			public override string Name
			{
				get { return LocalizationHelpers.NotLocalized("Constant"); }
			}

			public override string ToString()
			{
				// Uses the invariant culture so the text is the same under every locale, for
				// example "Constant: 45".
				return Name + ": " + _angle.ToString(CultureInfo.InvariantCulture);
			}

			protected override int CompareParameters(EnumObject other)
			{
				var otherConcrete = other.AssertType<ConstantImpl>();
				return _angle.CompareTo(otherConcrete._angle);
			}

			public override double GetRotationAngle(double baseAngle)
			{
				// The base angle is ignored, so every label gets the same fixed rotation.
				return _angle;
			}
		}
		#endregion
	}

}
