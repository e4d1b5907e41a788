using System;
using System.Collections;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// General-purpose, potentially inefficient representation of an access pattern.
	/// </summary>
	public class GeneralAccessPattern : AccessPattern
	{
		private readonly BitArray _accessPattern; // BitArray is a 1-1 representation of the general case.
		private readonly int _tokenCount;

		/// <summary>
		/// Construct a new GeneralAccessPattern using the given array of Boolean values to represent the pattern.
		/// </summary>
		/// <param name="array">One value per token; <c>true</c> marks an active token. Must not be empty.</param>
		public GeneralAccessPattern(bool[] array)
		{
			// Empty input is rejected, so Length is at least 1 and index 0 is always readable.
			if (array == null || array.Length < 1) throw new ArgumentOutOfRangeException(nameof(array));
			// BitArray copies the values, so later changes to the array do not affect this
			// pattern.
			_accessPattern = new BitArray(array);

			// Calculate token count
			int tokenCount = 0;
			int length = _accessPattern.Length;
			for (int i = 0; i < length; ++i)
			{
				if (_accessPattern[i]) ++tokenCount;
			}
			_tokenCount = tokenCount;
		}

		/// <inheritdoc />
		public override int Length => _accessPattern.Length;

		/// <inheritdoc />
		public override int TokenCount => _tokenCount;

		/// <inheritdoc />
		public override AccessPattern Extend(int prefix, int suffix)
		{
			if (prefix == 0 && suffix == 0)
			{
				return this;
			}
			// Example: Length 3, prefix 2, suffix 1 gives 6 slots with the original at 2 to 4. The
			// new slots stay false.
			bool[] tempArray = new bool[prefix + Length + suffix];
			_accessPattern.CopyTo(tempArray, prefix);
			return new GeneralAccessPattern(tempArray);
		}

		/// <inheritdoc />
		public override bool this[int index] => _accessPattern[index];
	}
}
