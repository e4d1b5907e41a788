using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents metadata that is compatible with AddMetadataAttribute, but does not have a legacy deserializer for
	/// persistence loading.
	/// </summary>
	[MetadataViewImplementation(typeof(AddMetadataAttributeMetadataViewImplementation))]
	internal interface IAddMetadataAttributeMetadataView
	{
		/// <summary>
		/// Gets the expanded item name.
		/// </summary>
		string ExpandedItemName { get; }
		
		/// <summary>
		/// Gets the error message.
		/// </summary>
		string ErrorMessage { get; }
	}
}
