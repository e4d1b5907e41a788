namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Holds the mappings parsed during loading.
	/// </summary>
	internal interface IParsedMappings
	{
		/// <summary>
		/// Adds a parsed mapping with the specified id.
		/// </summary>
		void AddParsedMapping(string id, Mapping mapping);

		/// <summary>
		/// Finds the parsed mapping with the specified id.
		/// </summary>
		Mapping FindParsedMapping(string id);

		/// <summary>
		/// Clears the parsed mappings.
		/// </summary>
		void ClearParsedMappings();

		/// <summary>
		/// Finds the parsed root superimposition id.
		/// </summary>
		string FindParsedRootSuperimpositionId();
	}
}
