using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// A project: the definition of a project file whose children are the targets (<see cref="TargetEnvoy"/>)
	/// holding the project's items, with the storage manager the items are saved through and the
	/// project service factories the items bind.
	/// Written new: declared in no part. Its members are the ones the envoys (Envoy,
	/// DefinitionReference, SourceFileReference, TargetEnvoy and their extensions), the loader
	/// services and the storage managers use; 059 makes a project through <see cref="CreateNewProject"/>.
	/// </summary>
	[ExportDefinition(ProjectModelDefinitionType)]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class Project : Definition, IModel
	{
		/// <summary>The model definition type (and model name) of a project.</summary>
		public const string ProjectModelDefinitionType = "Project";

		/// <summary>The name a new project gets.</summary>
		public const string UntitledProjectName = "Untitled Project";

		/// <summary>The file name pattern of a project saved as individual files.</summary>
		public const string DefaultFileNamePattern = "*.x3p";

		/// <summary>The file name pattern of a project saved as one zip file.</summary>
		public const string DefaultSingleFileZipFileNamePattern = "*.x3z";

		private IStorageManager _storageManager;
		private string _storagePath;
		private int _pendingLoads;

		/// <summary>Initializes a new instance.</summary>
		public Project()
		{
			Name = new QualifiedName(UntitledProjectName);
		}

		/// <summary>Gets or sets the composition host.</summary>
		[Import(AllowDefault = true)]
		public ICompositionHost Host { get; set; }

		/// <summary>Gets or sets the factories of the project services the items may bind.</summary>
		[ImportMany(RequiredCreationPolicy = CreationPolicy.Shared)]
		public IEnumerable<Lazy<IProjectServiceInitialization, IProjectServiceMetadataView>> ProjectServiceFactories { get; set; }

		/// <summary>Gets or sets the initializers run when a project is made.</summary>
		[ImportMany]
		public IEnumerable<Lazy<IProjectInitialization>> ProjectInitializers { get; set; }

		/// <summary>Gets the storage manager the items are saved through, or null.</summary>
		public IStorageManager StorageManager
		{
			get { return _storageManager; }
		}

		/// <summary>Gets or sets where the project file is stored.</summary>
		public string StoragePath
		{
			get { return _storagePath; }
			set
			{
				if (_storagePath != value)
				{
					_storagePath = value;
					OnPropertyChanged("StoragePath");
				}
			}
		}

		/// <summary>Gets or sets whether the project has been closed (the shell's document manager marks a project closed while it is replaced).</summary>
		public bool IsClosed { get; set; }

		/// <summary>Gets whether items are being read through a storage manager other than the project's.</summary>
		public bool LoadsPending
		{
			get { return _pendingLoads > 0; }
		}

		/// <summary>Gets the items directly under the project (its targets and settings).</summary>
		public IEnumerable<Envoy> ProjectItems
		{
			get { return Children.OfType<Envoy>(); }
		}

		/// <summary>Gets the targets of the project.</summary>
		public IEnumerable<TargetEnvoy> Targets
		{
			get { return Children.OfType<TargetEnvoy>(); }
		}

		/// <summary>
		/// Gets or sets the default target, which the project's items go into: the one last set while it is still a
		/// target of the project, else the first one (the shell sets the target of the active document).
		/// </summary>
		public TargetEnvoy DefaultTarget
		{
			get { return _defaultTarget != null && Targets.Contains(_defaultTarget) ? _defaultTarget : Targets.FirstOrDefault(); }
			set { _defaultTarget = value; }
		}

		private TargetEnvoy _defaultTarget;

		/// <summary>Gets every item of the project that references a file.</summary>
		public IEnumerable<IReferencedFileProjectItem> AllFiles
		{
			get { return GetDescendantsDepthFirst(null).OfType<IReferencedFileProjectItem>(); }
		}

		#region IModel

		/// <inheritdoc/>
		public string ModelName
		{
			get { return ProjectModelDefinitionType; }
		}

		/// <summary>A project file's own definition is not written by a model generator.</summary>
		public IModelGenerator CreateGenerator()
		{
			return null;
		}

		/// <inheritdoc/>
		public IWiringBehavior DefaultWiringBehavior
		{
			get { return null; }
		}

		/// <inheritdoc/>
		public IList<ModelBatchRule> ModelBatchRules
		{
			get { return new List<ModelBatchRule>(); }
		}

		#endregion

		/// <summary>
		/// Makes a new project in a new source file: the project with one default target, and the
		/// storage manager of the given storage type; the project initializers are then told.
		/// </summary>
		/// <returns>The project's source file.</returns>
		public static SourceFile CreateNewProject(ICompositionHost host, IStorageType storageType)
		{
			SourceFile file = host.CreateInstance<SourceFile>();
			Project project = host.CreateInstance<Project>();
			using (IActiveTransaction transaction = file.TransactionManager.BeginTransaction("New Project", TransactionPurpose.NonUser))
			{
				var projectNamespace = new Namespace { Name = project.Name };
				projectNamespace.Definitions.Add(project);
				file.Namespaces.Add(projectNamespace);
				project.Children.Add(host.CreateInstance<TargetEnvoy>());
				transaction.Commit();
			}
			if (storageType != null)
			{
				project.UpdateStorageManager(storageType.CreateStorageManager());
			}
			if (project.ProjectInitializers != null)
			{
				// The initializers add their own items to the project (the explorer its data), which only a
				// transaction may do.
				using (IActiveTransaction transaction = file.TransactionManager.BeginTransaction("Initialize Project", TransactionPurpose.NonUser))
				{
					foreach (var initializer in project.ProjectInitializers)
					{
						initializer.Value.OnProjectCreated(project);
					}
					transaction.Commit();
				}
			}
			file.TransactionManager.DiscardAllTransactions();
			return file;
		}

		/// <summary>
		/// Gets the file name pattern of a project file: the application feature set's, or
		/// <see cref="DefaultFileNamePattern"/> when there is none or it gives null (067's rename dialog).
		/// </summary>
		public static string GetFileNamePattern(ICompositionHost host)
		{
			var featureSet = host != null ? host.GetExportedValueOrDefault<NationalInstruments.SourceModel.Common.IApplicationFeatureSet>() : null;
			return (featureSet != null ? featureSet.ProjectFileNamePattern : null) ?? DefaultFileNamePattern;
		}

		/// <summary>
		/// Gets the file name pattern of a single-file (ZIP) project: the application feature set's, or
		/// <see cref="DefaultSingleFileZipFileNamePattern"/> when there is none or it gives null (the shell's dialogs).
		/// </summary>
		public static string GetSingleFileZipFileNamePattern(ICompositionHost host)
		{
			var featureSet = host != null ? host.GetExportedValueOrDefault<NationalInstruments.SourceModel.Common.IApplicationFeatureSet>() : null;
			return (featureSet != null ? featureSet.SingleFileZipProjectFileNamePattern : null) ?? DefaultSingleFileZipFileNamePattern;
		}

		/// <summary>Sets the storage manager; the items are told first, so items the new storage can't see can drop their paths.</summary>
		public void UpdateStorageManager(IStorageManager storageManager)
		{
			UpdateStorageManager(storageManager, true);
		}

		/// <summary>
		/// Sets the storage manager; with <paramref name="updateItems"/> the items are told first (see
		/// <see cref="UpdateStorageManager(IStorageManager)"/>), else only the project's own manager changes.
		/// </summary>
		public void UpdateStorageManager(IStorageManager storageManager, bool updateItems)
		{
			if (_storageManager == storageManager)
			{
				return;
			}
			if (updateItems)
			{
				foreach (Envoy envoy in GetDescendantsDepthFirst(null).OfType<Envoy>().ToList())
				{
					envoy.StorageManagerChanging(storageManager);
				}
			}
			_storageManager = storageManager;
			if (_storageManager != null)
			{
				_storageManager.Initialize(this);
			}
			OnPropertyChanged("StorageManager");
		}

		/// <summary>Marks the project closed.</summary>
		public void Close()
		{
			IsClosed = true;
			OnPropertyChanged("IsClosed");
		}

		/// <summary>
		/// Closes the project and lets go of its storage manager (disposed when it holds resources, as a ZIP storage
		/// does); the shell's document manager calls it when it replaces the project.
		/// </summary>
		public void Dispose()
		{
			if (!IsClosed)
			{
				Close();
			}
			var disposable = _storageManager as IDisposable;
			_storageManager = null;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// Writes the project file to the project's storage at <see cref="StoragePath"/>; on success the file's
		/// current state becomes its saved state. Errors go to <paramref name="saveComplete"/>.
		/// </summary>
		public void Save(System.Windows.Threading.Dispatcher dispatcher, SaveComplete saveComplete)
		{
			try
			{
				byte[] fileData = File.Save();
				Stream writeStream = StorageManager.BeginSave(this, StoragePath);
				if (writeStream != null)
				{
					writeStream.Write(fileData, 0, fileData.Length);
				}
				StorageManager.EndSave(writeStream, dispatcher, saveComplete, (success, error) =>
				{
					if (success)
					{
						File.TransactionManager.SetLastUserTransactionAsSaveMarker();
						File.TransactionManager.DefaultDirtyState = false;
					}
				});
			}
			catch (Exception exception)
			{
				if (saveComplete != null)
				{
					saveComplete(false, exception);
				}
			}
		}

		/// <summary>
		/// Gets a storage name no item of the project has: the name itself, or the name with the
		/// lowest number from 2 up put before its extension ("Main.gvi", "Main 2.gvi", ...).
		/// </summary>
		public string GetUniqueStorageName(string name)
		{
			return GetUniqueStorageNameAvoidingReservedNames(name, Enumerable.Empty<string>());
		}

		/// <summary>
		/// Gets a storage name as <see cref="GetUniqueStorageName"/> does that is none of the reserved names either (the
		/// names already handed out in a batch, as 077's import redirector asks).
		/// </summary>
		public string GetUniqueStorageNameAvoidingReservedNames(string name, IEnumerable<string> reservedNames)
		{
			var taken = new HashSet<string>(
				GetDescendantsDepthFirst(null).OfType<Envoy>().Where(e => e.Name != null).Select(e => e.Name.ToString()),
				StringComparer.OrdinalIgnoreCase);
			taken.UnionWith(reservedNames);
			if (!taken.Contains(name))
			{
				return name;
			}
			string extension = Path.GetExtension(name);
			string baseName = Path.GetFileNameWithoutExtension(name);
			for (int i = 2; ; ++i)
			{
				string candidate = string.Format(CultureInfo.InvariantCulture, "{0} {1}{2}", baseName, i, extension);
				if (!taken.Contains(candidate))
				{
					return candidate;
				}
			}
		}

		/// <summary>
		/// Called before an item initializer runs on a new item of the project; a project of another
		/// kind may prepare the initializer (the base project has nothing to prepare).
		/// </summary>
		public virtual void DoInitialInitialization(string modelDefinitionType, IInitializeProjectItem initializer)
		{
		}

		/// <summary>Counts a load through a storage manager other than the project's.</summary>
		public void NotifyNonStorageManagerLoadPending()
		{
			++_pendingLoads;
			if (_pendingLoads == 1)
			{
				OnPropertyChanged("LoadsPending");
			}
		}

		/// <summary>Ends a load counted by <see cref="NotifyNonStorageManagerLoadPending"/>.</summary>
		public void NotifyNonStorageManagerLoadDone()
		{
			if (_pendingLoads > 0 && --_pendingLoads == 0)
			{
				OnPropertyChanged("LoadsPending");
			}
		}
	}
}
