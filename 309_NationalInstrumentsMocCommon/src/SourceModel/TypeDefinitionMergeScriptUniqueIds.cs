namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Defines the unique ids to be used with merge script data.
	/// </summary>
	public static class TypeDefinitionMergeScriptUniqueIds
	{
		/// <summary>
		/// Used when dragging the control of a type definition.
		/// </summary>
		public static readonly string Control = "Control";

		/// <summary>
		/// Used when dragging a constant from the type definition.
		/// </summary>
		public static readonly string Constant = "Constant";

		/// <summary>
		/// Used when dragging a terminal of the type definition.
		/// </summary>
		public static readonly string Terminal = "Terminal";
	}
}
