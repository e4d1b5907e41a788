using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IDocumentTypeInfo defines the interface implemented by extension
	/// modules to describe the handles contained within. The module class
	/// itself is typically suffixed with DefaultModuleManifest.
	/// </summary>
	public interface IDocumentTypeInfo
	{
		/// <summary>
		/// Type name. Assigned as Name element of Terminator
		/// Persisted model definition.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Value between 0 and 1 that indicates how important this file type is
		/// relative to other supported file types shown in the new document wizard.
		/// </summary>
		[DefaultValue(0.1)]
		double RelativeImportance { get; }

		/// <summary>
		/// Default extension for files saved with the document type.
		/// </summary>
		[DefaultValue("")]
		string FileExtension { get; }

		/// <summary>
		/// Indicates whether or not the file type is dynamically defined by
		/// a setting on an IO network device.
		/// </summary>
		[DefaultValue(false)]
		bool DynamicFileTypeSupport { get; }

		/// <summary>
		/// Type of the ModelDefinition in this module.
		/// This is used to match documents to styles.
		/// </summary>
		/// <remarks>
		/// Type names currently have an assumed assembly qualification
		/// with the rest of the assembly qualification being determined by
		/// the xml nss of that type in the document.
		/// </remarks>
		string ModelDefinitionType { get; }

		/// <summary>
		/// Small resource that is used to indicate the icon used when this is editing.
		/// </summary>
		[DefaultValue("")]
		string SmallImage { get; }

		/// <summary>
		/// Large resource that is used to indicate the icon used when this is editing.
		/// </summary>
		[DefaultValue("")]
		string LargeImage { get; }

		/// <summary>
		/// Small resource that can be used as an option for file creation
		/// </summary>
		[DefaultValue("")]
		string CreateNewSmallImage { get; }

		/// <summary>
		/// Large resource that can be used as an option for file creation
		/// </summary>
		[DefaultValue("")]
		string CreateNewLargeImage { get; }

		/// <summary>
		/// Indicates whether ME recognizes the file type.
		/// </summary>
		[DefaultValue(true)]
		bool UserCreatable { get; }

		/// <summary>
		/// Default string used if a user requests a new document of this type without providing a name.
		/// </summary>
		string DefaultDocumentName { get; }
	}
}
