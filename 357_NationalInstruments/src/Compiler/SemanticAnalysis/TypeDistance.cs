using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
	/// <summary>
	/// Represents the Semantic Distance between two types. Basically, it figures out what parameter a type is closest to, going
	/// in priority order from structural, to lossy conflicts, to non-lossy conflicts
	/// </summary>
	[DebuggerDisplay("{ToString}")]
	public struct TypeDistance : IComparable<TypeDistance>, IEquatable<TypeDistance>
	{
		/// <summary>
		/// Comparison for calculating which parameter index is nearest when allowing for inexact matches.
		/// Conservative count of type comparisons involved in calculating this comparison value.
		/// </summary>
		public int TotalComparisons;

		/// <summary>Conservative count of any differences of any kind in this comparison.</summary>
		public int AnyDifference;

		/// <summary>Conservative count of differences in the numeric class of the two types.</summary>
		public int NumericClassDifferences;

		/// <summary>Amount of unused word bits.</summary>
		public int NumericWidenedWordBits;

		/// <summary>Amount of data lost by comparing the widest possible width.</summary>
		public int NumericNarrowedWordBits;

		/// <summary>Non-numeric types or complex versus real types tally as incompatibility. </summary>
		public int IncompatibleTypes;

		/// <summary>Count of signed conflicts.</summary>
		public int NumericSignConflicts;

		/// <summary>Number of Complex vs Real mismatches.</summary>
		public int NumericComplexLoss;

		/// <summary>Number of bits of fractional precision lost.</summary>
		public int NumericFractionalLoss;

		/// <summary>Count of numeric conversions that lose data.</summary>
		public int LossyConversions;

		/// <summary>
		/// Count of comparisons between arrays of different dimension ranks.
		/// For array distances, always go to next PTS type after incompatibles to match on dimension.
		/// </summary>
		public int ArrayRankDifference;

		/// <summary>
		/// Count of element type differences within array or DVR comparisons. One for every difference encountered.
		/// </summary>
		public int ElementalTypeDifference;

		/// <summary>Count of <see cref="ValriTor.IsBoundedArray"/> differences in array comparisons.</summary>
		public int ArrayBoundedConflicts;

		/// <summary>Count of how different dimension sizes are from each other.</summary>
		public int ArraySizeDifference;

		/// <summary>Count of fixed size array comparisons where the source has more than the target.</summary>
		public int ArrayFixedSizeLosses;

		/// <summary>Count of fixed size array comparisons where the source has less than the target.</summary>
		public int ArrayFixedSizeGains;

		/// <summary>Count of unequal type or typedef name conflicts.</summary>
		public int NameConflicts;

		/// <summary>Edit distance between two types or typedef names.</summary>
		public int NameDistance;

		/// <summary>Cluster fields that are present in a source but not in the target type.</summary>
		public int MissingMembers;

		/// <summary>General structural mismatches e.g. scalar vs array, cluster vs DVR, etc.</summary>
		public int StructureConflicts;

		/// <summary>Comparisons involving <see cref="ValriTor.Unset"/> or <see cref="ValriTor.Untyped"/>.</summary>
		public int UntypedConflicts;

		/// <summary>
		/// Scalar Category (Integer, Floating Point, Boolean, String, etc.) Comparisons that do not match or are not reasonable conversions.
		/// </summary>
		public int ScalarCategoryLossyConflicts;

		/// <summary>
		/// Scalar Category (Integer, Floating Point, Boolean, String, etc.) Comparisons that do not match but are reasonable conversions.
		/// </summary>
		public int ScalarCategoryNonLossyConflicts;

		/// <summary>
		/// Extra highest priority distance value that is checked before <see cref="UntypedConflicts"/>.
		/// </summary>
		public int ExtraHighestPriority;

		/// <summary>
		/// Extra lowest priority distance value that is checked after <see cref="ScalarCategoryNonLossyConflicts"/> and is used as a tie-breaker.
		/// </summary>
		public int ExtraLowestPriority;

		#region Constructors

		/// <summary>Does the first comparison of source and target.</summary>
		/// <param name="analyzerTarget">Analyzer target to use for comparison &amp; conversion rules.</param>
		/// <param name="source">Source type to compare.</param>
		/// <param name="target">Target type to compare.</param>
		public TypeDistance(ISemanticAnalysisTargetInfo analyzerTarget, ValriTor source, ValriTor target)
		{
			// A struct constructor must assign every field before calling instance methods, so all
			// counters start at zero here.
			this = default(TypeDistance);

			// The whole distance comes from this one recursive comparison; arrays, references and
			// cluster fields recurse through it again.
			IncludeComparison(analyzerTarget, source, target);
		}

		#endregion

		/// <summary>Increments a TypeDistance field and protects against overflow.</summary>
		/// <param name="distance">Distance value to conditionally add one to.</param>
		/// <param name="condition">Condition on whether to add one to the distance value.</param>
		public static void Increment(ref int distance, bool condition = true)
		{
			// Passing the test result as the condition lets callers tally a difference in one line
			// without an if block.
			if (condition)
			{
				Add(ref distance, 1);
			}
		}

		/// <summary>Adds to a TypeDistance field and protects against overflow.</summary>
		/// <param name="distance">Distance value to add the count to.</param>
		/// <param name="count">Count to add.</param>
		public static void Add(ref int distance, long count)
		{
			// A zero count returns early and leaves the field untouched.
			if (count != 0)
			{
				// The sum is done in long so that a large count cannot wrap a counter negative. A
				// negative value would make a bad match rank as better than a good one.
				long result = distance + count;
				if (result <= int.MaxValue)
				{
					distance = (int)result;
				}
				else
				{
					// Overflow saturates at int.MaxValue. Such a counter still ranks as the worst
					// value at its priority level.
					distance = int.MaxValue;
				}
			}
		}

		/// <summary>
		/// Adds to the respective fields from the other <see cref="TypeDistance"/> to the current <see cref="TypeDistance"/>. The result is stored in the current
		/// structure.
		/// </summary>
		/// <param name="other">
		/// The other <see cref="TypeDistance"/>, which is not updated.
		/// </param>
		/// <returns>
		/// The current <see cref="TypeDistance"/>.
		/// </returns>
		public TypeDistance Add(TypeDistance other)
		{
			// Each field is summed on its own and saturates on its own. The order of these lines
			// does not matter, because no sum depends on another.
			Add(ref ExtraHighestPriority, other.ExtraHighestPriority);
			Add(ref UntypedConflicts, other.UntypedConflicts);
			Add(ref StructureConflicts, other.StructureConflicts);
			Add(ref MissingMembers, other.MissingMembers);
			Add(ref IncompatibleTypes, other.IncompatibleTypes);
			Add(ref ArrayRankDifference, other.ArrayRankDifference);
			Add(ref ArrayBoundedConflicts, other.ArrayBoundedConflicts);
			Add(ref ElementalTypeDifference, other.ElementalTypeDifference);
			Add(ref ArraySizeDifference, other.ArraySizeDifference);
			Add(ref ArrayFixedSizeGains, other.ArrayFixedSizeGains);
			Add(ref LossyConversions, other.LossyConversions);
			Add(ref ScalarCategoryLossyConflicts, other.ScalarCategoryLossyConflicts);
			Add(ref NumericComplexLoss, other.NumericComplexLoss);
			Add(ref NumericNarrowedWordBits, other.NumericNarrowedWordBits);
			Add(ref NumericFractionalLoss, other.NumericFractionalLoss);
			Add(ref NumericClassDifferences, other.NumericClassDifferences);
			Add(ref NumericWidenedWordBits, other.NumericWidenedWordBits);
			Add(ref NumericSignConflicts, other.NumericSignConflicts);
			Add(ref ArrayFixedSizeLosses, other.ArrayFixedSizeLosses);
			Add(ref NameConflicts, other.NameConflicts);
			Add(ref NameDistance, other.NameDistance);
			Add(ref ScalarCategoryNonLossyConflicts, other.ScalarCategoryNonLossyConflicts);
			Add(ref AnyDifference, other.AnyDifference);
			Add(ref ExtraLowestPriority, other.ExtraLowestPriority);
			Add(ref TotalComparisons, other.TotalComparisons);
			// Adding to a struct returns a copy of the updated value. The operator + relies on
			// that copy being the result.
			return this;
		}

		/// <summary>Compares this <see cref="TypeDistance" /> with another <see cref="TypeDistance" />.</summary>
		/// <param name="other">Other object to compare to.</param>
		/// <returns>Negative value if this object implies a closer match than other.</returns>
		public int CompareTo(TypeDistance other)
		{
			// Fields are compared one at a time in strict priority order. The first field that
			// differs decides the result, so one higher priority conflict outweighs any number of
			// lower ones. For example, a distance with one StructureConflicts always ranks behind
			// a distance with zero StructureConflicts and 1000 NumericWidenedWordBits. Moving a
			// check here changes which overload wins, and the [Pn] labels in ToString must be kept
			// in step.
			if (ExtraHighestPriority != other.ExtraHighestPriority)
			{
				return ExtraHighestPriority.CompareTo(other.ExtraHighestPriority);
			}

			if (UntypedConflicts != other.UntypedConflicts)
			{
				return UntypedConflicts.CompareTo(other.UntypedConflicts);
			}

			if (StructureConflicts != other.StructureConflicts)
			{
				return StructureConflicts.CompareTo(other.StructureConflicts);
			}

			if (MissingMembers != other.MissingMembers)
			{
				return MissingMembers.CompareTo(other.MissingMembers);
			}

			if (IncompatibleTypes != other.IncompatibleTypes)
			{
				return IncompatibleTypes.CompareTo(other.IncompatibleTypes);
			}

			// ElementalTypeDifference is checked before ArrayRankDifference. A matching element
			// type therefore counts for more than a matching array rank.
			if (ElementalTypeDifference != other.ElementalTypeDifference)
			{
				return ElementalTypeDifference.CompareTo(other.ElementalTypeDifference);
			}

			if (ArrayRankDifference != other.ArrayRankDifference)
			{
				return ArrayRankDifference.CompareTo(other.ArrayRankDifference);
			}

			if (ArrayBoundedConflicts != other.ArrayBoundedConflicts)
			{
				return ArrayBoundedConflicts.CompareTo(other.ArrayBoundedConflicts);
			}

			if (ArraySizeDifference != other.ArraySizeDifference)
			{
				return ArraySizeDifference.CompareTo(other.ArraySizeDifference);
			}

			if (ArrayFixedSizeGains != other.ArrayFixedSizeGains)
			{
				return ArrayFixedSizeGains.CompareTo(other.ArrayFixedSizeGains);
			}

			// The lossy categories come before the non-lossy ones below. A narrowing therefore
			// always ranks as further away than any amount of widening.
			if (LossyConversions != other.LossyConversions)
			{
				return LossyConversions.CompareTo(other.LossyConversions);
			}

			if (ScalarCategoryLossyConflicts != other.ScalarCategoryLossyConflicts)
			{
				return ScalarCategoryLossyConflicts.CompareTo(other.ScalarCategoryLossyConflicts);
			}

			if (NumericComplexLoss != other.NumericComplexLoss)
			{
				return NumericComplexLoss.CompareTo(other.NumericComplexLoss);
			}

			if (NumericNarrowedWordBits != other.NumericNarrowedWordBits)
			{
				return NumericNarrowedWordBits.CompareTo(other.NumericNarrowedWordBits);
			}

			if (NumericFractionalLoss != other.NumericFractionalLoss)
			{
				return NumericFractionalLoss.CompareTo(other.NumericFractionalLoss);
			}

			if (NumericClassDifferences != other.NumericClassDifferences)
			{
				return NumericClassDifferences.CompareTo(other.NumericClassDifferences);
			}

			if (NumericWidenedWordBits != other.NumericWidenedWordBits)
			{
				return NumericWidenedWordBits.CompareTo(other.NumericWidenedWordBits);
			}

			if (NumericSignConflicts != other.NumericSignConflicts)
			{
				return NumericSignConflicts.CompareTo(other.NumericSignConflicts);
			}

			// Losing a fixed size ranks much lower than gaining one, which is checked near the
			// array block above.
			if (ArrayFixedSizeLosses != other.ArrayFixedSizeLosses)
			{
				return ArrayFixedSizeLosses.CompareTo(other.ArrayFixedSizeLosses);
			}

			if (NameConflicts != other.NameConflicts)
			{
				return NameConflicts.CompareTo(other.NameConflicts);
			}

			if (NameDistance != other.NameDistance)
			{
				return NameDistance.CompareTo(other.NameDistance);
			}

			if (ScalarCategoryNonLossyConflicts != other.ScalarCategoryNonLossyConflicts)
			{
				return ScalarCategoryNonLossyConflicts.CompareTo(other.ScalarCategoryNonLossyConflicts);
			}

			if (AnyDifference != other.AnyDifference)
			{
				return AnyDifference.CompareTo(other.AnyDifference);
			}

			if (ExtraLowestPriority != other.ExtraLowestPriority)
			{
				return ExtraLowestPriority.CompareTo(other.ExtraLowestPriority);
			}

			// TotalComparisons is only informational and deliberately does not bias the comparison in either direction:
			// it changes per overload because of numeric type choices and how widened/narrowed members affect numerics.

			return 0;
		}

		/// <summary>Determines whether two <see cref="TypeDistance" /> structures are the same.</summary>
		/// <param name="other">The structure to compare to this instance.</param>
		/// <returns>true if the two <see cref="TypeDistance" /> structures are equal; otherwise, false.</returns>
		public bool Equals(TypeDistance other)
		{
			// Equality follows CompareTo, so two distances that differ only in TotalComparisons
			// count as equal.
			return CompareTo(other) == 0;
		}

		#region Operators

		/// <summary>Adds the components of two specified <see cref="TypeDistance" /> instances.</summary>
		/// <param name="left">First source TypeDistance.</param>
		/// <param name="right">Second source TypeDistance.</param>
		/// <returns>An instance of <see cref="TypeDistance" /> whose fields contain the sum of the corresponding fields of left and right.</returns>
		public static TypeDistance operator +(TypeDistance left, TypeDistance right)
		{
			// The operator copies left first, so neither argument is changed.
			TypeDistance result = left;
			return result.Add(right);
		}

		/// <summary>Returns a value indicating whether the left specified <see cref="TypeDistance" /> is less than the second specified <see cref="TypeDistance" />.</summary>
		/// <param name="left">
		/// The first <see cref="TypeDistance" /> to compare, which will be compared to the second <see cref="TypeDistance" />.
		/// </param>
		/// <param name="right">
		/// The second <see cref="TypeDistance" /> to compare.
		/// </param>
		/// <returns>
		/// true if the left <see cref="TypeDistance" />is &lt; the right <see cref="TypeDistance" />; otherwise, false.
		/// </returns>
		public static bool operator <(TypeDistance left, TypeDistance right)
		{
			return left.CompareTo(right) < 0;
		}

		/// <summary>
		/// Returns a value indicating whether the left specified <see cref="TypeDistance" /> is greater than the second specified TypeDistance.
		/// </summary>
		/// <param name="left">
		/// The first <see cref="TypeDistance" /> to compare, which will be compared to the second <see cref="TypeDistance" />.
		/// </param>
		/// <param name="right">
		/// The second <see cref="TypeDistance" /> to compare.
		/// </param>
		/// <returns>
		/// true if the left <see cref="TypeDistance" />is &gt; the right <see cref="TypeDistance" />; otherwise, false.
		/// </returns>
		public static bool operator >(TypeDistance left, TypeDistance right)
		{
			return left.CompareTo(right) > 0;
		}

		/// <summary>Returns a value indicating whether two <see cref="TypeDistance" /> structures are the same.</summary>
		/// <param name="left">The first <see cref="TypeDistance" /> to compare.</param>
		/// <param name="right">The second <see cref="TypeDistance" /> to compare.</param>
		/// <returns>
		/// True if left and right have the exact same distance score; otherwise, false.
		/// </returns>
		public static bool operator ==(TypeDistance left, TypeDistance right)
		{
			return left.Equals(right);
		}

		/// <summary>Returns a value indicating whether two instances of <see cref="TypeDistance" /> are not equal.</summary>
		/// <param name="left">The first <see cref="TypeDistance" /> to compare.</param>
		/// <param name="right">The second <see cref="TypeDistance" /> to compare.</param>
		/// <returns>True if left and right do not have the exact same distance score; otherwise, false.</returns>
		public static bool operator !=(TypeDistance left, TypeDistance right)
		{
			// This is defined through == so that the two operators cannot disagree.
			return !(left == right);
		}
		#endregion

		/// <summary>The minimum possible distance is all zeros.</summary>
		public static readonly TypeDistance MinDistance = new TypeDistance();

		/// <summary>The maximum possible distance is MaxInt for all values.</summary>
		public static readonly TypeDistance MaxDistance = new TypeDistance
		{
			ExtraHighestPriority = int.MaxValue,
			UntypedConflicts = int.MaxValue,
			StructureConflicts = int.MaxValue,
			MissingMembers = int.MaxValue,
			IncompatibleTypes = int.MaxValue,
			ElementalTypeDifference = int.MaxValue,
			ArrayRankDifference = int.MaxValue,
			ArrayBoundedConflicts = int.MaxValue,
			ArraySizeDifference = int.MaxValue,
			ArrayFixedSizeGains = int.MaxValue,
			LossyConversions = int.MaxValue,
			ScalarCategoryLossyConflicts = int.MaxValue,
			NumericComplexLoss = int.MaxValue,
			NumericNarrowedWordBits = int.MaxValue,
			NumericFractionalLoss = int.MaxValue,
			NumericClassDifferences = int.MaxValue,
			NumericWidenedWordBits = int.MaxValue,
			NumericSignConflicts = int.MaxValue,
			ArrayFixedSizeLosses = int.MaxValue,
			NameConflicts = int.MaxValue,
			NameDistance = int.MaxValue,
			ScalarCategoryNonLossyConflicts = int.MaxValue,
			AnyDifference = int.MaxValue,
			ExtraLowestPriority = int.MaxValue,
			TotalComparisons = int.MaxValue
		};

		/// <summary>Returns a value that indicates whether the current instance is equal to a specified object.</summary>
		/// <param name="obj">The object to compare to this instance.</param>
		/// <returns>true if <paramref name="obj" /> is a <see cref="TypeDistance" /> and has the same field values as this instance; otherwise, false.</returns>
		public override bool Equals(Object obj)
		{
			// A boxed TypeDistance is compared by value through the typed Equals overload.
			if (obj == null)
			{
				return false;
			}

			return obj is TypeDistance v && Equals(v);
		}

		/// <summary>Returns the hash code for this instance.</summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			// bit shifts are just to differentiate the final bit settings so that this hash code doesn't return 
			// numerically equal values for non-equal TypeDistances
			return (
				UntypedConflicts << 11 + StructureConflicts << 7 + MissingMembers
			) * 3 ^ (
				IncompatibleTypes << 12 + ArrayRankDifference << 8 + ArrayBoundedConflicts
			) * 5 ^ (
				ArrayFixedSizeGains << 10 + ArrayFixedSizeLosses << 2
			) * 7 ^ (
				ArraySizeDifference << 13 + LossyConversions << 9 + ScalarCategoryLossyConflicts
			) * 11 ^ (
				NumericSignConflicts << 14 + NumericClassDifferences << 12 + NumericNarrowedWordBits << 10 + NumericWidenedWordBits
			) * 13 ^ (
				NameConflicts << 15 + NameDistance << 11 + ScalarCategoryNonLossyConflicts << 4 + AnyDifference
			) * 17 ^ (
				ExtraHighestPriority << 4 + ExtraLowestPriority << 1
			) * 23 ^ (
				NumericComplexLoss << 5 + NumericFractionalLoss << 6
			) * 27;
		}

		/// <summary>Converts the value of the current <see cref="TypeDistance" /> object to its equivalent string representation.</summary>
		/// <returns>The string representation of the current <see cref="TypeDistance" /> object.</returns>
		public override string ToString()
		{
			// Only non-zero fields are listed, each tagged with its priority from CompareTo.
			// TotalComparisons is tagged [*] because it never affects ranking.
			StringBuilder result = new StringBuilder();
			AddFieldString(result, "[P0] " + nameof(ExtraHighestPriority), ExtraHighestPriority);
			AddFieldString(result, "[P1] " + nameof(UntypedConflicts), UntypedConflicts);
			AddFieldString(result, "[P2] " + nameof(StructureConflicts), StructureConflicts);
			AddFieldString(result, "[P3] " + nameof(MissingMembers), MissingMembers);
			AddFieldString(result, "[P4] " + nameof(IncompatibleTypes), IncompatibleTypes);
			AddFieldString(result, "[P5] " + nameof(ElementalTypeDifference), ElementalTypeDifference);
			AddFieldString(result, "[P6] " + nameof(ArrayRankDifference), ArrayRankDifference);
			AddFieldString(result, "[P7] " + nameof(ArrayBoundedConflicts), ArrayBoundedConflicts);
			AddFieldString(result, "[P8] " + nameof(ArraySizeDifference), ArraySizeDifference);
			AddFieldString(result, "[P9] " + nameof(ArrayFixedSizeGains), ArrayFixedSizeGains);
			AddFieldString(result, "[P10] " + nameof(LossyConversions), LossyConversions);
			AddFieldString(result, "[P11] " + nameof(ScalarCategoryLossyConflicts), ScalarCategoryLossyConflicts);
			AddFieldString(result, "[P12] " + nameof(NumericComplexLoss), NumericComplexLoss);
			AddFieldString(result, "[P13] " + nameof(NumericNarrowedWordBits), NumericNarrowedWordBits);
			AddFieldString(result, "[P14] " + nameof(NumericFractionalLoss), NumericFractionalLoss);
			AddFieldString(result, "[P15] " + nameof(NumericClassDifferences), NumericClassDifferences);
			AddFieldString(result, "[P16] " + nameof(NumericWidenedWordBits), NumericWidenedWordBits);
			AddFieldString(result, "[P17] " + nameof(NumericSignConflicts), NumericSignConflicts);
			AddFieldString(result, "[P18] " + nameof(ArrayFixedSizeLosses), ArrayFixedSizeLosses);
			AddFieldString(result, "[P19] " + nameof(NameConflicts), NameConflicts);
			AddFieldString(result, "[P20] " + nameof(NameDistance), NameDistance);
			AddFieldString(result, "[P21] " + nameof(ScalarCategoryNonLossyConflicts), ScalarCategoryNonLossyConflicts);
			AddFieldString(result, "[P22] " + nameof(AnyDifference), AnyDifference);
			AddFieldString(result, "[P23] " + nameof(ExtraLowestPriority), ExtraLowestPriority);
			AddFieldString(result, "[*] " + nameof(TotalComparisons), TotalComparisons);
			// Every field was zero, which includes TotalComparisons.
			if (result.Length == 0)
			{
				return "No Difference";
			}

			return result.ToString();
		}

		private static void AddFieldString(StringBuilder result, String name, int value)
		{
			// Zero fields are skipped so that the debugger display stays short.
			if (value == 0)
			{
				return;
			}

			if (result.Length > 0)
			{
				result.Append(", ");
			}

			result.Append(name);
			result.Append(" = ");
			result.Append(value);
		}

		/// <summary>Add name conflict distances</summary>
		/// <param name="source">Name of the source type</param>
		/// <param name="target">Name of the target type</param>
		/// <returns>Distance that was added to the current instance.</returns>
		public TypeDistance AddNameConflict(String source, String target)
		{
			// This is edit distance, so a transposed pair of letters costs 1. For example, "Tset"
			// versus "Test" adds 1 to NameConflicts and 1 to NameDistance.
			int distance = StringUtilities.CalculateDamerauLevenshteinDistance(source, target);

			if (distance != 0)
			{
				Increment(ref NameConflicts);
				Add(ref NameDistance, distance);
			}

			return this;
		}

		/// <summary>Gets all comparisons from type diff</summary>
		private void IncludeComparison(ISemanticAnalysisTargetInfo analyzerTarget, ValriTor source, ValriTor target)
		{
			// Every call counts once, including recursive calls for elements and fields. A cluster
			// of 3 fields therefore tallies at least 4 comparisons.
			Increment(ref TotalComparisons);

			// Unset or Untyped on either side ranks just below ExtraHighestPriority. No further
			// detail is gathered, because nothing more can be learned about the types.
			if (source.IsUnset() || target.IsUnset() || source.IsUntyped() || target.IsUntyped())
			{
				Increment(ref AnyDifference);
				Increment(ref UntypedConflicts);
				return;   // don't do further diffs if either is Unset or Untyped
			}

			// Equal types add nothing beyond TotalComparisons.
			if (!source.Equals(target))
			{
				Increment(ref AnyDifference);
				IncludeComparison_FirstLevel(analyzerTarget, source, target);
				IncludeComparisonElementalDifference(analyzerTarget, source, target);

				// Enumerations are numeric but are kept out of the bit-width arithmetic. They fall
				// through to the scalar, array or cluster checks instead.
				if (source.IsNumeric() && !source.IsEnumeration() &&
					target.IsNumeric() && !target.IsEnumeration())
				{
					IncludeComparison_BothAreNumeric(source, target);
					return;
				}

				if (source.IsCurrentGenScalar() && target.IsCurrentGenScalar())
				{
					IncludeComparison_BothAreNonNumericSimple(source, target);
					return;
				}

				// The rank difference is tallied even when only one side is an array. A scalar
				// counts as rank 0, so a scalar against a 2D array adds 2.
				if (source.IsArray() || target.IsArray())
				{
					// Bound and size checks only make sense when both sides are arrays.
					if (source.IsArray() && target.IsArray())
					{
						IncludeComparison_BothAreArrays(source, target);
					}

					IncludeComparison_AtLeastOneIsArray(source, target);
					return;
				}

				if (source.IsCluster() && target.IsCluster())
				{
					IncludeComparison_BothAreClusters(analyzerTarget, source, target);
				}
			}
		}

		/// <summary>Get differences from element type for arrays, typedefs of arrays, refnums, and ephemeral types.</summary>
		private void IncludeComparisonElementalDifference(ISemanticAnalysisTargetInfo analyzerTarget, ValriTor source, ValriTor target)
		{
			// A type without an element type stands in for itself. For non-containers this makes
			// the element check compare the two types directly.
			ValriTor sourceElemental = TryGetElementalType(source);
			ValriTor targetElemental = TryGetElementalType(target);
			// Nothing is added when the elements match, when both are numeric (the numeric tally
			// weighs those instead), or when the target element is a variant.
			Increment(ref ElementalTypeDifference, !(sourceElemental == targetElemental || (sourceElemental.IsNumeric() && targetElemental.IsNumeric())||  targetElemental.IsVariant()));

			// IncludeComparison instead of a few specific Analyzer_NameComparison calls because each element may itself be
			//        a typedef of an array, refnum, or ephemeral type, or possibly even a typedef of a typedef.
			if ((source.IsArray() || target.IsArray())
				|| source.IsDataValueReference() || target.IsDataValueReference())
			{
				// This recursion adds its own TotalComparisons and AnyDifference, and it may add a
				// further rank difference for nested arrays.
				IncludeComparison(analyzerTarget, sourceElemental, targetElemental);
			}
		}

		/// <summary>Gets <see cref="ValriTor.ElementType" /> if specified type is an array, refnum, or ephemeral type of such</summary>
		/// <param name="type">Type to get the element type of</param>
		/// <returns>Type's element type</returns>
		private static ValriTor TryGetElementalType(ValriTor type)
		{
			ValriTor elementalType;
			if (type.TryGetElementType(out elementalType))
			{
				// The element keeps its container's ephemeral flag, so that both sides are
				// compared on equal terms.
				if (type.IsEphemeral())
				{
					elementalType = elementalType.MakeEphemeral();
				}
			}
			else
			{
				elementalType = type;
			}

			return elementalType;
		}

		/// <summary>
		/// Gets sum of how different types are in kind (numeric, array, cluster, refnum, etc.)
		/// </summary>
		private void IncludeComparison_FirstLevel(ISemanticAnalysisTargetInfo analyzerTarget, ValriTor source, ValriTor target)
		{
			// structural
			Increment(ref StructureConflicts, !source.IsFirstLevelStructurallyEquivalent(target));

			// copy conversion
			ValriTor canonicalSource = source;
			ValriTor canonicalTarget = target;
			// The analyzer target decides convertibility, so the same pair of types can score
			// differently on different targets.
			CopyCompareResult copyResult = analyzerTarget.CompareTypesForCopy(canonicalSource, canonicalTarget);
			// A complex-to-real copy error is left out of IncompatibleTypes. It is weighed instead
			// through NumericComplexLoss and LossyConversions in the numeric tally.
			bool complexToRealConflict = source.IsComplex() && target.IsNumeric() && !target.IsComplex() && copyResult.IsError();
			Increment(ref IncompatibleTypes, copyResult.IsError() && !complexToRealConflict);

			// naming
			IncludeComparison_CompareNames(source, target, alsoIncrementAnyDifference: false);
		}

		/// <summary>Does type name comparison which can be disregarded if <see cref="ValriTor" />s are very different</summary>
		private void IncludeComparison_CompareNames(ValriTor source, ValriTor target, bool alsoIncrementAnyDifference)
		{
			// A conflict arises when only one side has a user-defined name, without any edit
			// distance being computed.
			bool conflict = source.IsCurrentGenUserDefinedNamed() != target.IsCurrentGenUserDefinedNamed();

			// When both sides are named, NameDistance receives the edit distance even if it is
			// zero. A conflict is counted only when the distance is non-zero.
			if (!conflict && source.IsUserDefinedNamed())
			{
				int dist = StringUtilities.CalculateDamerauLevenshteinDistance(source.GetName(), target.GetName());
				Add(ref NameDistance, dist);
				conflict = dist != 0;
			}

			if (conflict)
			{
				Increment(ref AnyDifference, alsoIncrementAnyDifference);
				Increment(ref NameConflicts);
			}
		}

		private void IncludeComparison_BothAreArrays(ValriTor source, ValriTor target)
		{
			// Bounded and fixed-size flags are tallied separately. Gaining a fixed size ranks high
			// in CompareTo, and losing one ranks low.
			Increment(ref ArrayBoundedConflicts, source.IsBoundedArray() != target.IsBoundedArray());
			Increment(ref ArrayFixedSizeLosses, source.IsFixedSizeArray() && !target.IsFixedSizeArray());
			Increment(ref ArrayFixedSizeGains, !source.IsFixedSizeArray() && target.IsFixedSizeArray());

			if (source.IsBoundedArray() && target.IsBoundedArray())
			{
				// The size is taken as upper minus lower bound. For example, bounds 0..9 against
				// 0..4 add 5.
				long sourceSize = source.GetUpperBound() - source.GetLowerBound();
				long targetSize = target.GetUpperBound() - target.GetLowerBound();
				Add(ref ArraySizeDifference, Math.Abs(targetSize - sourceSize));
			}

			if (source.IsFixedSizeArray() && target.IsFixedSizeArray())
			{
				// Only upper bounds are compared here. For example, fixed sizes with upper bounds
				// 8 and 3 add 5.
				Add(ref ArraySizeDifference, Math.Abs(source.GetUpperBound() - target.GetUpperBound()));
			}
		}

		private void IncludeComparison_AtLeastOneIsArray(ValriTor source, ValriTor target)
		{
			int sourceRank = source.IsArray() ? source.GetRank() : 0;
			int targetRank = target.IsArray() ? target.GetRank() : 0;
			// The rank difference is an absolute value, so 1D to 3D and 3D to 1D both add 2.
			Add(ref ArrayRankDifference, Math.Abs(targetRank - sourceRank));
		}

		private int GetApproximateMaxExponentFromFloatingPointType(ValriTor type)
		{
			// These are approximate maximum exponents. They are used only to weigh how much
			// integer range a float can exceed.
			if (type.IsSingle() || type.IsComplexSingle())
			{
				return 127;
			}
			else if (type.IsDouble() || type.IsComplexDouble())
			{
				return 1023;
			}
			else if (type.IsExtended() || type.IsComplexExtended())
			{
				return 1024;
			}
			return 0;
		}

		private int GetApproximateSignificantDigitsFromFloatingPointType(ValriTor type)
		{
			// These are approximate significand widths. For example, a 23 bit single significand
			// cannot hold every I24 value.
			if (type.IsSingle() || type.IsComplexSingle())
			{
				return 23;
			}
			else if (type.IsDouble() || type.IsComplexDouble())
			{
				return 52;
			}
			else if (type.IsExtended() || type.IsComplexExtended())
			{
				return 53;
			}
			return 0;
		}

		private int GetApproximateRealWordLengthFromFloatingPointType(ValriTor type)
		{
			// Complex types report the width of their real part only.
			if (type.IsSingle() || type.IsComplexSingle())
			{
				return 32;
			}
			else if (type.IsDouble() || type.IsComplexDouble())
			{
				return 64;
			}
			else if (type.IsExtended() || type.IsComplexExtended())
			{
				return 80;
			}
			return 0;
		}

		/// <summary>
		/// Any other numeric kind yields 0 and so adds no width difference.
		/// </summary>
		private int GetApproximateRealWordLengthFromNumericType(ValriTor type)
		{
			if (type.IsIntegerOrFixedPoint())
			{
				return type.GetSizeOfTypeInBits();
			}
			else if (type.IsFloatingPoint())
			{
				return GetApproximateRealWordLengthFromFloatingPointType(type);
			}
			return 0;
		}

		private NumericClass GetNumericClassFromNumericType(ValriTor type)
		{
			// Complex must be tested before Float so that complex types are not classed as real
			// floats.
			if (type.IsComplexFloatingPoint())
			{
				return NumericClass.ComplexFloat;
			}
			else if (type.IsFloatingPoint())
			{
				return NumericClass.Float;
			}
			else if (type.GetNumberOfFractionalBits() > 0)
			{
				return NumericClass.FixedPoint;
			}
			else if (type.IsInteger() ||
				(type.IsAnyFixedPoint() && type.GetNumberOfFractionalBits() == 0))
			{
				return NumericClass.Integer;
			}
			return NumericClass.Unknown;
		}

		/// <summary>Magnitude comparison of the loss/gain of going from one class of number math to another</summary>
		/// <param name="source">Source numeric type</param>
		/// <param name="target">Target numeric type</param>
		/// <returns>Magnitude of the difference between numeric classes.</returns>
		private int GetClassDistanceFromNumericTypes(ValriTor source, ValriTor target)
		{
			NumericClass sourceClass = GetNumericClassFromNumericType(source);
			NumericClass targetClass = GetNumericClassFromNumericType(target);
			// An unclassifiable side scores 64, well above any real class gap, which is at most 3.
			if (sourceClass == NumericClass.Unknown || targetClass == NumericClass.Unknown)
			{
				return 64;
			}

			if (sourceClass == targetClass)
			{
				return 0;
			}

			// The class gaps are symmetric: Complex-Float 1, Complex-FixedPoint 2, Complex-Integer
			// 3, FixedPoint-Float 1, FixedPoint-Integer 2.
			if (sourceClass == NumericClass.ComplexFloat || targetClass == NumericClass.ComplexFloat)
			{
				if (sourceClass == NumericClass.Float || targetClass == NumericClass.Float)
				{
					return 1;
				}
				else if (sourceClass == NumericClass.FixedPoint || targetClass == NumericClass.FixedPoint)
				{
					return 2;
				}
				else if (sourceClass == NumericClass.Integer || targetClass == NumericClass.Integer)
				{
					return 3;
				}
			}
			if (sourceClass == NumericClass.FixedPoint || targetClass == NumericClass.FixedPoint)
			{
				if (sourceClass == NumericClass.Float || targetClass == NumericClass.Float)
				{
					return 1;
				}
				else if (sourceClass == NumericClass.Integer || targetClass == NumericClass.Integer)
				{
					return 2;
				}
			}
			// This is the only direction-dependent gap. Float to Integer scores 2 and Integer to
			// Float scores 1, because dropping fractions costs more.
			if (sourceClass == NumericClass.Float && targetClass == NumericClass.Integer)
			{
				return 2;
			}
			else if (sourceClass == NumericClass.Integer && targetClass == NumericClass.Float)
			{
				return 1;
			}

			// a numeric class combination that is not expected
			Log.Assert(3997928792u, false,
				string.Format(CultureInfo.InvariantCulture, "Got unexpected numeric class combination: {0} to {1}", sourceClass, targetClass));
			// This is the same sentinel as for Unknown, so an unexpected pair ranks far away
			// without throwing.
			return 64;
		}

		private void IncludeComparison_BothAreNumeric(ValriTor source, ValriTor target)
		{
			// Increment numeric sign conflicts
			Increment(ref NumericSignConflicts, source.IsSigned() != target.IsSigned());

			// Determine numeric conversion required for source, target comparison

			// Tally lossy conversions
			bool lossyConversionConflict = ((source.IsFloatingPoint() && (target.IsInteger() || target.IsAnyFixedPoint())) ||
				(source.IsComplex() && !target.IsComplex()));
			// This flag is seeded from the up-front conflict. Later width checks then count at
			// most one lossy conversion per numeric comparison.
			bool lossyConversionOccurred = lossyConversionConflict;
			// These two flags cap each scalar category conflict at one per numeric comparison,
			// however many width checks fire.
			bool scalarCategoryLossyConflicted = false;
			bool scalarCategoryNonLossyConflicted = false;
			Increment(ref LossyConversions, lossyConversionConflict);

			Add(ref NumericClassDifferences, GetClassDistanceFromNumericTypes(source, target));

			// Increment STDs if there is a class conflict (signs are the same)
			if ((source.IsInteger() != target.IsInteger()) ||
				(source.IsAnyFixedPoint() != target.IsAnyFixedPoint()) ||
				(source.IsFloatingPoint() != target.IsFloatingPoint()) ||
				(source.IsComplex() != target.IsComplex()))
			{
				// The amount of possible loss here is different depending on which direction the conversion is.
				// Nothing will catch the difference between faithful int32 -> DBL conversions, and faithful DBL->int32 narrowings.
				if ((source.IsInteger() && (target.IsFloatingPoint() || target.IsAnyFixedPoint())) ||
					(source.IsAnyFixedPoint() && target.IsFloatingPoint()) ||
					(!source.IsComplex() && target.IsComplex()))
				{
					if (!scalarCategoryNonLossyConflicted)
					{
						Increment(ref ScalarCategoryNonLossyConflicts, true);
						scalarCategoryNonLossyConflicted = true;
					}
				}
				else
				{
					if (!scalarCategoryLossyConflicted)
					{
						Increment(ref ScalarCategoryLossyConflicts, true);
						scalarCategoryLossyConflicted = true;
					}
				}
			}

			// Increment any complex -> real loss
			if (source.IsComplex() && !target.IsComplex())
			{
				Increment(ref NumericComplexLoss, true);
			}

			// Increment STDs for Narrowings and Widenings
			if (source.IsFloatingPoint() && target.IsIntegerOrFixedPoint())
			{
				// Not a great approximation for integer or fixed point, but using bits of precision for the ints
				int sourceSigDigits = GetApproximateSignificantDigitsFromFloatingPointType(source);
				int targetNumFractionalBits = target.GetNumberOfFractionalBits();

				if (sourceSigDigits > targetNumFractionalBits)
				{
					// fractional precision lost by making real numbers into ints
					Add(ref NumericFractionalLoss, sourceSigDigits - targetNumFractionalBits);
					if (!lossyConversionOccurred)
					{
						Increment(ref LossyConversions, true);
						lossyConversionOccurred = true;
					}
					if (!scalarCategoryLossyConflicted)
					{
						Increment(ref ScalarCategoryLossyConflicts, true);
						scalarCategoryLossyConflicted = true;
					}
				}

				int sourceMaxExponent = GetApproximateMaxExponentFromFloatingPointType(source);
				int targetNumIntegerBits = target.GetNumberOfIntegerBits();     // includes sign bit

				// Mark when the exponent range of the float source exceeds the integer bits of the target.
				if (sourceMaxExponent > targetNumIntegerBits)
				{
					// int word length lost by exceeding the max int width allowed by target
					Add(ref NumericNarrowedWordBits, sourceMaxExponent - targetNumIntegerBits);
					if (!lossyConversionOccurred)
					{
						Increment(ref LossyConversions, true);
						lossyConversionOccurred = true;
					}
					if (!scalarCategoryLossyConflicted)
					{
						Increment(ref ScalarCategoryLossyConflicts, true);
						scalarCategoryLossyConflicted = true;
					}
				}
			}
			else if (source.IsIntegerOrFixedPoint() && target.IsFloatingPoint())
			{
				int sourceRealWordLength = GetApproximateRealWordLengthFromNumericType(source);
				int targetSigDigits = GetApproximateSignificantDigitsFromFloatingPointType(target);

				// Example, I32 to SGL: 32 minus 23 adds 9 narrowed bits. Example, U8 to SGL: 23
				// minus 8 adds 15 widened bits.
				if (sourceRealWordLength > targetSigDigits)
				{
					// word bit length lost by converting to a float insufficiently large to house the word bits

					// Ex: I24 -> Single (Significand can "hold" 23 bits)
					// Ex: I16 -> Half (Significand can "hold" 10 bits)

					Add(ref NumericNarrowedWordBits, sourceRealWordLength - targetSigDigits);
					if (!lossyConversionOccurred)
					{
						Increment(ref LossyConversions, true);
						lossyConversionOccurred = true;
					}
					if (!scalarCategoryLossyConflicted)
					{
						Increment(ref ScalarCategoryLossyConflicts, true);
						scalarCategoryLossyConflicted = true;
					}
				}
				// Unused bits when the float significand can "hold" more than the integer word (e.g. U8 vs SGL)
				else if (sourceRealWordLength < targetSigDigits)
				{
					Add(ref NumericWidenedWordBits, targetSigDigits - sourceRealWordLength);
					if (!scalarCategoryNonLossyConflicted)
					{
						Increment(ref ScalarCategoryNonLossyConflicts, true);
						scalarCategoryNonLossyConflicted = true;
					}
				}
			}
			else if (source.IsIntegerOrFixedPoint() && target.IsIntegerOrFixedPoint())
			{
				// Tally Fractional bit lengths (will go to zero for ints)
				{
					int sourceNumFractionalBits = source.GetNumberOfFractionalBits();
					int targetNumFractionalBits = target.GetNumberOfFractionalBits();

					if (sourceNumFractionalBits > targetNumFractionalBits)
					{
						// Fractional bit length lost by making FXPs into narrower FXPs or ints
						Add(ref NumericFractionalLoss, sourceNumFractionalBits - targetNumFractionalBits);
						if (!lossyConversionOccurred)
						{
							Increment(ref LossyConversions, true);
							lossyConversionOccurred = true;
						}
						if (!scalarCategoryLossyConflicted)
						{
							Increment(ref ScalarCategoryLossyConflicts, true);
							scalarCategoryLossyConflicted = true;
						}
					}
					else if (sourceNumFractionalBits < targetNumFractionalBits)
					{
						Add(ref NumericWidenedWordBits, targetNumFractionalBits - sourceNumFractionalBits);
						if (!scalarCategoryNonLossyConflicted)
						{
							Increment(ref ScalarCategoryNonLossyConflicts, true);
							scalarCategoryNonLossyConflicted = true;
						}
					}
				}

				// Tally integer bits (includes the sign bit because that's watching for two's compliment sign problems like squishing negative and positive range)
				{
					int sourceNumIntegerBits = source.GetNumberOfIntegerBits();
					int targetNumIntegerBits = target.GetNumberOfIntegerBits();

					// The integer bits include the sign bit. For example, I32 to I16 adds 16
					// narrowed bits, and I16 to I32 adds 16 widened bits.
					if (sourceNumIntegerBits > targetNumIntegerBits)
					{
						// int word length lost by exceeding the max int width allowed by target
						Add(ref NumericNarrowedWordBits, sourceNumIntegerBits - targetNumIntegerBits);
						if (!lossyConversionOccurred)
						{
							Increment(ref LossyConversions, true);
							lossyConversionOccurred = true;
						}
						if (!scalarCategoryLossyConflicted)
						{
							Increment(ref ScalarCategoryLossyConflicts, true);
							scalarCategoryLossyConflicted = true;
						}
					}
					else if (sourceNumIntegerBits < targetNumIntegerBits)
					{
						Add(ref NumericWidenedWordBits, targetNumIntegerBits - sourceNumIntegerBits);
						if (!scalarCategoryNonLossyConflicted)
						{
							Increment(ref ScalarCategoryNonLossyConflicts, true);
							scalarCategoryNonLossyConflicted = true;
						}
					}
				}
			}
			else
			{
				// Tally bits for both-not-fixed-or-int or complex/real mixes
				int sourceRealWordLength = GetApproximateRealWordLengthFromNumericType(source);
				int targetRealWordLength = GetApproximateRealWordLengthFromNumericType(target);

				if (sourceRealWordLength > targetRealWordLength)
				{
					// Width bit length lost by converting to something narrower
					Add(ref NumericNarrowedWordBits, sourceRealWordLength - targetRealWordLength);
					if (!lossyConversionOccurred)
					{
						Increment(ref LossyConversions, true);
						lossyConversionOccurred = true;
					}
					if (!scalarCategoryLossyConflicted)
					{
						Increment(ref ScalarCategoryLossyConflicts, true);
						scalarCategoryLossyConflicted = true;
					}
				}
				else if (sourceRealWordLength < targetRealWordLength)
				{
					Add(ref NumericWidenedWordBits, targetRealWordLength - sourceRealWordLength);
					if (!scalarCategoryNonLossyConflicted)
					{
						Increment(ref ScalarCategoryNonLossyConflicts, true);
						scalarCategoryNonLossyConflicted = true;
					}
				}

				// Repeat for the imaginary word lengths of complex to complex
				if (source.IsComplex() && target.IsComplex())
				{
					int sourceImagWordLength = GetApproximateRealWordLengthFromNumericType(source) - sourceRealWordLength;
					int targetImagWordLength = GetApproximateRealWordLengthFromNumericType(target) - targetRealWordLength;

					if (sourceImagWordLength > targetImagWordLength)
					{
						// Width bit length lost by converting to something narrower
						Add(ref NumericNarrowedWordBits, sourceImagWordLength - targetImagWordLength);
						if (!lossyConversionOccurred)
						{
							Increment(ref LossyConversions, true);
							lossyConversionOccurred = true;
						}
						if (!scalarCategoryLossyConflicted)
						{
							Increment(ref ScalarCategoryLossyConflicts, true);
							scalarCategoryLossyConflicted = true;
						}
					}
					else if (sourceImagWordLength < targetImagWordLength)
					{
						Add(ref NumericWidenedWordBits, targetImagWordLength - sourceImagWordLength);
						if (!scalarCategoryNonLossyConflicted)
						{
							Increment(ref ScalarCategoryNonLossyConflicts, true);
							scalarCategoryNonLossyConflicted = true;
						}
					}
				}
			}
		}

		/// <summary>Comparison data for non-numeric simple types</summary>
		private void IncludeComparison_BothAreNonNumericSimple(ValriTor source, ValriTor target)
		{
			// At most one lossy conflict is counted when the scalar kinds differ. Two scalars of
			// the same kind add nothing here.
			Increment(ref ScalarCategoryLossyConflicts, source.IsString() != target.IsString() ||
				source.IsBoolean() != target.IsBoolean() ||
				source.IsReferenceType() != target.IsReferenceType() ||
				source.IsVoid() != target.IsVoid());
		}

		/// <summary>Adds <see cref="ValriTor" /> comparison of all cluster fields to the distance calculation.</summary>
		private void IncludeComparison_BothAreClusters(ISemanticAnalysisTargetInfo analyzerTarget, ValriTor source, ValriTor target)
		{
			// Fields are matched by position, not by name. A reordered cluster therefore scores
			// field by field.
			ValriTor[] sourceFields = source.GetFields().ToArray();
			ValriTor[] targetFields = target.GetFields().ToArray();

			// Only the shared prefix of fields is compared. Any extra fields on either side count
			// as missing members.
			int comparableFieldCount = Math.Min(sourceFields.Length, targetFields.Length);
			int missingFieldCount = Math.Abs(sourceFields.Length - targetFields.Length);

			for (int fieldIndex = 0; fieldIndex < comparableFieldCount; fieldIndex++)
			{
				// alsoIncrementAnyDifference: true because field name differences are not factored into the type comparison "equivalents" like in set typedef/set data type
				IncludeComparison_CompareNames(sourceFields[fieldIndex], targetFields[fieldIndex], alsoIncrementAnyDifference: true);

				// Each field's data type recurses, so nested clusters and arrays add their own
				// detail.
				IncludeComparison(analyzerTarget, sourceFields[fieldIndex].GetDataType(), targetFields[fieldIndex].GetDataType());
			}

			if (missingFieldCount != 0)
			{
				// Missing fields also count toward the total and toward any difference. For
				// example, 5 fields against 3 adds 2 to each of the three counters.
				Add(ref TotalComparisons, missingFieldCount);
				Add(ref AnyDifference, missingFieldCount);
				Add(ref MissingMembers, missingFieldCount);
			}
		}

		/// <summary>
		/// Unknown covers any numeric type that fits none of the other classes.
		/// </summary>
		private enum NumericClass
		{
			Integer,
			FixedPoint,
			Float,
			ComplexFloat,
			Unknown
		}
	}
}
