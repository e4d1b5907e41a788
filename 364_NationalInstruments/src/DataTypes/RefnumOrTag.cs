using NationalInstruments.Core;

namespace NationalInstruments.DataTypes
{
	/// <summary>
	/// Specifies whether a type is a refnum, a tag or both.
	/// </summary>
	[StableApi]
	public enum RefnumOrTag
	{
		/// <summary>
		/// A tag.
		/// </summary>
		Tag = 0,

		/// <summary>
		/// A refnum.
		/// </summary>
		Refnum = 1,

		/// <summary>
		/// A tag refnum.
		/// </summary>
		TagRefnum = 2,
	}
}
