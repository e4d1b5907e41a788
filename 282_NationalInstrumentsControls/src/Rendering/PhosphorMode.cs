namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Phosphor effect is a boost graphics effect. The idea is that the scope
	/// emulates the appearance of a real scope by fading out a trace over some amount
	/// of time, say 2 seconds. Such articficial fading increases the perceived value
	/// of a trace.
	/// </summary>
	public enum PhosphorMode
	{
		/// <summary>
		/// Indicates Phosphor mode is disabled.
		/// </summary>
		None = 0,

		/// <summary>
		/// Indicates Phosphor mode is enabled and phosphor calculations are performed
		/// after graph rendering.
		/// </summary>
		Immediate,

		/// <summary>
		/// Indicates Phosphor means enabled and phosphor calculations are performed as an
		 /// asynchronous task.
		/// </summary>
		Deferred,

		/// <summary>
		/// Indicates Phosphor mode is enabled but phosphor calculations are paused.
		/// </summary>
		Paused,
	}
}
