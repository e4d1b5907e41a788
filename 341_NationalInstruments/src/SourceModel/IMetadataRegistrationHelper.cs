using System;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Helps register metadata.
	/// </summary>
	internal interface IMetadataRegistrationHelper
	{
		/// <summary>
		/// Gets the metadata dictionary builder for the specified name, creating it with the factory if needed.
		/// </summary>
		T GetOrCreateMetadataDictionaryBuilder<T>(XName name, Func<XName, T> builderFactory) where T : IMetadataDictionaryBuilder;
	}
}
