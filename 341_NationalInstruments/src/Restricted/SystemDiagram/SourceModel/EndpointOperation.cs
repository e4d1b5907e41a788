namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Represents possible wire endpoint operations.
	/// </summary>
	public enum EndpointOperation
	{
		/// <summary>
		/// Head endpoint operation.
		/// </summary>
		Head = 0,

		/// <summary>
		/// Tail endpoint operation.
		/// </summary>
		Tail = 1
	}
}
