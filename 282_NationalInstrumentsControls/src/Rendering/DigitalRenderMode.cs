namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Specifies how digital data is rendered.
	/// </summary>
	public enum DigitalRenderMode
	{
		/// <summary>
		/// Digital data is rendered in simple form.
		/// </summary>
		Simple = 0,

		/// <summary>
		/// Digital data is rendered in enhanced form.
		/// </summary>
		Enhanced,
	}
}
