using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Registry of metadata dictionaries.
	/// </summary>
	internal interface IMetadataRegistry
	{
		/// <summary>
		/// Gets all registered metadata.
		/// </summary>
		IEnumerable<KeyValuePair<XName, IMetadataDictionary>> GetMetadata();

		/// <summary>
		/// Gets the metadata registered for the specified name.
		/// </summary>
		IMetadataDictionary GetMetadata(XName name);
	}
}
