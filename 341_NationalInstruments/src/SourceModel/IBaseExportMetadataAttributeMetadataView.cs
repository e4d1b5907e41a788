using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents the metadata of a base export metadata attribute.
	/// </summary>
	[MetadataViewImplementation(typeof(BaseExportMetadataAttributeMetadataViewImplementation))]
	internal interface IBaseExportMetadataAttributeMetadataView
	{
		/// <summary>
		/// Gets the metadata keys.
		/// </summary>
		[DefaultValue((string)null)]
		IEnumerable<IEnumerable<string>> Keys { get; }

		/// <summary>
		/// Gets the metadata value types.
		/// </summary>
		[DefaultValue((string)null)]
		IEnumerable<IEnumerable<Type>> Types { get; }

		/// <summary>
		/// Gets the serialized metadata values.
		/// </summary>
		[DefaultValue((string)null)]
		IEnumerable<IEnumerable<string>> SerializedValues { get; }

		/// <summary>
		/// Gets the metadata error messages.
		/// </summary>
		[DefaultValue(new string[] { })]
		IEnumerable<string> MetadataErrorMessages { get; }
	}
}
