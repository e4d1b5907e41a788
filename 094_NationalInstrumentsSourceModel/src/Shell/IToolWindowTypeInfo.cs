using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IToolWindowType defines the interface implemented by extension
	/// modules to describe the handles contained within. The module class
	/// itself is typically suffixed with DefaultModuleManifest.
	/// </summary>
	public interface IToolWindowTypeInfo
	{
		/// <summary>
		/// Gets the unique ID used for this ToolWindowType, typically the extension guid.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
		string UniqueID { get; }

		/// <summary>
		/// Gets the descriptive name of the tool window.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets a string path to an image, typically a Xaml packed resource, for a small 16 x 16 image.
		/// </summary>
		string SmallImagePath { get; }

		/// <summary>
		/// Gets a string path to an image, typically a Xaml packed resource, for a large 32 x 32 image.
		/// </summary>
		string LargeImagePath { get; }

		/// <summary>
		/// Gets the default creation time.
		/// </summary>
		ToolWindowCreationTime DefaultCreationTime { get; }

		/// <summary>
		/// Gets the default creation method.
		/// </summary>
		ToolWindowCreationMode DefaultCreationMode { get; }

		/// <summary>
		/// Gets the default position of the tool window.
		/// </summary>
		ToolWindowLocation DefaultLocation { get; }

		/// <summary>
		/// Gets the type guid of the document type that this tool window is active with.
		/// </summary>
		string AssociatedDocumentType { get; }

		/// <summary>
		/// Gets the weight value used to determine the default ordering of tool windows relative to one another.
		/// </summary>
		double Weight { get; }

		/// <summary>
		/// Gets a value indicating whether the tool window is forced to be open in a pinned appearance.
		/// </summary>
		[DefaultValue(false)]
		bool ForceOpenPinned { get; }
	}
}
