using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Manages the mappings of a system for a particular environment.
	/// </summary>
	internal interface IMappingManager
	{
		/// <summary>
		/// Adds the specified source and mapping to the mapping manager.
		/// </summary>
		/// <param name="source">Source to add.</param>
		/// <param name="mapping">Mapping to add.</param>
		void AddSource(Tree source, Mapping mapping);


		/// <summary>
		/// Removes the specified source and mapping to the mapping manager.
		/// </summary>
		/// <param name="source">Source to remove.</param>
		/// <param name="mapping">Mapping to remove.</param>
		void RemoveSource(Tree source, Mapping mapping);

		/// <summary>
		/// Indicates that the specified mapping exists for this system.
		/// </summary>
		/// <param name="mapping">The mapping to add.</param>
		void AddMapping(Mapping mapping);
	}
}
