namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Specifies where a digital transition is located.
	/// </summary>
	public enum DigitalTransitionLocation
	{
		/// <summary>
		/// The transition is located at the edge.
		/// </summary>
		Edge = 0,

		/// <summary>
		/// The transition is located at the center.
		/// </summary>
		Center,
	}
}
