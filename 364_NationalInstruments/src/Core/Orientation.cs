namespace NationalInstruments.Core
{
	/// <summary>
	/// Represents an orientation.
	/// </summary>
	public enum Orientation
	{
		/// <summary>
		/// Horizontal orientation.
		/// </summary>
		Horizontal = 0,

		/// <summary>
		/// Vertical orientation.
		/// </summary>
		Vertical = 1
	}
}
