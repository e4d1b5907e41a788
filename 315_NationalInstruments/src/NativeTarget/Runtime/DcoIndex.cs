using System;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// This class represents a reference to a dataflow context object (DCO).
	/// This value type hold an integer value representing the index into DCO array
	/// which may be used for various operations on DCO values.
	/// </summary>
	[DebuggerDisplay("Index = {_indexValue}")]
	public struct DcoIndex : IEquatable<DcoIndex>
	{
		/// <summary>
		/// -1 is the only negative value allowed and stands for every DCO at once. Test for it
		/// before using Value as an array index.
		/// </summary>
		public static readonly DcoIndex AllDcos = new DcoIndex(-1);

		private readonly int _indexValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="DcoIndex" /> struct.
		/// </summary>
		/// <param name="indexValue">The index of the dco.</param>
		public DcoIndex(int indexValue)
		{
			// Values below -1 throw ArgumentOutOfRangeException. default(DcoIndex) is 0, not
			// AllDcos.
			Verifier.Verify(indexValue, indexValue >= -1, paramName => { throw new ArgumentOutOfRangeException(paramName); }, "indexValue");

			_indexValue = indexValue;
		}

		/// <summary>
		/// Gets the value of the index.
		/// </summary>
		/// <value>The value.</value>
		public int Value => _indexValue;

		public override int GetHashCode()
		{
			// The index itself is the hash, so distinct indices never collide.
			return _indexValue;
		}

		public override bool Equals(object obj)
		{
			return obj is DcoIndex rhs && Equals(rhs);
		}

		public bool Equals(DcoIndex other)
		{
			return _indexValue == other._indexValue;
		}

		public static bool operator ==(DcoIndex index1, DcoIndex index2)
		{
			return index1.Equals(index2);
		}

		public static bool operator !=(DcoIndex index1, DcoIndex index2)
		{
			return !index1.Equals(index2);
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:NationalInstruments.NativeTarget.Runtime.DcoIndex"/>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"/> that represents the current <see cref="T:NationalInstruments.NativeTarget.Runtime.DcoIndex"/>.</returns>
		public override string ToString()
		{
			return _indexValue.ToString(CultureInfo.InvariantCulture);
		}
	}
}
