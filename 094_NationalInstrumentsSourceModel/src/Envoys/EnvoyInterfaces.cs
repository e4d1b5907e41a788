using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Windows.Threading;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

// Written new: the interfaces and export attributes of the project's items and services that no
// part of the tree declares. Their members are the ones Envoy, DefinitionReference,
// SourceFileReference, TargetEnvoy, the loader services and the storage managers (Storage/) use and
// implement; the metadata attributes fill the metadata views that Envoy reads.
namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>A service bound to a project item (see <see cref="Envoy.QueryService{T}"/>).</summary>
	public interface IProjectService
	{
		/// <summary>Binds the service to the item.</summary>
		void Attach(Envoy associatedItem);

		/// <summary>Unbinds the service.</summary>
		void Detach();

		/// <summary>Called when the project is saved.</summary>
		void OnProjectSave();
	}

	/// <summary>Makes a project service for an item.</summary>
	public interface IProjectServiceInitialization
	{
		/// <summary>Makes and binds a service for the item, or returns null when the item doesn't get one.</summary>
		IProjectService BindToProjectItem(Envoy envoy);
	}

	/// <summary>The metadata of an exported project service or service factory.</summary>
	public interface IProjectServiceMetadataView
	{
		/// <summary>Gets the full names of the interfaces the service provides.</summary>
		[DefaultValue(null)]
		string[] ProvidedInterface { get; }

		/// <summary>Gets the model definition types of the items the service binds to (null: every type).</summary>
		[DefaultValue(null)]
		string[] BindsToModelDefinitionType { get; }

		/// <summary>Gets the binding keywords an item must have one of (null: none needed).</summary>
		[DefaultValue(null)]
		string[] BindsToKeywords { get; }

		/// <summary>Gets the binding keywords that keep the service off an item.</summary>
		[DefaultValue(null)]
		string[] ExcludingKeywords { get; }

		/// <summary>Gets whether the service is bound as soon as the item is, not when it is first asked for.</summary>
		[DefaultValue(false)]
		bool ImmediateBind { get; }
	}

	/// <summary>The metadata of an exported model definition.</summary>
	public interface IModelDefinitionMetadataView
	{
		/// <summary>Gets the model definition type.</summary>
		string ModelDefinitionType { get; }

		/// <summary>Gets the binding keywords an item of the definition gets.</summary>
		[DefaultValue(null)]
		string[] StaticBindingKeywords { get; }

		/// <summary>Gets the binding keywords a target of the definition hands its items.</summary>
		[DefaultValue(null)]
		string[] StaticTargetedKeywords { get; }
	}

	/// <summary>A project service of a target that filters the binding keywords the target hands its items.</summary>
	public interface ITargetedEnvoyInitialization : IProjectService
	{
		/// <summary>Gets the keyword to hand on in place of the given one.</summary>
		string FilterTargetedBindingKeyword(string keyword);
	}

	/// <summary>A service that finds the definitions a loader (an assembly, a folder) holds.</summary>
	public interface ILoaderDefinitionService : IProjectService
	{
		/// <summary>Loads the component of the given name into the project, or returns null when the loader has none.</summary>
		DefinitionReference TryLoadComponent(QualifiedName target);
	}

	/// <summary>Initializes a project when it is made and each target when it is initialized.</summary>
	public interface IProjectInitialization
	{
		/// <summary>Called when a new project is made.</summary>
		void OnProjectCreated(Project project);

		/// <summary>Called when a target has been initialized.</summary>
		void InitializeTarget(TargetEnvoy target);
	}

	/// <summary>What an item initializer asks of <see cref="DefinitionReference"/>.</summary>
	public enum InitializeProjectItemResult
	{
		/// <summary>The initializer did all that was needed.</summary>
		Complete,
		/// <summary>The item is to get the exported definition of its type.</summary>
		DoDefaultInitialization
	}

	/// <summary>
	/// A project service giving the merge script of its item (dragged or copied into a diagram). Written new:
	/// 090's project explorer items ask their envoys for it; the document types' plug-ins provide it.
	/// </summary>
	public interface IProvideMergeScriptData
	{
		/// <summary>Gets the merge script of the item.</summary>
		string MergeScriptData { get; }
	}

	/// <summary>
	/// A project service of a container item giving the merge scripts of the items under it (it takes
	/// precedence over the items' own <see cref="IProvideMergeScriptData"/>). Written new, as that one.
	/// </summary>
	public interface IProvideMergeScriptDataForChildren
	{
		/// <summary>Gets the merge script of <paramref name="item"/>, an item under the container.</summary>
		string GetMergeScriptDataForItem(Envoy item);
	}

	/// <summary>A project service that initializes a new item.</summary>
	public interface IInitializeProjectItem
	{
		/// <summary>Initializes the item.</summary>
		/// <param name="designerType">Set to another model definition type to start over with that type.</param>
		/// <param name="bindingKeywordsToAdd">Binding keywords the item gets.</param>
		/// <param name="bindingKeywordsToRemove">Binding keywords the item loses.</param>
		InitializeProjectItemResult InitializeItem(ref string designerType, ref IList<string> bindingKeywordsToAdd, ref IList<string> bindingKeywordsToRemove);

		/// <summary>Called after the item is named.</summary>
		void FinalizeInitialization();
	}

	/// <summary>A project item whose content is a file in the project's storage.</summary>
	public interface IReferencedFileProjectItem
	{
		/// <summary>Gets or sets the path of the file.</summary>
		string StoragePath { get; set; }

		/// <summary>Gets the name of the item.</summary>
		string Name { get; }

		/// <summary>Gets the document type of the file (the shell's save dialogs pick its file filter by it).</summary>
		string DocumentTypeIdentifier { get; }

		/// <summary>Gets whether the file has unsaved changes.</summary>
		bool IsDirty { get; }

		/// <summary>Gets whether the file is loaded.</summary>
		bool ReferencedFileLoaded { get; }

		/// <summary>Gets whether the item is saved with the project.</summary>
		bool Persistent { get; }

		/// <summary>Writes the file to the storage.</summary>
		void WriteToStorage(Dispatcher dispatcher, SaveComplete saveComplete);
	}

	/// <summary>Saves and opens the items of a project (a folder of files, a zip file).</summary>
	public interface IStorageManager : System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>Gets whether reads are queued or running (the shell waits for them before it renames items).</summary>
		bool HasActiveReadOperations { get; }

		/// <summary>Gets the number of queued reads (the shell's loading dialog shows it).</summary>
		int OpenReadStreamQueueCount { get; }

		/// <summary>Gets the name of the single-file (ZIP) project the storage holds, if any.</summary>
		string SingleFileZipFilename { get; }

		/// <summary>Gets or sets the storage type that made the manager.</summary>
		IStorageType StorageType { get; set; }

		/// <summary>Binds the manager to its project.</summary>
		void Initialize(Project project);

		/// <summary>Gets whether the storage can be browsed for files.</summary>
		bool SupportsFileBrowsing { get; }

		/// <summary>Prepares the storage.</summary>
		void InitializeStorage(Dispatcher dispatcher, Action<Exception> initializeComplete);

		/// <summary>Opens a stream to read.</summary>
		void OpenReadStream(string name, Dispatcher dispatcher, OpenStreamComplete openComplete);

		/// <summary>Starts a batch of saves.</summary>
		void BeginBatchSave();

		/// <summary>Ends a batch of saves.</summary>
		void EndBatchSave(Dispatcher dispatcher, SaveComplete commitComplete);

		/// <summary>Opens a stream to write an item to.</summary>
		Stream BeginSave(Element forWho, string name);

		/// <summary>Finishes writing an item.</summary>
		void EndSave(Stream saveStream, Dispatcher dispatcher, SaveComplete saveComplete, SaveComplete commitComplete);

		/// <summary>Deletes an item's file.</summary>
		void DeleteProjectItem(Envoy item, Dispatcher dispatcher, SaveComplete deleteComplete);

		/// <summary>Tells the storage an item was renamed.</summary>
		void ProjectItemRenamed(string oldFullStoragePath, Dispatcher dispatcher, SaveComplete renameComplete);

		/// <summary>Shows an error.</summary>
		void HandleError(string caption, Exception error);

		/// <summary>Whether a path of another storage can be seen from this one.</summary>
		bool CanSeeLocation(IStorageManager storageManager, string storagePath);

		/// <summary>Gets the directory part of a path.</summary>
		string GetDirectory(string path);

		/// <summary>Gets the file name part of a path.</summary>
		string GetFileName(string storagePath);

		/// <summary>Whether a file exists.</summary>
		bool FileExists(string fileName, string relativePathRoot);

		/// <summary>Checks a path.</summary>
		StoragePathValidationResult ValidateStoragePath(string storagePath);

		/// <summary>Makes a path relative to the project.</summary>
		string CreateRelativeStoragePath(string fullStoragePath);

		/// <summary>Finds an item's file from its full and its relative path.</summary>
		string ResolveLocation(string fullStoragePath, string relativePath);

		/// <summary>Makes a full path.</summary>
		string MakeFullStoragePath(string storagePath);

		/// <summary>Asks the user where to store or find items.</summary>
		void PromptForStorageName(PromptForStorageNameOptions options, Dispatcher dispatcher, PromptForStorageNameComplete promptComplete);
	}

	/// <summary>Makes storage managers of one kind.</summary>
	public interface IStorageType
	{
		/// <summary>Makes a storage manager.</summary>
		IStorageManager CreateStorageManager();
	}

	/// <summary>The metadata of an exported <see cref="IStorageType"/>.</summary>
	public interface IStorageTypeInfo
	{
		/// <summary>Gets the name.</summary>
		[DefaultValue(null)]
		string Name { get; }

		/// <summary>Gets the unique identifier.</summary>
		[DefaultValue(null)]
		string UniqueID { get; }

		/// <summary>Gets the weight (the heaviest is the default).</summary>
		[DefaultValue(0.0)]
		double Weight { get; }

		/// <summary>Gets the resource path of the storage type's large image (the shell's storage choices).</summary>
		[DefaultValue(null)]
		string LargeImage { get; }

		/// <summary>Gets the resource path of the storage type's small image.</summary>
		[DefaultValue(null)]
		string SmallImage { get; }
	}

	/// <summary>Exports a project service factory that provides the named interface.</summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ExportProjectServiceFactoryAttribute : ExportAttribute
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="providedInterface">The full name of the interface the services provide.</param>
		public ExportProjectServiceFactoryAttribute(string providedInterface)
			: base(typeof(IProjectServiceInitialization))
		{
			ProvidedInterface = providedInterface;
		}

		/// <summary>Gets the full name of the interface the services provide.</summary>
		public string ProvidedInterface { get; private set; }
	}

	/// <summary>
	/// Exports a project service that provides the named interface: each item the service binds to gets its own
	/// instance (<see cref="Envoy.ExportedProjectServices"/>). Written new: 090's services carry it.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ExportProjectServiceAttribute : ExportAttribute
	{
		/// <summary>Initializes a new instance.</summary>
		/// <param name="providedInterface">The full name of the interface the service provides.</param>
		public ExportProjectServiceAttribute(string providedInterface)
			: base(typeof(IProjectService))
		{
			ProvidedInterface = providedInterface;
		}

		/// <summary>Gets the full name of the interface the service provides.</summary>
		public string ProvidedInterface { get; private set; }
	}

	/// <summary>
	/// Names binding keywords (comma separated) an item must have one of for an exported project service to bind to
	/// it. Written new: 090's services carry it.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class BindsToKeywordsAttribute : Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public BindsToKeywordsAttribute(string bindsToKeywords)
		{
			BindsToKeywords = bindsToKeywords;
		}

		/// <summary>Gets the keywords.</summary>
		public string BindsToKeywords { get; private set; }
	}

	/// <summary>Names an interface an exported project service (or factory) provides.</summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class ProvidedInterfaceAttribute : Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public ProvidedInterfaceAttribute(string providedInterface)
		{
			ProvidedInterface = providedInterface;
		}

		/// <summary>Gets the full name of the interface.</summary>
		public string ProvidedInterface { get; private set; }
	}

	/// <summary>Names a model definition type whose items an exported project service binds to.</summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class BindsToModelDefinitionTypeAttribute : Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public BindsToModelDefinitionTypeAttribute(string bindsToModelDefinitionType)
		{
			BindsToModelDefinitionType = bindsToModelDefinitionType;
		}

		/// <summary>Gets the model definition type.</summary>
		public string BindsToModelDefinitionType { get; private set; }
	}

	/// <summary>Says whether an exported project service is bound as soon as its item is.</summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ImmediateBindAttribute : Attribute
	{
		/// <summary>Initializes a new instance.</summary>
		public ImmediateBindAttribute(bool immediateBind)
		{
			ImmediateBind = immediateBind;
		}

		/// <summary>Gets whether the service is bound at once.</summary>
		public bool ImmediateBind { get; private set; }
	}
}
