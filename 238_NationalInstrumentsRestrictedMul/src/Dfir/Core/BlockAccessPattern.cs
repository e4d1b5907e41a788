using System;
using System.Text;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Design-time representation of a repeating fixed-size block of access. Stores the prefix/suffix separately
	/// for efficient storage.
	/// </summary>
	public class BlockAccessPattern : AccessPattern
	{
		/// <summary>
		/// Three counts are stored instead of one bit per token.
		/// </summary>
		private readonly int _length;
		private readonly int _tokenCount;

		/// <summary>
		/// Initializes a new instance of the <see cref="BlockAccessPattern"/> class.
		/// </summary>
		/// <param name="prefix">Number of inactive tokens before the block of active tokens. Must be nonnegative.</param>
		/// <param name="tokenCount">Number of active tokens. Must be nonnegative. Prefix+<paramref name="tokenCount"/>+
		/// <paramref name="suffix"/> must be greater than 0.</param>
		/// <param name="suffix">Number of inactive tokens after the block of active tokens. Must be nonnegative.</param>
		/// <exception cref="System.ArgumentOutOfRangeException">If any arguments are out of bounds.</exception>
		public BlockAccessPattern(int prefix, int tokenCount, int suffix)
		{
			if (prefix < 0) throw new ArgumentOutOfRangeException(nameof(prefix));
			if (suffix < 0) throw new ArgumentOutOfRangeException(nameof(suffix));
			// A zero tokenCount is allowed as long as the total length is at least 1.
			if (tokenCount < 0 || prefix + tokenCount + suffix < 1)
			{
				throw new ArgumentOutOfRangeException(nameof(tokenCount));
			}
			Prefix = prefix;
			_tokenCount = tokenCount;
			Suffix = suffix;
			// Example: prefix 2, tokenCount 3, suffix 1 gives length 6 with active indices 2 to 4.
			_length = prefix + tokenCount + suffix;
		}

		/// <summary>
		/// Gets the number of inactive tokens that appear before the block of active tokens.
		/// </summary>
		public int Prefix { get; private set; }

		/// <summary>
		/// Gets the number of inactive tokens that appear after the block of active tokens.
		/// </summary>
		public int Suffix { get; private set; }

		/// <inheritdoc />
		public override int TokenCount => _tokenCount;

		/// <inheritdoc />
		public override int Length => _length;

		/// <inheritdoc />
		public override AccessPattern Extend(int prefix, int suffix)
		{
			// No padding returns the same instance instead of allocating an equal one.
			if (prefix == 0 && suffix == 0)
			{
				return this;
			}
			return new BlockAccessPattern(Prefix + prefix, TokenCount, Suffix + suffix);
		}

		/// <inheritdoc />
		public override bool this[int index]
		{
			get
			{
				// Out-of-range indices throw rather than reading as inactive.
				if (index < 0 || index >= Length) throw new ArgumentOutOfRangeException(nameof(index));
				return index >= Prefix && index < Prefix + TokenCount;
			}
		}
		
		/// <summary>
		/// If this access could be transformed into <paramref name="other"/> by changing the Prefix/TokenCount/Suffix
		/// fields, how many (if any) samples would need to be prepended (positive) or removed (negative)?
		/// </summary>
		/// <param name="other"><see cref="BlockAccessPattern"/> to compare to.</param>
		/// <returns><c>null</c> if unable to transform. Otherwise, the number of samples for
		/// <see cref="Extend(int, int)"/> to add (For positive #) or remove (For negative #).</returns>
		public int? CalculateDelayTo(BlockAccessPattern other)
		{
			// For two blocks only the prefixes matter. Example: [0^3;1^2] to [0^1;1^2;0^4] gives
			// 2.
			if (TokenCount != other.TokenCount || TokenCount == 0 || other.TokenCount == 0)
			{
				return null;
			}
			return Prefix - other.Prefix;
		}

		/// <inheritdoc />
		public override int? CalculateDelayTo(AccessPattern other)
		{
			// A non-block pattern falls back to the token-by-token comparison.
			if (other is BlockAccessPattern)
			{
				return CalculateDelayTo((BlockAccessPattern) other);
			}
			return base.CalculateDelayTo(other);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			var result = new StringBuilder("[");
			// Empty runs are skipped, e.g. (0, 4, 0) gives [1^4]. Length is at least 1, so one run
			// is always appended and a trailing ';' exists to replace.
			if (Prefix > 0)
			{
				result.Append("0^" + Prefix + ";");
			}
			if (TokenCount > 0)
			{
				result.Append("1^" + TokenCount + ";");
			}
			if (Suffix > 0)
			{
				result.Append("0^" + Suffix + ";");
			}
			// Replace ';' with ']' to finish!
			result[result.Length - 1] = ']';
			return result.ToString();
		}

		/// <inheritdoc />
		public override bool Equals(AccessPattern other)
		{
			if (other == null) { return false; }
			// Block against block compares the three fields. Any other type compares token by
			// token.
			if (other is BlockAccessPattern)
			{
				return Equals((BlockAccessPattern) other);
			}
			return base.Equals(other);
		}

		/// <summary>
		/// Comparison function that checks if the other instance is semantically equivalent to this one.
		/// </summary>
		/// <param name="other">Instance to compare.</param>
		/// <returns>True, if other instance is equal to this one on a structural level.</returns>
		public bool Equals(BlockAccessPattern other)
		{
			if (other == null) { return false; }
			return (Prefix == other.Prefix && TokenCount == other.TokenCount && Suffix == other.Suffix);
		}
	}
}
