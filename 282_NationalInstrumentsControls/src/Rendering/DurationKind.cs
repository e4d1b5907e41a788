namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Specifies the unit in which a duration is expressed.
	/// </summary>
	public enum DurationKind
	{
		/// <summary>
		/// The duration is expressed as time.
		/// </summary>
		Time = 0,

		/// <summary>
		/// The duration is expressed as a number of frames.
		/// </summary>
		Frames,
	}
}
