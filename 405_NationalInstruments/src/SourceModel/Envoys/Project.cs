using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project: the root envoy manager of its envoys, with its own transaction manager, its storage and the index of
    /// the envoys that stand for the same definition (by link identifier).
    /// </summary>
    public partial class Project : EnvoyManager, IElementServices, ITransactionServices
    {
        /// <summary>The name of a project not yet saved (the older generation's Project declares the same; 341's
        /// launcher leaves name the projects they create from it).</summary>
        public const string UntitledProjectName = "Untitled Project";

        private readonly ICompositionHost _host;
        private readonly Dictionary<LinkId, List<Envoy>> _linkedEnvoys = new Dictionary<LinkId, List<Envoy>>();
        private readonly Dictionary<string, LinkId> _linkIdsByName = new Dictionary<string, LinkId>();
        private readonly CancellationTokenSource _closing = new CancellationTokenSource();

        /// <summary>
        /// Creates a project.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="storageManager">The storage of the project's files.</param>
        /// <param name="storagePath">The path of the project file, or null for a new unsaved project.</param>
        public Project(ICompositionHost host, IStorageManager storageManager, string storagePath)
        {
            _host = host;
            StorageManager = storageManager;
            StoragePath = storagePath;
            SetTransactionManager(new TransactionManager(this));
            SetElementServices(this);
            RootEnvoy = Restricted.SourceModel.Envoys.EnvoyManagerRootEnvoy.CreateFor(this);
        }

        /// <summary>Gets the root envoy of the project (<see cref="EnvoyManager.EnvoyManagerRootEnvoy"/>), made with it.</summary>
        internal Envoy RootEnvoy { get; }

        /// <summary>Gets the storage of the project's files.</summary>
        public IStorageManager StorageManager { get; }

        /// <summary>Gets the file extension of project files (with its dot).</summary>
        /// <param name="host">The composition host of the application.</param>
        public static string GetProjectFileExtension(ICompositionHost host) => ".lvproject";

        /// <summary>
        /// Gets whether a file is opened as a single-file project: a file that is no project file but whose type is one
        /// of the application's file types, so the application opens it in a project of its own.
        /// </summary>
        /// <param name="host">The composition host of the application.</param>
        /// <param name="path">The path of the file.</param>
        public static bool IsSingleFileProject(ICompositionHost host, string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith(GetProjectFileExtension(host), StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            var fileTypeManager = host?.GetSharedExportedValueOrDefault<IFileTypeManager>();
            return fileTypeManager != null && !fileTypeManager.GetModelDefinitionTypeForFile(path).IsEmpty();
        }

        /// <summary>
        /// Gets a project file name of a name and an extension that no project open in the application's hosts has: the name
        /// itself, else the name with the first free number (<see cref="UniqueNameHelpers.FindUniqueName"/>).
        /// </summary>
        /// <param name="host">The composition host of the caller.</param>
        /// <param name="name">The name of the project.</param>
        /// <param name="extension">The extension of the project file, with its dot.</param>
        /// <returns>The file name.</returns>
        public static string IncrementProjectNameIfNeeded(ICompositionHost host, string name, string extension)
        {
            var openNames = (host?.GetSharedExportedValueOrDefault<ICompositionHostManager>()?.Hosts ?? (IEnumerable<ICompositionHost>)new[] { host })
                .Select(openHost => openHost?.GetSharedExportedValueOrDefault<Shell.IDocumentManager>()?.ActiveProject?.ProjectFileName)
                .Where(fileName => !string.IsNullOrEmpty(fileName))
                .ToList();
            return UniqueNameHelpers.FindUniqueName(name, candidate => !openNames.Contains(candidate + extension, StringComparer.OrdinalIgnoreCase)) + extension;
        }

        /// <summary>
        /// Puts the project into the file it was opened from, beside the file's definitions (its information among them), and
        /// takes the file's transactions as its own, so that a change of the project and of its file is one transaction.
        /// </summary>
        /// <param name="projectFile">The project file, parsed.</param>
        internal void JoinProjectFile(SourceFileBase projectFile)
        {
            using (projectFile.TransactionManager.TransactionRecruiter.DisableTransactionRecording())
            {
                projectFile.AddComponent(this);
            }
            SetTransactionManager(projectFile.TransactionManager);
        }

        /// <summary>Gets or sets the path of the project file.</summary>
        public string StoragePath { get; set; }

        /// <summary>Gets the name of the project file, or an empty string while the project was never saved.</summary>
        public string ProjectFileName => string.IsNullOrEmpty(StoragePath) ? string.Empty : (StorageManager?.GetFileName(StoragePath) ?? System.IO.Path.GetFileName(StoragePath));

        /// <summary>Gets the folder of the project file: the root of the project's folders.</summary>
        public string RootDirectoryPath => string.IsNullOrEmpty(StoragePath) ? string.Empty : (StorageManager?.GetDirectory(StoragePath) ?? System.IO.Path.GetDirectoryName(StoragePath));

        /// <summary>Gets the root of the project's folders relative to the project file's folder: that folder itself.</summary>
        public string ProjectRelativeRootDirectoryName => string.Empty;

        /// <summary>Gets the source file the project is stored in, or null.</summary>
        public SourceFileBase ProjectSourceFile => Owner as SourceFileBase;

        /// <summary>Gets whether the project was never saved.</summary>
        public bool IsNewAndUnsaved => string.IsNullOrEmpty(StoragePath);

        /// <summary>Gets whether the project was made new (and not yet saved), as against opened from its file (the name
        /// 341's image persistence reads; see <see cref="IsNewAndUnsaved"/>).</summary>
        public bool NewlyCreated => IsNewAndUnsaved;

        /// <summary>
        /// Gets the identifier of this open project, unique among the projects opened (the data of a project not yet
        /// saved is kept in a temporary folder named after it).
        /// </summary>
        public System.Guid Guid { get; } = System.Guid.NewGuid();

        /// <summary>Gets or sets whether the project is the application's default one: the project the shell holds while
        /// the user has none of their own open.</summary>
        public bool IsDefault { get; set; }

        /// <summary>Gets whether the project is closing.</summary>
        public override bool IsClosing => _closing.IsCancellationRequested;

        /// <summary>Gets a token that is canceled when the project closes.</summary>
        public CancellationToken IsClosingToken => _closing.Token;

        /// <inheritdoc />
        SourceFileBase IElementServices.File => null;

        /// <inheritdoc />
        Definition IElementServices.Definition => null;

        /// <inheritdoc />
        ICompositionHost IElementServices.Host => _host;

        /// <inheritdoc />
        IQualifiedScope IElementServices.Scope => this;

        /// <inheritdoc />
        Envoy IElementServices.ReferencingEnvoy => null;

        /// <inheritdoc />
        IServiceScope IElementServices.ServiceScope => null;

        /// <inheritdoc />
        ITransactionRecruiter ITransactionServices.TransactionRecruiter => TransactionRecruiter;

        /// <summary>Gets the feature set of the application the project is open in; null in a host with none.</summary>
        public IApplicationFeatureSet FeatureSet => Host?.GetSharedExportedValueOrDefault<IApplicationFeatureSet>();

        /// <summary>Gets or sets whether the project's model may be changed from any thread (not only the UI thread).</summary>
        public bool AnyThreadAccess { get; set; }

        /// <summary>
        /// Gets whether the project's model may be changed from any thread.
        /// </summary>
        /// <returns>Whether it may.</returns>
        public bool AllowAnyThread() => AnyThreadAccess;

        /// <summary>
        /// Called when a target was found for dependencies whose names do not match it in their scopes: the scopes
        /// link to it through their sparse envoy managers where their options allow.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="possibleDependencies">The dependencies.</param>
        /// <param name="options">How far the dependencies resolve.</param>
        /// <param name="onComplete">Called when done, with the errors if any.</param>
        public void OnQualifiedTargetWithNonMatchingDependenciesAdded(Envoy target, IEnumerable<IQualifiedDependency> possibleDependencies, ResolveOptions options, Action<Exception> onComplete)
        {
            QualifiedTargetAddedEventHelper.QualifiedTargetWithNonMatchingDependenciesAdded(target, possibleDependencies, options, onComplete);
        }

        /// <summary>
        /// Closes the project: the closing token is canceled.
        /// </summary>
        public void Close()
        {
            _closing.Cancel();
            // The envoys' services are told, so they drop what they hold for the project.
            foreach (var service in GetDescendantsBreadthFirst().OfType<Envoy>().SelectMany(envoy => envoy.ActiveServices).ToList())
            {
                service.ProjectCloseAsync();
            }
        }

        /// <summary>
        /// Gets the envoys of the project that stand in a target (the items qualified by a target scope), in the order of
        /// its tree (breadth first).
        /// </summary>
        public override IEnumerable<Envoy> AllQualifiedTargets => GetDescendantsBreadthFirst().OfType<Envoy>().Where(envoy => envoy.GetOwningTargetScope() != null);

        /// <summary>
        /// Gets the envoys directly under the project that are target scopes.
        /// </summary>
        public IEnumerable<Envoy> ChildScopes => Envoys.Where(envoy => envoy.IsTargetScopingEnvoy());

        /// <summary>
        /// Gets the targets of the project: the target scopes of its envoys, in the order of its tree (breadth first).
        /// </summary>
        /// <param name="aggregateSubTargets">Whether the targets inside other targets count too; else only the targets
        /// that stand in no other target.</param>
        /// <returns>The targets.</returns>
        public IList<ITargetScopeService> GetTargets(bool aggregateSubTargets)
        {
            return GetDescendantsBreadthFirst().OfType<Envoy>()
                .Where(envoy => aggregateSubTargets || envoy.GetOwningTargetScope() == null)
                .Select(envoy => envoy.GetTargetScopeService())
                .Where(scope => scope != null)
                .ToList();
        }

        /// <summary>
        /// Gets the targets of the project that stand in no other target (all of them with
        /// <see cref="GetTargetsOptions.AggregateSubTargets"/>), without the default (null) target when the options ask for that.
        /// </summary>
        /// <param name="options">Which targets.</param>
        /// <returns>The targets.</returns>
        public IList<ITargetScopeService> GetTargets(GetTargetsOptions options)
        {
            return GetTargets(options.HasFlag(GetTargetsOptions.AggregateSubTargets))
                .Where(target => !options.HasFlag(GetTargetsOptions.ExcludeDefaultTarget) || !target.IsNullTarget())
                .Where(target => !options.HasFlag(GetTargetsOptions.Active) || target == ActiveTarget)
                .ToList();
        }

        /// <summary>
        /// Gets the project's null target: the target scope of the items that run on no target in particular.
        /// </summary>
        /// <returns>The null target, or null when the project has none.</returns>
        public ITargetScopeService GetNullTarget()
        {
            return GetTargets(true).FirstOrDefault(target => target != null && target.IsNullTarget());
        }

        /// <summary>
        /// Gets the project's null target, adding it under the project when it has none (inside a transaction).
        /// </summary>
        /// <returns>The null target.</returns>
        public ITargetScopeService GetOrCreateNullTarget()
        {
            return GetNullTarget() ?? AddNewScope(TargetScopeService.NullTargetKeyword);
        }

        /// <summary>
        /// Adds a new scope under the project: an envoy of the model definition type, whose target scope service the
        /// host's envoy service factories bind to that type.
        /// </summary>
        /// <param name="modelDefinitionType">The scope's model definition type.</param>
        /// <param name="name">The scope's name; by default the type's local name.</param>
        /// <returns>The scope's target scope service, or null when no factory makes one for the type.</returns>
        public ITargetScopeService AddNewScope(BindingKeyword modelDefinitionType, QualifiedName name = null)
        {
            var envoy = TargetScopeServiceHelpers.CreateScopeEnvoy(_host, modelDefinitionType, name);
            AddEnvoy(envoy);
            return envoy.GetTargetScopeService();
        }

        /// <summary>
        /// Creates a new file under a parent, through the file type of the create info's model definition type.
        /// </summary>
        /// <param name="parent">The parent of the file's envoy.</param>
        /// <param name="createInfo">The file's model definition type and name.</param>
        /// <returns>The new file, locked.</returns>
        public ILockedSourceFile CreateNewFile(Element parent, EnvoyCreateInfo createInfo)
        {
            return Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(createInfo.ModelDefinitionType).AddNewEnvoy(parent, createInfo);
        }

        /// <summary>Creates a new file of a model definition type under a parent, with the file type's default name.</summary>
        /// <param name="parent">The parent of the file's envoy.</param>
        /// <param name="modelDefinitionType">The file's model definition type.</param>
        /// <returns>The new file, locked.</returns>
        public ILockedSourceFile CreateNewFile(Element parent, BindingKeyword modelDefinitionType)
        {
            return CreateNewFile(parent, EnvoyCreateInfo.CreateForNew(modelDefinitionType));
        }

        /// <summary>
        /// Gets the envoys of the project that share a link identifier.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <returns>The envoys.</returns>
        public IEnumerable<Envoy> GetLinkedEnvoys(LinkId linkId)
        {
            List<Envoy> envoys;
            return !linkId.IsInvalid && _linkedEnvoys.TryGetValue(linkId, out envoys) ? envoys.ToList() : Enumerable.Empty<Envoy>();
        }

        /// <summary>
        /// Gets the envoys of the project linked to an envoy, the envoy included.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The envoys.</returns>
        public IEnumerable<Envoy> GetLinkedEnvoys(Envoy envoy)
        {
            return GetLinkedEnvoys(envoy.LinkId);
        }

        /// <summary>
        /// Gets the other envoys of the project that share an envoy's link: those of every target, or only those of the
        /// envoy's own target.
        /// </summary>
        /// <param name="envoy">The envoy (left out).</param>
        /// <param name="allTargets">Whether the envoys of every target count.</param>
        /// <returns>The envoys.</returns>
        public IEnumerable<Envoy> GetLinkedEnvoys(Envoy envoy, bool allTargets)
        {
            return GetLinkedEnvoys(envoy.LinkId).Where(linked => linked != envoy && (allTargets || linked.Target == envoy.Target));
        }

        /// <summary>
        /// Adds an envoy to the link index: it shares the link identifier of the envoys with its link reference name.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void AddLinkedEnvoy(Envoy envoy)
        {
            var name = envoy.CalculateLinkReferenceName();
            LinkId linkId;
            if (string.IsNullOrEmpty(name))
            {
                linkId = LinkId.CreateUnique();
            }
            else if (!_linkIdsByName.TryGetValue(name, out linkId))
            {
                linkId = LinkId.CreateUnique();
                _linkIdsByName[name] = linkId;
            }
            if (envoy.LinkId == linkId)
            {
                return;
            }
            RemoveLinkedEnvoy(envoy);
            envoy.LinkId = linkId;
            List<Envoy> envoys;
            if (!_linkedEnvoys.TryGetValue(linkId, out envoys))
            {
                envoys = new List<Envoy>();
                _linkedEnvoys[linkId] = envoys;
            }
            envoys.Add(envoy);
            foreach (var linked in envoys.Where(e => e != envoy).ToList())
            {
                linked.OnLinkedEnvoysChanged(new[] { envoy }, LinkedEnvoysChangedReason.EnvoyAdded);
            }
            if (envoys.Count > 1)
            {
                LinkedEnvoysUpdated?.Invoke(this, new LinkedEnvoysUpdatedEventArgs(envoy, LinkedEnvoysUpdatedReason.DebuggingEditorLinkAdded));
            }
        }

        /// <summary>
        /// Removes an envoy from the link index; its link identifier becomes invalid.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void RemoveLinkedEnvoy(Envoy envoy)
        {
            var linkId = envoy.LinkId;
            envoy.LinkId = LinkId.Invalid;
            List<Envoy> envoys;
            if (linkId.IsInvalid || !_linkedEnvoys.TryGetValue(linkId, out envoys) || !envoys.Remove(envoy))
            {
                return;
            }
            if (envoys.Count == 0)
            {
                _linkedEnvoys.Remove(linkId);
                foreach (var key in _linkIdsByName.Where(pair => pair.Value == linkId).Select(pair => pair.Key).ToList())
                {
                    _linkIdsByName.Remove(key);
                }
            }
            foreach (var linked in envoys.ToList())
            {
                linked.OnLinkedEnvoysChanged(new[] { envoy }, LinkedEnvoysChangedReason.EnvoyRemoved);
            }
            LinkedEnvoysUpdated?.Invoke(this, new LinkedEnvoysUpdatedEventArgs(envoy, LinkedEnvoysUpdatedReason.LinkRemoved));
        }

        /// <summary>
        /// After an envoy was renamed: the linked envoys that are embedded references take the name too, and the link
        /// moves to the envoy's new link reference name.
        /// </summary>
        /// <param name="envoy">The renamed envoy.</param>
        /// <param name="name">Its new name.</param>
        public void UpdateLinkedEnvoyName(Envoy envoy, QualifiedName name)
        {
            var envoys = GetLinkedEnvoys(envoy.LinkId).ToList();
            foreach (var linked in envoys.Where(e => e != envoy && e is EmbeddedDefinitionReference && e.Name != name))
            {
                linked.Name = name;
            }
            UpdateLinkedEnvoyName(envoy.LinkId, envoy.CalculateLinkReferenceName());
        }

        /// <summary>
        /// Moves a link to a new link reference name; the linked envoys are told that their name or path changed.
        /// </summary>
        /// <param name="linkId">The link identifier.</param>
        /// <param name="name">The new link reference name.</param>
        public void UpdateLinkedEnvoyName(LinkId linkId, string name)
        {
            if (linkId.IsInvalid)
            {
                return;
            }
            foreach (var key in _linkIdsByName.Where(pair => pair.Value == linkId).Select(pair => pair.Key).ToList())
            {
                _linkIdsByName.Remove(key);
            }
            if (!string.IsNullOrEmpty(name))
            {
                _linkIdsByName[name] = linkId;
            }
            var envoys = GetLinkedEnvoys(linkId).ToList();
            foreach (var envoy in envoys)
            {
                envoy.OnLinkedEnvoysChanged(envoys, LinkedEnvoysChangedReason.NameOrPathChanged);
            }
        }
    }

    /// <summary>Which targets of a project <see cref="Project.GetTargets(GetTargetsOptions)"/> gets.</summary>
    [Flags]
    public enum GetTargetsOptions
    {
        /// <summary>The targets that stand in no other target.</summary>
        None = 0,

        /// <summary>Without the default target (the null target of the items that run on no target in particular).</summary>
        ExcludeDefaultTarget = 1,

        /// <summary>Only the project's active target.</summary>
        Active = 2,

        /// <summary>The targets inside other targets too (123's call hierarchy offers them all).</summary>
        AggregateSubTargets = 4,

        /// <summary>The name 123's call hierarchy passes for the host's own target: the default target, which is among
        /// the targets unless <see cref="ExcludeDefaultTarget"/> is given.</summary>
        IncludeHostPseudoTarget = None,
        // The names 259/390 pass: every target (no filter of this generation tells them apart), built-in targets left out
        // as the default target is.
        UseScopingHints = None,
        ResolveReferenceProxies = None,
        IncludeReferencedComponents = None,
        IncludeRemoteTargets = None,
        ConnectedVirtualDevices = None,
        ExcludeBuiltInTargets = ExcludeDefaultTarget,
        // The name 212's file compare passes: every target, of any kind.
        IncludeAllTargetKinds = None,
    }
}
