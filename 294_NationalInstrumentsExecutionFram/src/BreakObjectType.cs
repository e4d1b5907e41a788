namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The kind of object at which execution broke.
	/// </summary>
	public enum BreakObjectType
	{
		/// <summary>
		/// A node.
		/// </summary>
		Node,

		/// <summary>
		/// A function.
		/// </summary>
		Function,

		/// <summary>
		/// A breakpoint on a node.
		/// </summary>
		NodeBreakpoint,

		/// <summary>
		/// A breakpoint set by the user.
		/// </summary>
		NormalBreakpoint,
	}
}
