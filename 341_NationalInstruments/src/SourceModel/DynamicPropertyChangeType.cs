using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Specifies the kind of change made to a dynamic property.
	/// </summary>
	[StableApi]
	public enum DynamicPropertyChangeType
	{
		/// <summary>
		/// The value was added.
		/// </summary>
		Add = 0,

		/// <summary>
		/// The value was replaced.
		/// </summary>
		Replace = 1,

		/// <summary>
		/// The value was cleared.
		/// </summary>
		Clear = 2,

		/// <summary>
		/// The name some callers give <see cref="Replace"/> (a value set over an existing one).
		/// </summary>
		Set = Replace,

		/// <summary>
		/// The name some callers give <see cref="Clear"/> (the value removed).
		/// </summary>
		Remove = Clear
	}
}
