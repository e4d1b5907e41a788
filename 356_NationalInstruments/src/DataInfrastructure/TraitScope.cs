using System;
using System.Collections.Generic;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
	/// <summary>
	/// A <see cref="TraitScope"/> structure describes the data covered by a
	/// <see cref="TraitInstance.Cover"/>.
	/// </summary>
	/// <remarks>
	/// A <see cref="TraitInstance.Cover"/> can be one of three types and the interpretation of a
	/// <see cref="TraitScope"/> instance depends on that type. If the <see cref="TraitInstance.Cover"/> is a
	/// <see cref="Covers.BufferCover"/>, then the <seealso cref="StartIndex"/> and <see cref="Length"/> of the
	/// <see cref="TraitScope"/> indicate the beginning index and the total number of samples that the trait's
	/// value applies to.
	/// If the <see cref="TraitInstance.Cover"/> is a <see cref="Covers.StreamCover"/>, then the <see cref="TraitScope"/>
	/// indicates to which samples in the stream the trait applies to by the <see cref="StartIndex"/> and <see cref="Length"/>
	/// of the <see cref="TraitScope"/>.
	/// If the <see cref="TraitInstance.Cover"/> is a <see cref="FixedValueCover"/>, then the <see cref="TraitScope"/>
	/// value does not apply since the cover applies to every possible scope.
	/// </remarks>
	[Serializable]
	public struct TraitScope : IEquatable<TraitScope>
	{
		/// <summary>
		/// The two fields encode every kind of scope. A stream scope is (-1, -2), a buffer scope is
		/// (0, -1), and an empty scope has length 0. Any negative length marks a global scope.
		/// </summary>
		private readonly int _index;
		private readonly int _length;
		private const int StreamLength = -2;
		private const int StreamIndex = -1;
		private const int BufferLength = -1;
		private const int BufferIndex = 0;
		private const int EmptyLength = 0;

		/// <summary>
		/// A <see cref="TraitScope"/> instance covering an entire stream.
		/// </summary>
		public static readonly TraitScope StreamScope = new TraitScope(StreamIndex, StreamLength, null);

		/// <summary>
		/// A <see cref="TraitScope"/> instance covering an entire buffer.
		/// </summary>
		public static readonly TraitScope BufferScope = new TraitScope(BufferIndex, BufferLength, null);

		/// <summary>
		/// Gets a value indicating whether this <see cref="TraitScope"/> covers an entire <see cref="DataType.Stream"/>.
		/// </summary>
		/// <value>True if the <see cref="TraitScope"/> covers an entire stream.</value>
		public bool IsStreamScope
		{
			get { return (_length == StreamLength); }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="TraitScope"/> covers an entire buffer, either a
		/// <see cref="DataType.Waveform"/> or <see cref="DataType.Array2D"/>.
		/// </summary>
		/// <value>True if the <see cref="TraitScope"/> covers an entire buffer.</value>
		public bool IsBufferScope
		{
			get { return (_length == BufferLength); }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="TraitScope"/> has a length of zero.
		/// </summary>
		/// <value>True if the <see cref="TraitScope"/> is empty of data.</value>
		public bool IsEmptyScope
		{
			get { return (_length == EmptyLength); }
		}

		/// <summary>
		/// Gets the start sample index that this trait scope applies to, if the scope covers a specific range
		/// of samples within a stream.
		/// </summary>
		/// <value>Start sample index that this scope represents.</value>
		public int? StartIndex
		{
			// This is null only for the stream scope. The buffer scope reports 0.
			get { return (_index >= 0) ? (int?)_index : null; }
		}

		/// <summary>
		/// Gets the number of samples that this trait scope applies to, if the scope covers a specific range
		/// of samples within a stream or a sample.
		/// </summary>
		/// <value>The number of samples in the range this trait scope applies to.</value>
		public int? Length
		{
			// Both global kinds report null, and an empty scope reports 0.
			get { return _length >= 0 ? (int?)_length : null; }
		}

		/// <summary>
		/// Gets the end sample index of this trait scope that represents a specific range of samples.
		/// </summary>
		/// <value>Last sample index that this scope represents.</value>
		public int? EndIndex
		{
			// This is null for empty and global scopes. For a range of (4,3) it gives 4 + 3 - 1 =
			// 6.
			get { return (_length > 0) ? StartIndex + Length - 1 : null; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraitScope"/> structure that applies to a single
		/// sample of data.
		/// </summary>
		/// <param name="sampleIndex">Sample index that this <see cref="TraitScope"/> covers.</param>
		public TraitScope(int sampleIndex)
			: this(sampleIndex, 1, "sampleIndex")
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TraitScope"/> structure that applies to a range of sample
		/// values starting at the given index and covering the given number of samples.
		/// For a buffer the end point of a trait scope should be equal to the end of the
		/// waveform or array 2d buffer.  If the waveform or array 2d is shortened then the
		/// trait should also be removed unless the two explicitly end at the same point.
		/// </summary>
		/// <param name="startIndex">Start sample index that this scope represents.</param>
		/// <param name="length">Number of samples in the range that this scope represents.</param>
		public TraitScope(int startIndex, int length)
			: this(startIndex, length, "startIndex")
		{
		}

		/// <summary>
		/// Produces a string for the current state of the structure.
		/// </summary>
		/// <returns>A string containing the current state of all instance variables.</returns>
		public override string ToString()
		{
			const string
				streamFormat = "[Stream]", // (_length == StreamLength)
				bufferFormat = "[Buffer]", // (_length == BufferLength)
				emptyFormat = "|{0}", // (_length == EmptyLength)
				singleFormat = "[{0}]", // (_length == 1)
				multipleFormat = "[{0}–{1}]"; // (_length > 1)

			string format;
			switch (_length)
			{
				case StreamLength:
					format = streamFormat;
					break;
				case BufferLength:
					format = bufferFormat;
					break;
				case EmptyLength:
					format = emptyFormat;
					break;
				case 1:
					format = singleFormat;
					break;
				default:
					format = multipleFormat;
					break;
			}
			// Formats that take no placeholders ignore both arguments. The empty format uses only
			// the start index, because EndIndex is null for that case.
			return format.FormatWithCurrentCulture(StartIndex, EndIndex);
		}

		/// <summary>
		/// Gets a <see cref="TraitScope"/> instance representing the intersection of two <see cref="TraitScope"/>s.
		/// </summary>
		/// <param name="left">The left operand.</param>
		/// <param name="right">The right operand.</param>
		/// <returns>
		/// A <see cref="TraitScope"/> representing the intersection of the two operands
		/// such that any <see cref="TraitInstance"/> with that scope has the intended
		/// meaning when applied to both operands.
		/// Undefined if %left% and %right% do not <see cref="Overlaps(TraitScope)"/>.
		/// </returns>
		public static TraitScope Intersect(TraitScope left,
				TraitScope right)
		{
			TraitScope result;
			// The tests run from the widest scope to the narrowest. A stream absorbs into any
			// other scope, and a buffer absorbs into any ranged scope, so the narrower operand is
			// returned unchanged.
			if (left.IsStreamScope)
			{
				// Arranged by increasing number of samples.
				result = right;
			}
			else if (right.IsStreamScope)
			{
				result = left;
			}
			else if (left.IsBufferScope)
			{
				result = right;
			}
			else if (right.IsBufferScope)
			{
				result = left;
			}
			else if (left._index >= right._index)
			{
				result = IntersectOrdered(left, right);
			}
			else
			{
				result = IntersectOrdered(right, left);
			}
			return result;
		}

		/// <summary>
		/// Gets a <see cref="TraitScope"/> instance representing the union of two <see cref="TraitScope"/>s.
		/// </summary>
		/// <param name="left">The left operand.</param>
		/// <param name="right">The right operand.</param>
		/// <returns>
		/// A <see cref="TraitScope"/> instance representing the union of the two operands such that any
		/// <see cref="TraitInstance"/> with a <see cref="TraitInstance.Cover"/> and that scope has the intended
		/// meaning when applied to both operands.
		/// </returns>
		/// <remarks>
		/// Samples lying between the two operands are included in the resulting scope.
		/// </remarks>
		public static TraitScope Cover(TraitScope left, TraitScope right)
		{
			TraitScope result;
			// Stream wins over buffer, and buffer wins over any range, so the union always takes
			// the wider kind.
			if (left.IsStreamScope || right.IsStreamScope)
			{
				result = StreamScope;
			}
			else if (left.IsBufferScope || right.IsBufferScope)
			{
				result = BufferScope;
			}
			else
			{
				int index = Math.Min(left._index, right._index);
				// An empty scope has no EndIndex, so its start index stands in for its end.
				int endIndex = Math.Max(left.EndIndex ?? left._index, right.EndIndex ?? right._index);
				// This is 1 when either operand has a positive length, and 0 only when both are
				// empty. For example, [2–4] and [7] give index 2, end 7 and length 7 - 2 + 1 = 6.
				// Two empty scopes at 3 and 5 give length 5 - 3 + 0 = 2.
				int bufferLength = Math.Min(1, Math.Max(left._length, right._length));
				int length = endIndex - index + bufferLength;
				result = new TraitScope(index, length);
			}
			return result;
		}

		/// <summary>
		/// This is true for both the stream and buffer scopes and false for empty or ranged scopes.
		/// </summary>
		internal bool IsGlobalScope
		{
			get { return _length < 0; }
		}

		private static TraitScope IntersectOrdered(TraitScope left,
				TraitScope right)
		{
			int offset = left._index - right._index;
			// The caller guarantees that left starts at or after right. For example, left (5,4)
			// and right (2,6) give offset 3 and length min(4, 6 - 3) = 3, so the result is (5,3).
			// A negative length means the ranges are disjoint.
			int length = Math.Min(left._length, right._length - offset);
			// default(TraitScope) is the empty scope at index 0.
			return (length >= 0) ? new TraitScope(left._index, length) : default(TraitScope);
		}

		/// <summary>
		/// Determines if the <see cref="TraitScope"/> contains the given index.
		/// </summary>
		/// <param name="sampleIndex">Index in question to check.</param>
		/// <returns>True if the <see cref="TraitScope"/> contains the index; false otherwise.</returns>
		public bool Contains(int sampleIndex)
		{
			int startIndex = _index < 0 ? 0 : _index;
			// A global scope is treated as open-ended from index 0. Comparing sampleIndex -
			// startIndex against the length, instead of adding startIndex + length, avoids int
			// overflow at int.MaxValue.
			int length = IsGlobalScope ? int.MaxValue : _length;
			return sampleIndex >= startIndex && sampleIndex - startIndex < length;
		}

		/// <summary>
		/// Determines if the given scope is within this <see cref="TraitScope"/>.
		/// </summary>
		/// <param name="scope">Scope in question to check.</param>
		/// <returns>True if the scope is within; false otherwise.</returns>
		public bool Contains(TraitScope scope)
		{
			int offset = scope._index - _index;
			// For a global scope, _index is -1 or 0, so the offset is computed against that stored
			// value rather than a real start.
			int length = IsGlobalScope ? int.MaxValue : _length - offset;
			int scopeLength = scope.IsGlobalScope ? int.MaxValue : scope._length;
			// A global scope passed in as the argument fits only inside another global scope,
			// because int.MaxValue must be no greater than the length.
			return offset >= 0 && scopeLength <= length;
		}

		/// <summary>
		/// Determines if this <see cref="TraitScope"/> overlaps the given scope.
		/// </summary>
		/// <param name="scope">Scope in question to check.</param>
		/// <returns>True if this scope overlaps the given scope; false otherwise.</returns>
		public bool Overlaps(TraitScope scope)
		{
			// Either operand being global counts as overlap. Otherwise, the scopes overlap when
			// one of them holds the other's start index, or when this scope holds the whole
			// argument. The last case handles empty scopes, which hold no index at all.
			return IsGlobalScope || scope.IsGlobalScope ||
				Contains(scope) || Contains(scope._index) || scope.Contains(_index);
		}

		/// <summary>
		/// Gets a relationship between two <see cref="TraitScope"/>s.
		/// </summary>
		/// <param name="left">The left operand.</param>
		/// <param name="right">The right operand.</param>
		/// <param name="scopeComparison">The <see cref="ScopeComparison"/> to test two <see cref="TraitScope"/>s with.</param>
		/// <returns>
		/// Boolean describing whether the passed traits satisfy the relationship.
		/// </returns>
		public static bool Compare(TraitScope left, TraitScope right, ScopeComparison scopeComparison)
		{
			// The value is validated before the switch, so the default branch is reached only by a
			// defined comparison that is not handled above, and it falls back to equality.
			DalneLix.EnumIsDefined(DalneLix.GuardParam(scopeComparison, "scopeComparison"));
			switch (scopeComparison)
			{
				case ScopeComparison.Overlaps:
					return left.Overlaps(right);
				case ScopeComparison.Contains:
					return left.Contains(right);
				case ScopeComparison.ContainedBy:
					return right.Contains(left);
				default:
					return left.Equals(right);
			}
		}

		private TraitScope(int index, int length, string parameterName)
		{
			// Only the two static fields pass a null parameterName, which lets them skip these
			// checks and store negative values. Public constructors can never create a global
			// scope.
			if (parameterName != null)
			{
				// A zero length is accepted here and yields an empty scope.
				if (index < 0)
				{
					throw ExceptionBuilder.ArgumentLessThanZero(parameterName);
				}
				if (length < 0)
				{
					throw ExceptionBuilder.ArgumentLessThanZero("length");
				}
			}
			this._index = index;
			this._length = length;
		}

		internal int CompareTo(TraitScope other)
		{
			int result = this._index.CompareTo(other._index);
			if (result == 0)
			{
				// Casting lengths to uint makes -1 and -2 sort above every real length, and the
				// comparison is reversed. At equal index, longer scopes come first, then the
				// buffer, then the stream. The stream's index of -1 already places it before every
				// ranged scope.
				uint otherLength = unchecked((uint)this._length);
				result = unchecked((uint)other._length).CompareTo(otherLength);
			}
			return result;
		}

		private bool EqualsFields(TraitScope other)
		{
			return this._index == other._index && this._length == other._length;
		}

		private int GetHashFromFields()
		{
			int hash = this._index.GetHashCode();
			// This is hash * 33 XOR length, so scopes with the same index but different lengths,
			// such as the buffer and the empty scope at index 0, hash differently.
			hash = ((hash << 5) + hash) ^ this._length.GetHashCode();
			return hash;
		}

		#region IEquatable Members

		/// <summary>
		/// Determines if this instance is equal to the specified <see cref="TraitScope"/>.
		/// </summary>
		/// <param name="other">Trait scope to be compared to this instance.</param>
		/// <returns>
		/// True if this instance is equal to the specified <see cref="TraitScope"/>; otherwise, false.
		/// </returns>
		public bool Equals(TraitScope other)
		{
			return EqualsFields(other);
		}

		#endregion

		/// <summary>
		/// Equality operator for two <see cref="TraitScope"/> instances.
		/// </summary>
		/// <param name="left">Left-hand side of the equality comparison.</param>
		/// <param name="right">Right-hand side of the equality comparison.</param>
		/// <returns>If the left-hand side is equal to the right-hand side.</returns>
		public static bool operator ==(TraitScope left, TraitScope right)
		{
			// EqualityComparer<TraitScope>.Default uses the IEquatable implementation, so the
			// operators agree with Equals(TraitScope).
			return EqualityComparer<TraitScope>.Default.Equals(left, right);
		}

		/// <summary>
		/// Inequality operator for two <see cref="TraitScope"/> instances.
		/// </summary>
		/// <param name="left">Left-hand side of the inequality comparison.</param>
		/// <param name="right">Right-hand side of the inequality comparison.</param>
		/// <returns>If the left-hand side is not equal to the right-hand side.</returns>
		public static bool operator !=(TraitScope left, TraitScope right)
		{
			return !EqualityComparer<TraitScope>.Default.Equals(left, right);
		}

		/// <summary>
		/// Indicates whether the current <see cref="TraitScope"/> instance is equal to a specific
		/// <see cref="object"/>.
		/// </summary>
		/// <param name="obj">The object to compare with the current instance.</param>
		/// <returns>
		/// true if <paramref name="obj"/> is a <see cref="TraitScope"/> instance and
		/// equals the value of this instance; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// A boxed value of any other type, or null, returns false without a cast.
			return (obj is TraitScope && Equals((TraitScope)obj));
		}

		/// <summary>
		/// Returns a hash code for this <see cref="TraitScope"/> instance.
		/// </summary>
		/// <returns>The hash code for this instance.</returns>
		public override int GetHashCode()
		{
			return GetHashFromFields();
		}
	}
}
