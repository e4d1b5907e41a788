using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides a set of <see langword="static"/> utilities around the <see cref="Enum"/> type and its derivatives.
	/// </summary>
	/// <remarks>
	/// This class is never instantiated.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class EnumUtility
	{
		/// <summary>
		/// Checks whether a value is one of the defined values of its enum type.
		/// </summary>
		/// <param name="value">The value of an enum to check.</param>
		/// <returns><see langword="true"/> if the value is an acceptable enum value.</returns>
		[Obsolete("This method is being removed in the next platform iteration of Common.", true)]
		public static bool IsExplicitlyDefined(this Enum value) => Enum.IsDefined(value.GetType(), value);

		// Based on Enum.ToUInt64 and Enum.IsDefined.

		/// <summary>
		/// Checks whether a value lies within the range of defined values of its enum type.
		/// </summary>
		/// <param name="value">The value to check.</param>
		/// <returns><see langword="true"/> if the value can be represented by its enum type.</returns>
		public static bool IsDefined(this Enum value)
		{
			// A null value throws here before any lookup.
			Type type = value.GetType();

			// NB: Ignore whether type is flags or not (only affects behavior if 0 is undefined).

			EnumVerifier verifier = verifiers[type];

			// A verifier is built for each enum type on first use and reused after that.
			return verifier.IsEnumDefined(value);
		}

		/// <summary>
		/// Gets an array of all enum values of the specified enum type.
		/// </summary>
		/// <typeparam name="TEnum">An enum type.</typeparam>
		/// <returns>An array containing all of the enum values of type <typeparamref name="TEnum"/>.</returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="TEnum"/> did not resolve to an enum type.
		/// </exception>
		/// <remarks>
		/// This method wraps <see cref="Enum.GetValues(Type)"/> to avoid the need for boxing the values.
		/// </remarks>
		public static TEnum[] GetValues<TEnum>() where TEnum : struct => (TEnum[])GetValuesImpl(typeof(TEnum));

		/// <summary>
		/// Converts typed strings into enumerators.
		/// </summary>
		/// <typeparam name="TEnum">An enum type to convert to.</typeparam>
		/// <param name="value">The string containing the enumerator values. For example, "Field1, Field2, Field3".</param>
		/// <param name="ignoreCase">Whether case should be ignored during the string comparison.</param>
		/// <returns>The enum value parsed from the string.</returns>
		public static TEnum Parse<TEnum>(string value, bool ignoreCase = false) => (TEnum)Enum.Parse(typeof(TEnum), value, ignoreCase);

		/// <summary>
		/// Determines whether an enum is considered a flag enum.
		/// </summary>
		/// <param name="type">An enum type.</param>
		/// <returns><see langword="true"/> if the enum is a flag enum.</returns>
		private static bool IsFlagEnum(Type type) => CommonExtensions.GetCustomAttributes<FlagsAttribute>(ReflectionCompatibility.GetTypeInfo(type), false).Any();

		/// <summary>
		/// Gets an untyped array of all enum values of the specified enum.
		/// </summary>
		/// <param name="type">An enum type.</param>
		/// <returns>An array containing all of the enum values of type <paramref name="type"/>.</returns>
		/// <exception cref="ArgumentException"><paramref name="type"/> is not an <see langword="enum"/> type."</exception>
		/// <remarks>
		/// This method wraps <see cref="Enum.GetValues(Type)"/> to avoid the need for boxing the values.
		/// </remarks>
		private static Array GetValuesImpl(Type type) => Enum.GetValues(type);

		/// <summary>Caches enum information by type.</summary>
		private static readonly LazyMap<Type, EnumVerifier> verifiers = new LazyMap<Type, EnumVerifier>(EnumVerifier.Create);

		/// <summary>
		/// A type that allows checking whether a value of the underling enum type of this verifier instance is one of the defined enum values.
		/// Provides methods that improve the performance of enum checks for enums with particular sparsity patterns.
		/// </summary>
		private struct EnumVerifier
		{
			/// <summary>An empty array.</summary>
			private static readonly long[] emptyArray = new long[0];

			/// <summary>An array of length one whose only item is <c>0</c>.</summary>
			private static readonly long[] falseArray = new long[1];

			/// <summary>
			/// This value has one of a set of meanings depending on the sparsity layout of the enum. The following pseudo-code describes the meaning:
			/// </summary>
			/// <code>type LayoutType = Packed | Bitwise | Sparse</code>
			private readonly long rangeOrMask;

			/// <summary>
			/// For bitwise layouts, one of the sentinel arrays telling whether zero is defined;
			/// for sparse layouts, the sorted defined values; for packed layouts, <see langword="null"/>.
			/// </summary>
			private readonly long[] falseSentinel;

			/// <summary>
			/// <b>Private constructor.</b>
			///
			/// Creates a struct describing an enum type.
			/// </summary>
			/// <param name="value">The bit mask of all defined values.</param>
			/// <param name="falseTestsDefined">Whether to treat value zero as defined. Packed or bitwise only.</param>
			private EnumVerifier(long value, bool falseTestsDefined)
			{
				// In the bitwise form this holds the OR of every defined value.
				this.rangeOrMask = value;
				// The sentinel identity records the zero rule: emptyArray means zero is defined,
				// falseArray means it is not.
				this.falseSentinel = falseTestsDefined ? emptyArray : falseArray;
			}

			/// <summary>
			/// <b>Private constructor.</b>
			///
			/// Creates a struct describing an enum type.
			/// </summary>
			/// <param name="lowerBound">The lowest defined value.</param>
			/// <param name="count">The number of consecutive defined values.</param>
			private EnumVerifier(int lowerBound, int count)
			{
				// Count goes in the high 32 bits and the lower bound in the low 32; lower bound -2
				// with count 5 gives 0x00000005FFFFFFFE.
				this.rangeOrMask = (((long)count) << 32) | (((uint)lowerBound) & 0xFFFFFFFFL);
				// A null array marks the packed layout for IsEnumDefined.
				this.falseSentinel = null;
			}

			/// <summary>
			/// <b>Private constructor.</b>
			///
			/// Creates a struct describing an enum type.
			/// </summary>
			/// <param name="definitions">The sorted defined values.</param>
			private EnumVerifier(long[] definitions)
			{
				// The mask is unused for the sparse form; the sorted array alone identifies it.
				this.rangeOrMask = 0L;
				// The array must be sorted, because IsEnumDefined looks values up with a binary
				// search.
				this.falseSentinel = definitions;
			}

			/// <summary>
			/// Converts a value of <see cref="falseSentinel"/> to a packed or bitwise sentinel value.
			/// </summary>
			/// <param name="value">The array to convert.</param>
			/// <returns>
			/// <para>
			/// <see langword="true"/> or <see langword="false"/> if the input value represents one of those sentinel values.
			/// </para>
			///
			/// <para><see langword="null"/> otherwise.</para>
			/// </returns>
			private static bool? GetFalseStatus(long[] value)
			{
				// Compared by reference, so only the two shared sentinel instances match, never
				// another empty or one-item array.
				if (value == emptyArray)
				{
					// True means zero is a defined value.
					return true;
				}

				// False means zero is not defined.
				if (value == falseArray)
				{
					return false;
				}

				// Null selects the packed or sparse branch.
				return null;
			}

			/// <summary>
			/// <para>Creates a struct for an enum type.</para>
			///
			/// <para>When an <see cref="Enum"/> type is defined, it is either a <c>[Flags]</c> enum or not, which is its <b>style</b>.</para>
			///
			/// <para>Furthermore, the values of an enum may constitute one of three <b>layouts</b>. These layouts are determined by which values are defined in the enum, and is totally independent of the enum style. They are as follows:</para>
			///
			/// <list type="bullet">
			/// <listheader>
			/// <term><b>Layouts</b></term>
			/// <description><b>Description</b></description>
			/// </listheader>
			/// <item>
			/// <term><b>Packed</b></term>
			/// <description>The enum values are at the least zero and can be verified by bounds checking. Negative values are not permitted in this layout.</description>
			/// </item>
			/// <item>
			/// <term><b>Bitwise</b></term>
			/// <description>
			/// <para>The enum values are the power of 2 for each bit, shifted backwards by the number of the least significant bit. Negative values are not permitted in this layout.</para>
			///
			/// <para>Zero is permitted in this layout, so the verification routine must test that the mask formed by or-ing all values is a subset of the enum value and, unless zero is not defined, allow zero to pass testing.</para>
			/// </description>
			/// </item>
			/// <item>
			/// <term><b>Sparse</b></term>
			/// <description>For values not described by the above layouts, these values are verified with a binary search, which requires the list of sorted values, with duplicates removed.</description>
			/// </item>
			/// </list>
			///
			/// <para>If the given enum type happens to be marked as a bitmask but the values do not fit the layout for that enum style, the layout is changed to sparse.</para>
			///
			/// <para>An enum will never be found that has values starting at zero as well as starting at arbitrary positions, or non-flag enums with multiple bits.</para>
			/// </summary>
			/// <param name="enumType">An enum type.</param>
			/// <returns>An <see cref="EnumVerifier"/> object describing the enum type.</returns>
			public static EnumVerifier Create(Type enumType)
			{
				// The Flags attribute alone picks the bitwise form; the value pattern does not
				// affect that choice.
				bool flag = IsFlagEnum(enumType);

				// NB: Do not rely solely on the type being a [Flags] enum or not; the distribution pattern of the values in question will tell.

				long mask = 0;
				// Records whether any defined value equals zero.
				bool falseStatus = false;

				// The starting values let the first defined value set both min and max.
				long min = long.MaxValue, max = long.MinValue;

				// Flags enums need only the mask, so no set is allocated for them.
				HashSet<long> definitions = flag ? null : new HashSet<long>();

				// Values are converted to long so that every underlying integer type shares one
				// code path.
				foreach (object value in GetValuesImpl(enumType))
				{
					// A ulong value above long.MaxValue makes Convert throw OverflowException.
					long accum = Convert.ToInt64(value, CultureInfo.InvariantCulture);

					if (flag)
					{
						// For Flags=1 and Other=4 the mask is 5, so 5 passes as a combination and
						// 2 fails.
						mask |= accum;
						// Zero passes the bitwise check only when some member is itself zero.
						falseStatus |= (accum == 0);
					}
					else
					{
						// Aliased members share a value, and only the first copy counts toward
						// min, max and the count.
						if (definitions.Add(accum))
						{
							// Min and max are updated only for new values; duplicates would not
							// change them anyway.
							min = Math.Min(min, accum);
							// Together they give the span that is compared with the number of
							// distinct values.
							max = Math.Max(max, accum);
						}
					}
				}

				if (flag)
				{
					// Flags enums always use the bitwise form.
					return new EnumVerifier(mask, falseStatus);
				}
				else
				{
					// The truncation is caught below when lower no longer equals min.
					int lower = unchecked((int)min);

					// NB: Hope that no overflow occurs and that the max-min range is within the bounds of a 32-bit signed integer.

					int count = unchecked(1 + (int)(max - min));

					// The values are contiguous only if the span equals the number of distinct
					// values: {3,4,5} gives count 3, {3,5} gives count 3 but only 2 values.
					if ((lower == min) && (count == definitions.Count))
					{
						// A contiguous range is checked with two comparisons instead of a search.
						return new EnumVerifier(lower, count);
					}
					else
					{
						// Non-contiguous or out-of-range values fall back to a sorted lookup.
						long[] array = definitions.ToArray();

						// Array.BinarySearch requires ascending order.
						Array.Sort(array);

						// This is also the result when an enum has no members.
						return new EnumVerifier(array);
					}
				}
			}

			/// <summary>
			/// Checks whether the specified value is one of the defined enum values of this verifier's underlying enum type.
			/// </summary>
			/// <param name="value">A value.</param>
			/// <returns><see langword="true"/> if the value is defined; otherwise, <see langword="false"/>.</returns>
			/// <remarks>
			/// This is based on <see cref="Enum.IsDefined(Type, object)"/> from the open-source .NET Framework.
			/// </remarks>
			public bool IsEnumDefined(Enum value)
			{
				// Same long conversion as in Create, so the stored values and the checked value
				// are comparable.
				long toCheck = Convert.ToInt64(value, CultureInfo.InvariantCulture);

				bool handled;

				var falseStatus = GetFalseStatus(this.falseSentinel);

				if (falseStatus != null)
				{
					// Bitwise tests.

					long mask = this.rangeOrMask;

					long masked = toCheck & mask;

					// Any bit outside the mask fails, so 6 fails against mask 5 because bit 2 is
					// not in it.
					handled = (masked == toCheck) && ((toCheck != 0) || falseStatus.Value); // Only allow zero (all bits clear) if zero is defined.
				}
				else
				{
					long[] definitions = this.falseSentinel;

					if (definitions != null)
					{
						// Sparse interval or sparse non-interval tests.

						int index = Array.BinarySearch(definitions, toCheck);

						// BinarySearch returns a negative complement when the value is missing, so
						// only exact matches pass.
						handled = (index >= 0);
					}
					else
					{
						// Packed tests (interval testing).

						long lowerUnboxed = unchecked((int)this.rangeOrMask);
						// The shift recovers the count stored in the high half.
						long count = unchecked((int)(this.rangeOrMask >> 32));

						long zeroSpaced = toCheck - lowerUnboxed;

						// With lower -2 and count 5, values -2 through 2 pass and 3 fails because
						// 3 - (-2) = 5 is not below 5.
						handled = (toCheck >= lowerUnboxed) && (zeroSpaced < count);
					}
				}

				return handled;
			}
		}
	}
}
