using System;
using System.Text;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Design-time representation of which tokens of a sequence are accessed (active) and which are not (inactive).
	/// </summary>
	public abstract class AccessPattern : IEquatable<AccessPattern>
	{
		/// <summary>
		/// Cached hash; 0 means not yet computed, so a pattern whose text hashes to 0 is recomputed
		/// on every call.
		/// </summary>
		private int _hashcode;

		/// <summary>
		/// Initializes a new instance of the <see cref="AccessPattern"/> class.
		/// </summary>
		protected AccessPattern()
		{
		}

		/// <summary>
		/// Gets whether the token at <paramref name="index"/> is active.
		/// </summary>
		/// <param name="index">Position of the token in the pattern.</param>
		public abstract bool this[int index] { get; }

		/// <summary>
		/// Gets the number of active tokens in the pattern.
		/// </summary>
		public abstract int TokenCount { get; }

		/// <summary>
		/// Gets the total number of tokens in the pattern.
		/// </summary>
		public abstract int Length { get; }

		/// <summary>
		/// Adds the specified number of inactive tokens to the pattern.
		/// </summary>
		/// <param name="prefix">Number of inactive tokens to add at the beginning of the pattern.</param>
		/// <param name="suffix">Number of inactive tokens to add at the end of the pattern.</param>
		/// <returns>The extended pattern.</returns>
		public abstract AccessPattern Extend(int prefix, int suffix);

		/// <summary>
		/// If this access could be transformed into <paramref name="other"/> by shifting its active tokens, how many
		/// (if any) samples would need to be prepended (positive) or removed (negative)?
		/// </summary>
		/// <param name="other"><see cref="AccessPattern"/> to compare to.</param>
		/// <returns><c>null</c> if unable to transform. Otherwise, the number of samples for
		/// <see cref="Extend(int, int)"/> to add (For positive #) or remove (For negative #).</returns>
		public virtual int? CalculateDelayTo(AccessPattern other)
		{
			// A delay is only defined when both patterns have the same, nonzero number of active
			// tokens. The zero check also guarantees the two scans below stop on an active token.
			if (TokenCount != other.TokenCount || TokenCount == 0 || other.TokenCount == 0)
			{
				return null;
			}

			// Find the first active token in each pattern.
			int thisIndex = 0;
			while (!this[thisIndex])
			{
				++thisIndex;
			}
			int otherIndex = 0;
			while (!other[otherIndex])
			{
				++otherIndex;
			}
			// Example: this first active at index 3, other at index 1, gives a delay of 2.
			int delay = thisIndex - otherIndex;

			int length = Length;
			int otherLength = other.Length;
			// Walk the rest in lockstep. Once other runs out, this must have no further active
			// tokens.
			for (; thisIndex < length; ++thisIndex)
			{
				if (otherIndex < otherLength)
				{
					if (this[thisIndex] != other[otherIndex])
					{
						return null;
					}
					++otherIndex;
				}
				else if (this[thisIndex])
				{
					return null;
				}
			}
			// Whatever remains of other must be inactive too.
			for (; otherIndex < otherLength; ++otherIndex)
			{
				if (other[otherIndex])
				{
					return null;
				}
			}
			return delay;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			var result = new StringBuilder("[");
			// Run-length text, e.g. [0^2;1^3;0^1]. Reading index 0 relies on every pattern having
			// Length of at least 1.
			bool current = this[0];
			int runLength = 1;
			int length = Length;
			for (int i = 1; i < length; ++i)
			{
				bool value = this[i];
				if (value == current)
				{
					++runLength;
					continue;
				}
				result.Append((current ? "1" : "0") + "^" + runLength + ";");
				current = value;
				runLength = 1;
			}
			result.Append((current ? "1" : "0") + "^" + runLength + "]");
			return result.ToString();
		}

		/// <inheritdoc />
		public sealed override int GetHashCode()
		{
			// Derived from the text form. GetHashCode is sealed, so every subclass hashes this
			// way.
			if (_hashcode == 0)
			{
				_hashcode = ToString().GetHashCode();
			}
			return _hashcode;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return Equals(obj as AccessPattern);
		}

		/// <summary>
		/// Comparison function that checks if the other instance accesses the same tokens as this one.
		/// </summary>
		/// <param name="other">Instance to compare.</param>
		/// <returns>True, if both patterns have the same length and the same active tokens.</returns>
		public virtual bool Equals(AccessPattern other)
		{
			// Token-by-token comparison, so patterns of different subclasses with the same
			// sequence compare equal.
			if (other == null) { return false; }
			int length = Length;
			if (length != other.Length) { return false; }
			for (int i = 0; i < length; ++i)
			{
				if (this[i] != other[i]) { return false; }
			}
			return true;
		}
	}
}
