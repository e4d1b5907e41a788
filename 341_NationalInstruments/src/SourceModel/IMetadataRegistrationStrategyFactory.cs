using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Creates registration strategies for metadata.
	/// </summary>
	internal interface IMetadataRegistrationStrategyFactory
	{
		/// <summary>
		/// Creates the registration strategies using the specified helper.
		/// </summary>
		IEnumerable<IRegistrationStrategy> Create(IMetadataRegistrationHelper helper);
	}
}
