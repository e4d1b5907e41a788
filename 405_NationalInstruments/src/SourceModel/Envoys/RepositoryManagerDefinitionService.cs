/*
 * Gives each envoy of the RepositoryManagerDefinition model type a
 * RepositoryManagerDefinitionService. That service loads files from the folder in the definition's
 * Location. TryLoadComponent makes the requested name relative to the manager's target envoy and
 * takes its first remaining identifier as a file name. If that file exists in the resolved
 * location, it adds an envoy for the file inside a transaction and starts loading it. Requests for
 * the same name share one load: their callbacks wait in _outstandingStreamsAndCallbacks until
 * AddReferencedFileToRepositoryManager removes the entry and invokes them with the found envoy or
 * null. TakeResponsibility claims file envoys stored under the location, and the definition caches
 * its resolved location until Location is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.SourceModel.Envoys
{
	/// <summary>
	/// Creates the service for repository manager definitions.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
	[ExportEnvoyServiceFactory(typeof(IRepositoryManagerDefinitionService))]
	[ProvidedInterface(typeof(IEnvoyOwnershipService))]
	[ProvidedInterface(typeof(IOverrideStorageManager))]
	[BindsToModelDefinitionType(RepositoryManagerDefinition.ModelDefinitionTypeString)]
	public class RepositoryManagerDefinitionServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// Returns a new service on each call, so each service keeps its own storage manager cache
		/// and its own map of pending callbacks.
		/// </summary>
		protected override EnvoyService CreateService()
		{
			return new RepositoryManagerDefinitionService();
		}
	}
	
	/// <summary>
	/// Loads and owns the files found in the location of a repository manager.
	/// </summary>
    [Foundation.Preserve(AllMembers = true)]
	public class RepositoryManagerDefinitionService : EnvoyService, IRepositoryManagerDefinitionService, IEnvoyOwnershipService,
	IOverrideStorageManager
	{
		#region Fields

        /// <summary>
        /// Event log id passed to LogError when a loaded file reports a parse exception.
        /// </summary>
        private const uint EnvoyFailedToParseLogId = 4163551835u;

        /// <summary>
        /// Set by the FileStorageManager property on first use and never cleared; while the lookup
        /// returns null it is retried on each access.
        /// </summary>
        private FileStorageManager _fileStorageManager;
        /// <summary>
        /// Maps the key of a requested name (its first identifier after trimming, also the file
        /// name) to the callbacks waiting for its load. A key exists only while a load is pending,
        /// and every access takes a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<string, List<Action<Envoy>>> _outstandingStreamsAndCallbacks = new Dictionary<string, List<Action<Envoy>>>();
		#endregion
		
		#region OverriddenMethods

		/// <summary>
		/// Looked up from the host on each access; null when Host is null.
		/// </summary>
		public CoreEventLog Logs => Host?.GetSharedExportedValue<CoreEventLog>();


        /// <summary>
        /// The loadComplete callback gets null at once if the definition isn't found, the envoy is
        /// gone, unrooted or closing, no identifier is left after trimming, or no matching file
        /// exists. If the trimmed name has several identifiers, only the first names the file, and
        /// the load callback then resolves the whole name.
        /// </summary>
        public void TryLoadComponent(QualifiedName target, AsyncTaskPriorityToken priority, Action<Envoy> loadComplete)
        {
            if (!IsRepositoryManagerDefinitionLoaded())
            {
                loadComplete(null);
                return;
            }

            var associatedEnvoy = AssociatedEnvoy;
            if (associatedEnvoy == null)
            {
                loadComplete(null);
                return;
            }

			QualifiedName updatedTargetName;
			string updatedTargetNameKey;
			string folderName;
			// Reads model state under the read lock and copies what is needed into locals, so the
			// file lookup below runs outside the lock.
			using (associatedEnvoy.AcquireModelReadLock())
			{
				if (!associatedEnvoy.Rooted || associatedEnvoy.Project.IsClosing)
				{
					loadComplete(null);
					return;
				}

				var definition = associatedEnvoy.ReferenceDefinition as RepositoryManagerDefinition;
				if (definition == null || FileStorageManager == null)
				{
					loadComplete(null);
					return;
				}

				var definitionName = associatedEnvoy.TargetEnvoy.MakeAbsoluteQualifiedName();
				// The requested name is trimmed against the absolute name of the manager's target
				// envoy; its first remaining identifier becomes the lookup key.
				updatedTargetName = target.TrimCommonBeginningSegment(definitionName);

				updatedTargetNameKey = updatedTargetName.First;
				if (string.IsNullOrEmpty(updatedTargetNameKey))
				{
					loadComplete(null);
					return;
				}
				// The definition caches this value; it is null when Location is null.
				folderName = definition.ResolvedLocation();
			}

			lock (_outstandingStreamsAndCallbacks)
			{
				// A request for a key that is already loading only queues its callback, which the
				// pending load will invoke.
				if (_outstandingStreamsAndCallbacks.ContainsKey(updatedTargetNameKey))
				{
					_outstandingStreamsAndCallbacks[updatedTargetNameKey].Add(loadComplete);
					return;
				}
			}

			string filePath = null;
			var confirmedModelDefinition = BindingKeyword.Empty;
			try
			{
				// An empty location can match no file, so filePath stays null and the caller gets
				// null.
				if (!string.IsNullOrEmpty(folderName))
				{
					// Match targetName to filenames and load.
					var filePathToFind = FileUtilities.Combine(folderName, updatedTargetNameKey);
					if (FileStorageManager.FileExists(filePathToFind))
					{
						filePath = filePathToFind;
						var fileTypeManager = Host.GetSharedExportedValue<IFileTypeManager>();
						//find the ModelDefinitionType
						confirmedModelDefinition = fileTypeManager.GetModelDefinitionTypeForFile(filePath);
					}
				}
			}
			catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
			{
				// An exception that ExceptionHelper allows to be caught counts as the file not
				// being found.
				filePath = null;
			}
			if (filePath == null)
			{
				loadComplete(null);
				return;
			}

			// Another request may have started loading the same item while the file was looked up.
			lock (_outstandingStreamsAndCallbacks)
			{
				if (_outstandingStreamsAndCallbacks.ContainsKey(updatedTargetNameKey))
				{
					_outstandingStreamsAndCallbacks[updatedTargetNameKey].Add(loadComplete);
					return;
				}
				// Adding the key and the first callback under the same lock makes this request the
				// one that performs the load.
				_outstandingStreamsAndCallbacks.Add(updatedTargetNameKey, new List<Action<Envoy>>{loadComplete});
			}

			// When a new envoy was added and its load started, the project's default dirty state
			// is set to true.
			associatedEnvoy.Project.TransactionManager.TransactTopLevelAndDiscard("Add repository manager referenced file envoy to project", () =>
			{
				if (AddReferencedFileToRepositoryManager(updatedTargetName, filePath, confirmedModelDefinition, priority))
				{
					AssociatedEnvoy.Project.TransactionManager.DefaultDirtyState = true;
				}
			});
        }

        /// <summary>
        /// Returns true only when a new envoy was added and its load started. On the false paths,
        /// the queued callbacks have already been removed and invoked.
        /// </summary>
        private bool AddReferencedFileToRepositoryManager(QualifiedName targetName, string path,
            BindingKeyword modelDefinitionType, AsyncTaskPriorityToken priority)
        {
            var updatedTargetNameKey = targetName.First;
            var associatedEnvoy = AssociatedEnvoy;
            FileReference existingEnvoy = null;
            if (associatedEnvoy != null)
            {
                // Only the file name part of the path is resolved in the nearest IQualifiedScope
                // ancestor, so a reference already added for the file is reused.
                var fileName = new QualifiedName(FileUtilities.GetFileName(path));

                // Resolve locally in the parent scope (since the repository name is the first name in the qualified name)
                // and look for an existing file reference
                existingEnvoy = associatedEnvoy.GetFirstAncestorOfType<IQualifiedScope>()
                    .LocalResolve(fileName)
                    .OfType<FileReference>().FirstOrDefault();
            }
            // An existing reference, or a manager that is gone, unrooted or closing, ends the
            // request; the queued callbacks get existingEnvoy, which is null when nothing was
            // found.
            if ((existingEnvoy != null) || associatedEnvoy == null || !associatedEnvoy.Rooted || associatedEnvoy.Project.IsClosing)
            {
                List<Action<Envoy>> callbacks;
                lock (_outstandingStreamsAndCallbacks)
                {
                    callbacks = _outstandingStreamsAndCallbacks[updatedTargetNameKey];
                    _outstandingStreamsAndCallbacks.Remove(updatedTargetNameKey);
                }
                foreach (var callback in callbacks)
                {
                    callback.Invoke(existingEnvoy);
                }
                return false;
            }
            
            var project = associatedEnvoy.Project;
            Envoy envoy = null;
            try
            {
                // fileType is null for a model definition type with no file type, which leaves
                // envoy null.
                var fileType = Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(modelDefinitionType);
                var createInfo = EnvoyCreateInfo.CreateForFile(modelDefinitionType, path);
                createInfo.Priority = priority;
                envoy = fileType?.AddEnvoyForFile(associatedEnvoy, createInfo);
            }
            finally
            {
                // This also runs when GetFileType or AddEnvoyForFile throws, so waiting callbacks
                // get null before the exception propagates.
                if (envoy == null)
                {
                    List<Action<Envoy>> failedCallbacks;
                    lock (_outstandingStreamsAndCallbacks)
                    {
                        failedCallbacks = _outstandingStreamsAndCallbacks[updatedTargetNameKey];
                        _outstandingStreamsAndCallbacks.Remove(updatedTargetNameKey);
                    }
                    foreach (var callback in failedCallbacks)
                    {
                        callback.Invoke(null);
                    }
                }
            }
            if (envoy == null)
            {
                return false;
            }
            
            var loadOptions = new EnvoyLoadOptions
            {
                OpenPriority = priority
            };
            // Multiple write locks are allowed around BeginLoad only when the project allows any
            // thread; otherwise the using statement holds null, which C# permits.
            using (project.AllowAnyThread() ? SourceModelLock.AllowMultipleWriteLocks() : null)
            {
                // The completion takes the queued callbacks out of the map first, so a later
                // request for the same key starts a fresh load.
                envoy.BeginLoad( (lockedSourceFile, exception) =>
                {
                    List<Action<Envoy>> callbacks;
                    lock (_outstandingStreamsAndCallbacks)
                    {
                        callbacks = _outstandingStreamsAndCallbacks[updatedTargetNameKey];
                        _outstandingStreamsAndCallbacks.Remove(updatedTargetNameKey);
                    }

                    Envoy preferredEnvoy = null;
                    try
                    {
                        if (AssociatedEnvoy == null)
                        {
                            // Defensive check since we may have removed the envoy on another thread while we were waiting for the read lock.
                            return;
                        }
                        using (associatedEnvoy.AcquireModelReadLock())
                        {
                            // Returning here still reaches the finally block, which invokes the
                            // callbacks with null.
                            if (project.IsClosing || !associatedEnvoy.Rooted)
                            {
                                return;
                            }
                            if (exception != null)
                            {
                                // A parse exception is only logged; the callbacks still get
                                // whatever envoy is resolved below.
                                Logs.LogError(EnvoyFailedToParseLogId,
                                    exception, FormattableString.Invariant(
                                        $"Repository Manager \"{associatedEnvoy}\" failed to parse the file at \"{path}\" for envoy \"{lockedSourceFile?.Envoy}\""));
                            }

                            // With support for resolving nested repository directories, need to make sure you resolve the target that you wanted
                            if (targetName.NumberOfIdentifiers > 1)
                            {
                                // When target has more than one identifier, it means we are resolving a nested repository directory.
                                // The returned value should be the repository directory, rather than the individual file.
                                preferredEnvoy = ((IQualifiedScope)AssociatedEnvoy.GetOwningTargetScope().TargetScope)
                                    .Resolve(targetName, new ResolveOptions(AutoResolveModes.None))
                                    .FirstOrDefault();
                            }
                            else
                            {
                                // For a single-identifier name, the callbacks get the loaded
                                // file's own envoy.
                                preferredEnvoy = lockedSourceFile?.Envoy;
                            }
                        }
                    }
                    finally
                    {
                        // Method previously would grab the envoy from whichever envoy was being parsed at the
                        // current time via lockedSourceFile.Envoy, which may not necessarily be the Envoy we wanted to load.
                        // As a rotating repository manager, we may have multiple items in our repository requested at the same time,
                        // leading to a bug where we start loading one and finish loading another and return the envoy that is not what
                        // was initially requested downstream, causing multiple load requests.

                        lockedSourceFile?.Dispose();
                        // Because the callbacks run in finally, every waiter is answered, with
                        // null after an early return above.
                        foreach (var callback in callbacks)
                        {
                            callback.Invoke(preferredEnvoy);
                        }
                    }
                }, envoy.Host.Dispatcher, loadOptions);
            }
            return true;
        }

        /// <summary>
        /// Claims only file-backed create requests whose storage path starts with the resolved
        /// location, ignoring case. A definition with an empty Location claims nothing. For
        /// example, with the location resolving to C:\App\Resources\Icons, the path
        /// C:\App\Resources\Icons\a.png is claimed and the manager envoy becomes the owner.
        /// </summary>
        public bool TakeResponsibility(EnvoyCreateInfo createInfo, out Envoy newOwner)
        {
            newOwner = null;
            if (!createInfo.IsForFile)
            {
                return false;
            }
		    
            var path = createInfo.StoragePath;

            var definition = AssociatedEnvoy.ReferenceDefinition as RepositoryManagerDefinition;
            if (definition != null && !string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(definition.Location) && path.StartsWith(definition.ResolvedLocation(), true, null))
            {
                //The owner for this file is the RepositoryManager itself.
                newOwner = AssociatedEnvoy;
                return true;
            }
            return false;
        }

		#endregion

		#region Overrides
		
		/// <summary>
		/// Hands out the lazily obtained file storage manager; this can be null if none is found
		/// for the envoy.
		/// </summary>
		public IStorageManager OverridingStorageManager => FileStorageManager;

		private FileStorageManager FileStorageManager
		{
			get
			{
				if (_fileStorageManager == null)
				{
					_fileStorageManager = AssociatedEnvoy.GetFileStorageManager();
				}

				return _fileStorageManager;
			}
		}
		#endregion

		/// <summary>
		/// A missing associated envoy, or no definition found for it, counts as not loaded.
		/// </summary>
		private bool IsRepositoryManagerDefinitionLoaded() => AssociatedEnvoy?.FindDefinition() != null;
	}
    
	/// <summary>
	/// The definition for the repository manager.  This is intended to be read-only by the user but editable by third parties.
	/// </summary>
	[Foundation.Preserve(AllMembers = true)]
    public class RepositoryManagerDefinition : Definition
    {
        /// <summary>
        /// Namespace of the XML element this definition is written as and parsed from.
        /// </summary>
        private const string XmlNamespaceString = "http://www.platform.example/PlatformFramework";

        #region BoundDefinitionProperties
        /// <summary>
        /// Location with its pseudo path tokens resolved, computed on demand; the Location setter
        /// clears it.
        /// </summary>
        private string _resolvedLocation;

        /// <summary>
        /// Location of the repository's resources.
        /// </summary>
        public string Location
        {
            get { return _location; }
            set
            {
                // Clearing the cache here makes the next ResolvedLocation call resolve the new
                // value.
                _location = value;
                _resolvedLocation = null;
            }
        }

        /// <summary>
        /// Both tests must pass, and an empty Location or Name matches anything; the Location test
        /// is case-sensitive. For example, with Location empty and Name "Res.Icons",
        /// Matches("Res.Icons", x) is true for any x, and Matches("Other", x) is false.
        /// </summary>
        public bool Matches(string referenceName, string location)
        {
            if (!string.IsNullOrEmpty(Location) && Location != location)
            {
                return false;
            }
                
            if (!string.IsNullOrEmpty(Name.ToString()))
            {
                if (Name.ToString() != referenceName)
                {
                    return false;
                }
            }
            return true;
        }

        public string ResolvedLocation()
        {
           // Resolves once and caches the result; a null Location returns null and stores nothing.
           return _resolvedLocation ?? (Location != null ? _resolvedLocation = FileStorageManager.ResolvePseudoPath(Location) : null);
        }
        #endregion

        #region Overridden methods

        /// <summary>
        /// Element name built from the model type string and the namespace constant above.
        /// </summary>
        public override XName XmlElementName => XName.Get(ModelDefinitionTypeString, XmlNamespaceString);
        #endregion

        #region Static Serialization

        /// <summary>
        /// Registered as the definition factory and XML parser for the RepositoryManagerDefinition
        /// type, with definition linking turned off.
        /// </summary>
        [ExportDefinitionFactory(ModelDefinitionTypeString)]
        [EnableDefinitionLinking(false)]
        [XmlParserFactoryMethod(ModelDefinitionTypeString, XmlNamespaceString)]
        public static Element CreateRepositoryManagerDefinition (IElementCreateInfo elementCreateInfo)
        {
            var envoy = new RepositoryManagerDefinition();
            envoy.Init(elementCreateInfo);
            return envoy;
        }

        #endregion

        public const string ModelDefinitionTypeString = "RepositoryManagerDefinition";

        /// <summary>
        /// The setter goes through the Location property, so a deserialized or edited value also
        /// clears the resolved location cache.
        /// </summary>
        public static readonly PropertySymbol LocationPropertySymbol = ExposeStaticProperty<RepositoryManagerDefinition>("Location",
			obj => obj.Location,
			(obj, value) => obj.Location = (string) value,
			PropertySerializers.StringSerializer);
        private string _location;
    }
}
