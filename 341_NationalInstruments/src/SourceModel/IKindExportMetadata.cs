using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Metadata of an exported kind.
	/// </summary>
	[MetadataViewImplementation(typeof(KindExportMetadataImplementation))]
	public interface IKindExportMetadata
	{
		/// <summary>
		/// Gets the fully-qualified kind name.
		/// </summary>
		string FullyQualifiedKindName { get; }

		/// <summary>
		/// Gets the fully-qualified base kind name.
		/// </summary>
		string FullyQualifiedBaseKindName { get; }

		/// <summary>
		/// Gets a value indicating whether the kind is abstract.
		/// </summary>
		bool IsAbstract { get; }

		/// <summary>
		/// Gets the error message.
		/// </summary>
		string ErrorMessage { get; }
	}
}
