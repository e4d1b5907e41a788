using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// What an envoy stands for and where it stands: the envoy managers it references, its file, its storage, its
    /// embedded definitions.
    /// </summary>
    public static class EnvoyExtensions
    {
        private const string EnvoyManagerKeyword = "EnvoyManager";
        private const string SparseEnvoyManagerKeyword = "SparseEnvoyManager";

        /// <summary>
        /// Gets the name of the target an envoy stands in, as the user sees it: the display name its target's name
        /// scoping info gives, else the target's own name; empty when it stands in no target.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static string GetEnvoyTargetInfoName(this Envoy envoy)
        {
            var targetEnvoy = envoy?.Target?.Envoy;
            if (targetEnvoy == null)
            {
                return string.Empty;
            }
            var nameProvider = targetEnvoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault();
            return nameProvider?.TargetScopeDisplayName ?? targetEnvoy.Name.Last ?? string.Empty;
        }

        /// <summary>
        /// Gets the name by which dependencies refer to an envoy (see <see cref="Envoy.MakeRelativeDependencyName"/>).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static QualifiedName MakeRelativeDependencyName(Envoy envoy)
        {
            return envoy.MakeRelativeDependencyName();
        }

        /// <summary>
        /// Gets whether an envoy stands for an envoy manager (a nested scope of envoys).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool ReferencesEnvoyManager(this Envoy envoy)
        {
            return envoy.ReferenceDefinition is EnvoyManager || envoy.FullBindingKeywords.Any(keyword => keyword.ToString() == EnvoyManagerKeyword);
        }

        /// <summary>
        /// Gets whether an envoy stands for a sparse envoy manager.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool ReferencesSparseEnvoyManager(this Envoy envoy)
        {
            return envoy.ReferenceDefinition is SparseEnvoyManager || envoy.ModelDefinitionType.ToString() == SparseEnvoyManagerKeyword;
        }

        /// <summary>
        /// Gets the sparse envoy manager an envoy stands in: that of the envoy or of its nearest owning envoy that has one.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager, or null.</returns>
        public static SparseEnvoyManager GetSparseEnvoyManager(this Envoy envoy)
        {
            return envoy.GetSelfAndAncestors().OfType<Envoy>().Select(e => e.ReferenceDefinition as SparseEnvoyManager).FirstOrDefault(manager => manager != null);
        }

        /// <summary>
        /// Gets whether an envoy mirrors the items of another envoy manager (it stands in a sparse envoy manager).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsAssociatedWithByReferenceRoot(this Envoy envoy)
        {
            return envoy.GetSparseEnvoyManager() != null;
        }

        /// <summary>
        /// Gets whether an element is an envoy manager or an envoy that stands for one.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsEnvoyManager(this Element element)
        {
            return element is EnvoyManager || (element as Envoy)?.ReferencesEnvoyManager() == true;
        }

        /// <summary>
        /// Gets the envoy manager that owns an envoy.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager, or null.</returns>
        public static EnvoyManager GetEnvoyManager(this Envoy envoy)
        {
            return envoy.EnvoyManager;
        }

        /// <summary>
        /// Gets the envoy manager an element stands in: the element itself or its nearest owner that is one (309's rules
        /// ask the old owner of a removed envoy so), or null.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The manager, or null.</returns>
        public static EnvoyManager GetEnvoyManager(this Element element)
        {
            return element?.GetFirstSelfAndAncestorOfType<EnvoyManager>();
        }

        /// <summary>
        /// Gets the envoy manager that an envoy references: the one its definition is, or the one in the loaded file it
        /// references (a library's, a package interface's); null when it references none or its file isn't loaded.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager, or null.</returns>
        public static EnvoyManager GetReferencedEnvoyManager(this Envoy envoy)
        {
            return envoy?.ReferenceDefinition as EnvoyManager
                ?? (envoy as SourceFileReference)?.ReferencedFile?.Definitions.OfType<EnvoyManager>().FirstOrDefault();
        }

        /// <summary>
        /// Gets whether an envoy's definition is embedded in it.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsEmbeddedDefinitionReferenceEnvoy(this Envoy envoy)
        {
            return envoy is EmbeddedDefinitionReference;
        }

        /// <summary>Gets whether an element is an envoy whose definition is embedded in it (390 asks of any element).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsEmbeddedDefinitionReferenceEnvoy(this Element element)
        {
            return element is EmbeddedDefinitionReference;
        }

        /// <summary>
        /// Gets whether an envoy was deleted rather than moved away.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it was.</returns>
        public static bool IsExplicitlyDeleted(this Envoy envoy)
        {
            return envoy.ExplicitlyDeleted;
        }

        /// <summary>
        /// Gets whether an envoy is the root of a by-reference hierarchy: it stands for a sparse envoy manager, whose
        /// envoys refer to the items of another scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsByReferenceRoot(this Envoy envoy)
        {
            return envoy.ReferencesSparseEnvoyManager();
        }

        /// <summary>
        /// Gets the storage path of the file an envoy stands for, or null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The path.</returns>
        public static string GetFilePath(this Envoy envoy)
        {
            return envoy.GetReferencedFileService()?.StoragePath ?? (envoy as EmbeddedDefinitionReference)?.StoragePath;
        }

        /// <summary>
        /// Gets the name of an envoy's file, or its name when it has none.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static string FileName(this Envoy envoy)
        {
            var path = envoy.GetFilePath();
            return string.IsNullOrEmpty(path) ? envoy.Name.Last ?? string.Empty : Path.GetFileName(path);
        }

        /// <summary>
        /// Gets the path of an envoy's file relative to its project's folder (the comparison lists a project's files by
        /// it): its path as it stands when the project is new and unsaved or the envoy has no file.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The path, or an empty string for an envoy with no file.</returns>
        public static string CalculateRelativeProjectPath(this Envoy envoy)
        {
            var path = envoy.GetFilePath();
            var project = envoy.Project;
            var storageManager = envoy.GetStorageManager();
            if (string.IsNullOrEmpty(path) || project == null || project.IsNewAndUnsaved || storageManager == null)
            {
                return path ?? string.Empty;
            }
            var fullPath = Path.IsPathRooted(path) ? path : Path.Combine(envoy.GetBaseDirectory(), path);
            return storageManager.CreateRelativeStoragePath(fullPath, project.RootDirectoryPath);
        }

        /// <summary>
        /// Gets whether an envoy's files are kept in a folder of their own: its document type is marked so
        /// (<see cref="Shell.RequiresItemFolderAttribute"/>, metadata RequiresItemFolder).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether its document type requires an item folder.</returns>
        public static bool RequiresItemFolder(this Envoy envoy)
        {
            var container = envoy.Host?.CompositionContainer;
            if (container == null || envoy.ModelDefinitionType.IsEmpty())
            {
                return false;
            }
            object value;
            return container.GetExports<object, IDictionary<string, object>>(FileTypeManager.ExportDocumentAndFileTypeKey)
                .Where(export => export.Metadata.TryGetValue("ModelDefinitionType", out value) && (BindingKeyword)(value as string) == envoy.ModelDefinitionType)
                .Any(export => export.Metadata.TryGetValue("RequiresItemFolder", out value) && value is bool && (bool)value);
        }

        /// <summary>
        /// Gets whether the files of a model definition type are kept in a folder of their own (390's component path
        /// helpers ask so before an envoy of the type exists).
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="modelDefinitionType">The model definition type.</param>
        /// <returns>Whether its document type requires an item folder.</returns>
        public static bool RequiresItemFolder(this NationalInstruments.Composition.ICompositionHost host, BindingKeyword modelDefinitionType)
        {
            var container = host?.CompositionContainer;
            if (container == null || modelDefinitionType.IsEmpty())
            {
                return false;
            }
            object value;
            return container.GetExports<object, IDictionary<string, object>>(FileTypeManager.ExportDocumentAndFileTypeKey)
                .Where(export => export.Metadata.TryGetValue("ModelDefinitionType", out value) && (BindingKeyword)(value as string) == modelDefinitionType)
                .Any(export => export.Metadata.TryGetValue("RequiresItemFolder", out value) && value is bool && (bool)value);
        }

        /// <summary>
        /// Gets whether the files with an extension are kept in a folder of their own: the path segment of such a file
        /// is an item folder, not a namespace (the component's path-to-envoy service asks so).
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="fileExtension">The extension, with or without its leading dot.</param>
        /// <returns>Whether the document type of those files requires an item folder.</returns>
        public static bool RequiresItemFolder(this NationalInstruments.Composition.ICompositionHost host, string fileExtension)
        {
            var fileTypeManager = host?.GetSharedExportedValueOrDefault<IFileTypeManager>();
            if (fileTypeManager == null || string.IsNullOrEmpty(fileExtension))
            {
                return false;
            }
            string fileName = fileExtension.StartsWith(".", StringComparison.Ordinal) ? "file" + fileExtension : "file." + fileExtension;
            return host.RequiresItemFolder(fileTypeManager.GetModelDefinitionTypeForFile(fileName));
        }

        /// <summary>
        /// Points an envoy that references a file at another path (the file was moved or renamed).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="storagePath">The new path, in the form the envoy keeps (full, or relative to its base directory).</param>
        public static void UpdateStoragePath(this Envoy envoy, string storagePath)
        {
            var fileReference = envoy as SourceFileReference;
            if (fileReference != null)
            {
                fileReference.StoragePath = storagePath;
            }
        }

        /// <summary>
        /// Gets the directory that relative paths of an envoy's items are resolved against: that of the file the envoy
        /// stands in (its nearest owning envoy with a file), else that of its project.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The directory, or an empty string for a new, unsaved project.</returns>
        public static string GetBaseDirectory(this Envoy envoy)
        {
            var storageManager = envoy.Project?.StorageManager;
            foreach (var owner in envoy.GetAncestors().OfType<Envoy>())
            {
                var path = owner.GetFilePath();
                if (!string.IsNullOrEmpty(path))
                {
                    return storageManager?.GetDirectory(storageManager.MakeFullStoragePath(path)) ?? Path.GetDirectoryName(path);
                }
            }
            var projectPath = envoy.Project?.StoragePath;
            if (string.IsNullOrEmpty(projectPath))
            {
                return string.Empty;
            }
            return storageManager?.GetDirectory(projectPath) ?? Path.GetDirectoryName(projectPath);
        }

        /// <summary>
        /// Gets whether every envoy linked to an envoy (the same file in other targets), itself included, is ready to let
        /// its file go: no definition of theirs that holds its file itself (<see cref="IReferencedFileOwner"/>) has a user
        /// of it left. 267's text-code definitions share one text document, torn down only then.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether all the linked envoys are ready to close.</returns>
        public static bool AllLinkedReferencesReadyToClose(this Envoy envoy)
        {
            return new[] { envoy }.Concat(envoy.LinkedEnvoys).All(linked =>
                !(linked.ReferenceDefinition is IReferencedFileOwner owner) || owner.ReferencedFileLock == null || owner.ReferencedFileLock.UsageCount == 0);
        }

        /// <summary>
        /// Gets whether a path lies outside the folder of the file that holds an envoy's envoy manager (the project file,
        /// or the file of the envoy that refers to the manager): 267's text-code definition saves a path in that folder or
        /// below it relative to its storage, and one outside it as it stands. Where the manager has no file yet (a new,
        /// unsaved project) every path is outside.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="path">The path.</param>
        /// <returns>Whether the path is outside the envoy manager's folder.</returns>
        public static bool IsOutsideEnvoyManagerDirectory(this Envoy envoy, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            var managerPath = envoy.EnvoyManager?.StoragePath;
            if (string.IsNullOrEmpty(managerPath))
            {
                return true;
            }
            var storageManager = envoy.Project?.StorageManager;
            var directory = Path.GetDirectoryName(Path.GetFullPath(storageManager?.MakeFullStoragePath(managerPath) ?? managerPath));
            if (string.IsNullOrEmpty(directory))
            {
                return true;
            }
            var prefix = directory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal) ? directory : directory + Path.DirectorySeparatorChar;
            var fullPath = Path.GetFullPath(storageManager?.MakeFullStoragePath(path) ?? path);
            return !fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the storage manager an envoy's files are kept by: the one a service of the envoy (or of an owning envoy)
        /// puts in place of the default, else the default.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="defaultStorageManager">The default (its project's).</param>
        /// <returns>The manager.</returns>
        public static IStorageManager GetOverridingStorageManager(this Envoy envoy, IStorageManager defaultStorageManager)
        {
            return envoy.QueryInheritedService<IOverrideStorageManager>().Select(service => service.OverridingStorageManager).FirstOrDefault(manager => manager != null)
                ?? defaultStorageManager;
        }

        /// <summary>
        /// Gets the file storage manager behind an envoy's storage.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The manager.</returns>
        public static FileStorageManager GetFileStorageManager(this Envoy envoy)
        {
            var storageManager = envoy.GetOverridingStorageManager(envoy.Project?.StorageManager);
            return storageManager?.BackingStorageManagerOrSelf as FileStorageManager ?? new FileStorageManager { Host = envoy.Host };
        }

        /// <summary>
        /// Gets the repository manager definition an envoy stands under, or null.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The definition.</returns>
        public static RepositoryManagerDefinition GetOwningRepositoryManagerDefinition(this Envoy envoy)
        {
            return envoy.GetAncestors().OfType<Envoy>().Select(owner => owner.ReferenceDefinition as RepositoryManagerDefinition).FirstOrDefault(definition => definition != null);
        }

        /// <summary>
        /// Gets whether an envoy stands under a repository manager definition.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsUnderRepositoryManagerDefinition(this Envoy envoy)
        {
            return envoy.GetOwningRepositoryManagerDefinition() != null;
        }

        /// <summary>
        /// Gets whether an envoy stands in a <see cref="SparseEnvoyManager"/>: an owner is one, or an owning envoy's
        /// definition is one (279's software rule keeps such envoys off the system diagram).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsUnderSparseEnvoyManager(this Envoy envoy)
        {
            return envoy.GetAncestors().Any(owner => owner is SparseEnvoyManager || (owner as Envoy)?.ReferenceDefinition is SparseEnvoyManager);
        }

        /// <summary>
        /// Gets whether an envoy can be used: it still stands in its envoy manager (it was not deleted).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it can.</returns>
        public static bool IsValidState(this Envoy envoy)
        {
            return envoy != null && !envoy.IsDeleted;
        }

        /// <summary>
        /// Gets the envoys linked to an envoy (itself included) by the envoy manager they stand in.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoys by manager, or null when the envoy is not in a project.</returns>
        public static Dictionary<EnvoyManager, List<Envoy>> LinkedEnvoysByEnvoyManager(this Envoy envoy)
        {
            var project = envoy.Project;
            if (project == null || envoy.LinkId.IsInvalid || envoy.EnvoyManager == null)
            {
                return null;
            }
            return project.GetLinkedEnvoys(envoy.LinkId)
                .Where(linked => linked.EnvoyManager != null)
                .GroupBy(linked => linked.EnvoyManager)
                .ToDictionary(group => group.Key, group => group.ToList());
        }

        /// <summary>
        /// Adds under an envoy a reference to a new file of its own, made by the file type of the model definition type.
        /// </summary>
        /// <param name="parent">The owning envoy.</param>
        /// <param name="createInfo">The file's model definition type, storage path and name.</param>
        /// <returns>The new file, locked (its envoy is the new reference).</returns>
        public static ILockedSourceFile AddNewSourceFileReference(this Envoy parent, EnvoyCreateInfo createInfo)
        {
            return parent.Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(createInfo.ModelDefinitionType).AddNewEnvoy(parent, createInfo);
        }

        /// <summary>
        /// Adds under an envoy a reference to a new file of its own of a model definition type, under a name made unique
        /// among the envoy's children.
        /// </summary>
        /// <param name="parent">The owning envoy.</param>
        /// <param name="modelDefinitionType">The file's model definition type.</param>
        /// <param name="name">The name asked for.</param>
        /// <param name="persistent">Whether the new envoy is saved with the project.</param>
        /// <returns>The new file, locked (its envoy is the new reference).</returns>
        public static ILockedSourceFile AddNewSourceFileReference(this Envoy parent, BindingKeyword modelDefinitionType, QualifiedName name, bool persistent = true)
        {
            var lockedSourceFile = parent.AddNewSourceFileReference(EnvoyCreateInfo.CreateForNew(modelDefinitionType, name, NameUniqueness.LocalToScope));
            lockedSourceFile.Envoy?.SetPersistent(persistent);
            return lockedSourceFile;
        }

        /// <summary>
        /// Saves the file an envoy references to its storage: the envoy's services are told first
        /// (<see cref="EnvoyService.ModelSavingAsync"/>), then the file's XML is written through the storage manager of the
        /// envoy (or its project's), after which the file is clean.
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <returns>The save.</returns>
        public static async System.Threading.Tasks.Task SaveAsync(this Envoy envoy)
        {
            var reference = envoy as SourceFileReference;
            var file = reference?.ReferencedFile;
            if (file == null)
            {
                return;
            }
            var storageManager = envoy.GetOverridingStorageManager(envoy.Project?.StorageManager);
            if (storageManager == null || string.IsNullOrEmpty(reference.StoragePath))
            {
                throw new InvalidOperationException("The file of " + envoy.Name + " has no storage to be saved to.");
            }
            await envoy.NotifyModelSavingAsync();
            var stream = storageManager.BeginSave(file, storageManager.MakeFullStoragePath(reference.StoragePath));
            try
            {
                new Persistence.UniversalGenerator().WriteSourceFile(file, stream);
            }
            finally
            {
                storageManager.EndSave(stream, PlatformDispatcher.EmptyDispatcher);
            }
            file.TransactionManager.MarkSaved();
        }

        /// <summary>
        /// Adds under an envoy a new envoy whose definition of the given type is embedded in it.
        /// </summary>
        /// <param name="parent">The owning envoy.</param>
        /// <param name="modelDefinitionType">The model definition type of the new definition.</param>
        /// <param name="name">The name of the new envoy.</param>
        /// <param name="scopeRequirement">How unique the name must be: a name already used in the scope gets a number.</param>
        /// <returns>The new envoy.</returns>
        public static Envoy AddNewEmbeddedDefinitionReference(this Envoy parent, string modelDefinitionType, QualifiedName name, NameUniqueness scopeRequirement = NameUniqueness.LocalToScope)
        {
            return parent.AddNewEmbeddedDefinitionReference(BindingKeyword.Parse(modelDefinitionType), name, scopeRequirement);
        }

        /// <summary>
        /// Adds under an envoy a new envoy whose definition of the given type is embedded in it.
        /// </summary>
        /// <param name="parent">The owning envoy.</param>
        /// <param name="type">The model definition type of the new definition.</param>
        /// <param name="name">The name of the new envoy.</param>
        /// <param name="scopeRequirement">How unique the name must be: a name already used in the scope gets a number.</param>
        /// <returns>The new envoy.</returns>
        public static Envoy AddNewEmbeddedDefinitionReference(this Envoy parent, BindingKeyword type, QualifiedName name, NameUniqueness scopeRequirement = NameUniqueness.LocalToScope)
        {
            var createInfo = new ElementCreateInfo(parent.Host, false, EnvoyCreateInfo.CreateForNew(type));
            var definition = DefinitionFactories.Create(parent.Host, type, createInfo);
            var reference = new EmbeddedDefinitionReference { ModelDefinitionType = type };
            reference.Name = scopeRequirement == NameUniqueness.None ? name : MakeUniqueName(parent, name, scopeRequirement);
            reference.SetEmbeddedDefinition(definition);
            parent.AddEnvoy(reference);
            return reference;
        }

        /// <summary>
        /// Adds under an envoy a new envoy whose embedded definition is made with the create info (a file's path or a
        /// stream reaches the definition through it). The envoy is named by the info's name, else by its file's name
        /// (extension included), else by its model definition type.
        /// </summary>
        /// <param name="parent">The owning envoy.</param>
        /// <param name="createInfo">The model definition type, why the envoy is made and its path, stream or name.</param>
        /// <returns>The new envoy.</returns>
        public static Envoy AddNewEmbeddedDefinitionReference(this Element parent, EnvoyCreateInfo createInfo)
        {
            // The parent is an envoy, or an envoy manager that takes the new envoy as one of its roots (259's new component file).
            var envoy = parent as Envoy;
            var type = createInfo.ModelDefinitionType;
            var definition = DefinitionFactories.Create(parent.Host, type, new ElementCreateInfo(parent.Host, false, createInfo));
            var name = new QualifiedName(createInfo.Name ?? (string.IsNullOrEmpty(createInfo.StoragePath) ? type.ToString() : Path.GetFileName(createInfo.StoragePath)));
            var reference = new EmbeddedDefinitionReference { ModelDefinitionType = type };
            reference.OverridingModelDefinitionType = createInfo.OverridingModelDefinitionType;
            foreach (var keyword in createInfo.BindingKeywords)
            {
                reference.AddBindingKeyword(keyword, false);
            }
            reference.Name = createInfo.NameUniqueness == NameUniqueness.None || envoy == null ? name : MakeUniqueName(envoy, name, createInfo.NameUniqueness);
            reference.SetEmbeddedDefinition(definition);
            if (envoy != null)
            {
                envoy.AddEnvoy(reference);
            }
            else
            {
                ((EnvoyManager)parent).AddEnvoy(reference);
            }
            return reference;
        }

        /// <summary>
        /// Makes a name unique among the names of an envoy's children (<see cref="MakeUniqueName"/>).
        /// </summary>
        /// <param name="parent">The envoy the name is used under.</param>
        /// <param name="name">The name.</param>
        /// <returns>The unique name.</returns>
        public static QualifiedName GenerateUniqueName(this Envoy parent, QualifiedName name)
        {
            return MakeUniqueName(parent, name, NameUniqueness.LocalToScope);
        }

        /// <summary>
        /// Makes a name unique among the names of a scope by adding a number to its last identifier.
        /// </summary>
        /// <param name="parent">The envoy the name is used under.</param>
        /// <param name="name">The name.</param>
        /// <param name="scopeRequirement">Unique among the envoy's children, or in the whole project.</param>
        /// <returns>The unique name.</returns>
        public static QualifiedName MakeUniqueName(Envoy parent, QualifiedName name, NameUniqueness scopeRequirement)
        {
            IEnumerable<Envoy> scope = scopeRequirement == NameUniqueness.GloballyUnique && parent.Project != null
                ? parent.Project.GetDescendantsBreadthFirst().OfType<Envoy>()
                : parent.Envoys;
            var used = new HashSet<QualifiedName>(scope.Select(envoy => envoy.Name));
            var candidate = name;
            for (var number = 2; used.Contains(candidate); ++number)
            {
                candidate = name.BeginningSegment.Add(name.Last + " " + number.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            return candidate;
        }

        /// <summary>
        /// Loads the file of an envoy that stands for one, and tells the callback (on the dispatcher) when it is done.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="loadComplete">Called with a handle on the loaded file, or the error.</param>
        /// <param name="dispatcher">The dispatcher the callback runs on, or null.</param>
        /// <param name="loadOptions">How, or null for the envoy's priority.</param>
        /// <returns>A handle that keeps the file in memory.</returns>
        public static ILockedSourceFile BeginLoad(this Envoy envoy, Action<ILockedSourceFile, Exception> loadComplete, PlatformDispatcher dispatcher, EnvoyLoadOptions loadOptions = null)
        {
            var storageHelper = (envoy.GetReferencedFileService() as ReferencedFileService)?.FileStorageHelper
                ?? (envoy as SourceFileReference)?.ReferencedFileStorageHelper;
            if (storageHelper == null)
            {
                var lockedSourceFile = new EnvoyLockedSourceFile(envoy);
                loadComplete?.Invoke(lockedSourceFile, null);
                return lockedSourceFile;
            }
            return storageHelper.BeginLoad(dispatcher, loadOptions ?? new EnvoyLoadOptions { OpenPriority = new AsyncTaskPriorityToken(envoy.AssociatedWorkerPriority) }, loadComplete);
        }

        /// <summary>
        /// Gets whether an envoy stands under a scope: the scope is that of one of its owning envoys, or the envoy manager
        /// it stands in.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="scope">The scope.</param>
        /// <returns>Whether the envoy stands under the scope.</returns>
        public static bool IsUnderScope(this Envoy envoy, Linking.IQualifiedScope scope)
        {
            if (envoy == null || scope == null)
            {
                return false;
            }
            return envoy.GetAncestors().Any(ancestor => ReferenceEquals(ancestor, scope)
                || (ancestor is Envoy owner && owner.QueryService<Linking.IQualifiedScopeService>().Any(service => ReferenceEquals(service.Scope, scope))));
        }

        /// <summary>
        /// Gets whether an envoy stands for a repository manager (<see cref="RepositoryManagerDefinition"/>).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsRepositoryManager(this Envoy envoy)
        {
            return envoy != null && envoy.ModelDefinitionType == (BindingKeyword)RepositoryManagerDefinition.ModelDefinitionTypeString;
        }

        /// <summary>
        /// Gets whether an envoy's world is shutting down: its project is closing or its host is disposed, so observers
        /// leave it alone.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsInShutdownState(this Envoy envoy)
        {
            return envoy == null || (envoy.Project?.IsClosing ?? false) || (envoy.Host?.IsDisposed ?? false);
        }

        /// <summary>
        /// Loads the definitions of some envoys (<see cref="Envoy.LoadAsync"/>) at a priority and keeps them locked; an
        /// envoy whose definition can't be loaded (<see cref="EnvoyLoadException"/>) is passed over.
        /// </summary>
        /// <param name="envoys">The envoys.</param>
        /// <param name="priority">The priority of the loads.</param>
        /// <returns>The task of the loads: the locked files of the envoys loaded (the caller disposes them).</returns>
        public static async System.Threading.Tasks.Task<IList<ILockedSourceFile>> TryLoadEnvoysAsync(this IEnumerable<Envoy> envoys, AsyncTaskPriorityToken priority)
        {
            var lockedSourceFiles = new List<ILockedSourceFile>();
            foreach (var envoy in envoys.ToList())
            {
                try
                {
                    lockedSourceFiles.Add(await envoy.LoadAsync(new EnvoyLoadOptions { OpenPriority = priority }).ConfigureAwait(true));
                }
                catch (EnvoyLoadException)
                {
                }
            }
            return lockedSourceFiles;
        }

        /// <summary>
        /// Finds the envoys that stand under the envoy managers some envoys reference: each envoy's file is loaded, and the
        /// envoys of its envoy manager are gathered, going on into the envoy managers those reference in turn.
        /// </summary>
        /// <param name="envoys">The envoys that reference envoy managers.</param>
        /// <returns>The task of the search: the envoys found, each once.</returns>
        public static async System.Threading.Tasks.Task<IEnumerable<Envoy>> FindAllEnvoysUnderEnvoyManagersAsync(this IEnumerable<Envoy> envoys)
        {
            var found = new List<Envoy>();
            var visited = new HashSet<Envoy>();
            var pending = new Queue<Envoy>(envoys ?? Enumerable.Empty<Envoy>());
            while (pending.Count > 0)
            {
                var envoy = pending.Dequeue();
                if (envoy == null || !visited.Add(envoy))
                {
                    continue;
                }
                using (await envoy.LoadAsync().ConfigureAwait(true))
                {
                    var manager = envoy.ReferenceDefinition as EnvoyManager
                        ?? (envoy as SourceFileReference)?.ReferencedFile?.Definitions.OfType<EnvoyManager>().FirstOrDefault();
                    foreach (var inner in manager?.EnvoysInSourceFile ?? Enumerable.Empty<Envoy>())
                    {
                        if (!found.Contains(inner))
                        {
                            found.Add(inner);
                        }
                        if (inner.ReferencesEnvoyManager())
                        {
                            pending.Enqueue(inner);
                        }
                    }
                }
            }
            return found;
        }
    }
}
