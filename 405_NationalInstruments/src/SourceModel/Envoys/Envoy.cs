using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project item: it stands for a definition (loaded or not) by its qualified name, carries the services bound to
    /// it, and owns the envoys of its scope. Envoys that stand for the same definition share a link identifier.
    /// </summary>
    public abstract partial class Envoy : Content, IQualifiedSource
    {
        /// <summary>Gets the storage path of the file the envoy stands for (<see cref="EnvoyExtensions.GetFilePath"/>), or null; its
        /// changes are raised as "StoragePath".</summary>
        public string StoragePath => this.GetFilePath();

        private readonly List<IModelObserver> _observers = new List<IModelObserver>();
        private readonly List<EnvoyService> _services = new List<EnvoyService>();
        private readonly List<EnvoyService> _unattachedServices = new List<EnvoyService>();
        private readonly HashSet<Type> _boundFactoryTypes = new HashSet<Type>();
        private List<BindingKeyword> _bindings = new List<BindingKeyword>();
        private QualifiedName _name = QualifiedName.Empty;
        private OwnerComponentCollection _components;
        private bool _persistent = true;
        private bool _explicitlyDeleted;
        private bool _servicesBound;
        private bool _bindingServices;
        private List<Lazy<IEnvoyServiceFactory, IDictionary<string, object>>> _bindingExports;
        private List<EnvoyService> _boundImmediateServices;
        private readonly List<Lazy<IEnvoyServiceFactory, IDictionary<string, object>>> _lazyExports = new List<Lazy<IEnvoyServiceFactory, IDictionary<string, object>>>();
        private bool _loadedServicesBound;

        /// <summary>Raised when the envoys linked to this one change.</summary>
        public event EventHandler<LinkedEnvoysChangedEventArgs> LinkedEnvoysChangedEvent;

        private EventHandler<EnvoyNameChangeEventArgs> _absoluteNameChanged;

        /// <summary>
        /// Gets or sets the model definition type of the definition the envoy stands for.
        /// </summary>
        public BindingKeyword ModelDefinitionType { get; set; }

        /// <summary>
        /// Gets or sets the model definition type that overrides the definition's own, or an empty keyword.
        /// </summary>
        public BindingKeyword OverridingModelDefinitionType { get; set; }

        /// <summary>
        /// Gets or sets the name of the envoy, relative to its owning envoy.
        /// </summary>
        public QualifiedName Name
        {
            get
            {
                return _name;
            }

            set
            {
                var newValue = value ?? QualifiedName.Empty;
                if (_name != newValue)
                {
                    var oldValue = _name;
                    SetNameAndUpdateRelationshipsForThisLinkNonTransacting(newValue, oldValue);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Name), oldValue, newValue, (v, _) =>
                    {
                        SetNameAndUpdateRelationshipsForThisLinkNonTransacting(v, _name);
                        Project?.UpdateLinkedEnvoyName(LinkId, CalculateLinkReferenceName());
                    });
                    Project?.UpdateLinkedEnvoyName(this, newValue);
                }
            }
        }

        /// <summary>
        /// Gets the documentation of the envoy: that of its type, with the envoy's name as the instance name.
        /// </summary>
        public override IDocumentation Documentation => new InstanceDocumentation(base.Documentation, Name.Last);

        /// <summary>
        /// Gets the identifier shared by the envoys of the project that stand for the same item (the same link reference
        /// name); invalid while the envoy is not in a project.
        /// </summary>
        public LinkId LinkId { get; internal set; }

        /// <summary>
        /// Gets or sets the keywords added to the envoy beyond its type's (the services bound to it are found by them).
        /// </summary>
        public IEnumerable<BindingKeyword> Bindings
        {
            get
            {
                return _bindings;
            }

            set
            {
                var newValue = (value ?? Enumerable.Empty<BindingKeyword>()).Distinct().ToList();
                if (!newValue.SequenceEqual(_bindings))
                {
                    var oldValue = _bindings;
                    _bindings = newValue;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Bindings), oldValue, newValue, (v, _) => _bindings = v);
                    RebindServices();
                }
            }
        }

        /// <summary>Gets or sets whether the envoy may be moved to another owner.</summary>
        public bool Reparentable { get; set; } = true;

        /// <summary>Gets the target scope the envoy stands in, or null.</summary>
        public ITargetScopeService Target => this.GetOwningTargetScope();

        /// <summary>Gets whether the envoy's file was never saved: it has no file yet, or its project was never saved.</summary>
        public bool IsNewAndUnsaved => string.IsNullOrEmpty(this.GetFilePath()) || Project == null || Project.IsNewAndUnsaved;

        /// <summary>Gets the envoy of the target the envoy stands in, or null.</summary>
        public Envoy TargetEnvoy => Target?.Envoy;

        /// <summary>Gets what the factory of the envoy's definition type says about it, or null.</summary>
        public DefinitionMetadata DefinitionMetadata => DefinitionMetadata.FromExportMetadata(DefinitionFactories.GetMetadata(Host, ModelDefinitionType));

        /// <summary>Gets the scope the envoy's name is resolved in.</summary>
        public IQualifiedScope ParentScope => ElementServices?.Scope;

        private DependencyCollection _dependencies;

        /// <summary>Gets the dependencies of the envoy.</summary>
        public DependencyCollection Dependencies => _dependencies ?? (_dependencies = new DependencyCollection());

        /// <summary>Gets whether the envoy was deleted (rather than moved away).</summary>
        internal bool ExplicitlyDeleted => _explicitlyDeleted;

        /// <summary>Gets the envoys this envoy owns.</summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the envoys this envoy owns.</summary>
        public IEnumerable<Envoy> Envoys => Components.OfType<Envoy>();

        /// <summary>Gets the project the envoy belongs to, or null.</summary>
        public Project Project => GetFirstAncestorOfType<Project>() ?? ElementServices?.ReferencingEnvoy?.Project;

        /// <summary>Gets the envoy manager that owns the envoy, or null.</summary>
        public EnvoyManager EnvoyManager => GetFirstAncestorOfType<EnvoyManager>();

        /// <summary>Gets the envoys of the project that stand for the same definition, this one excluded.</summary>
        public IEnumerable<Envoy> LinkedEnvoys => Project?.GetLinkedEnvoys(LinkId).Where(envoy => envoy != this) ?? Enumerable.Empty<Envoy>();

        /// <summary>Gets whether the envoy's definition is being loaded.</summary>
        public virtual bool Loading => false;

        /// <summary>Gets whether the envoy is saved with its owner.</summary>
        public bool Persistent => _persistent;

        /// <summary>Gets the priority of the background work done for the envoy.</summary>
        public AsyncTaskPriority AssociatedWorkerPriority => AsyncTaskPriority.WorkerNormal;

        /// <summary>Gets the keywords the services bound to the envoy are found by: its type keywords and its own.</summary>
        public IEnumerable<BindingKeyword> FullBindingKeywords
        {
            get
            {
                var keywords = new List<BindingKeyword>();
                if (!ModelDefinitionType.IsEmpty())
                {
                    keywords.Add(ModelDefinitionType);
                }
                if (!OverridingModelDefinitionType.IsEmpty() && OverridingModelDefinitionType != ModelDefinitionType)
                {
                    keywords.Add(OverridingModelDefinitionType);
                }
                // The keywords the factory of the envoy's definition type gives every element it creates
                // (StaticBindingKeywords metadata) bind services to the envoy too.
                var staticKeywords = EnvoyServiceFactories.MetadataStrings(DefinitionFactories.GetMetadata(Host, ModelDefinitionType), "StaticBindingKeywords")
                    .Select(BindingKeyword.Parse);
                keywords.AddRange(staticKeywords.Where(keyword => !keywords.Contains(keyword)).ToList());
                keywords.AddRange(GetEnvoyKeywords().Where(keyword => !keywords.Contains(keyword)));
                keywords.AddRange(_bindings.Where(keyword => !keywords.Contains(keyword)));
                return keywords;
            }
        }

        /// <summary>Gets the keywords the envoy has and inherits: its own (<see cref="FullBindingKeywords"/>) and those of
        /// the envoys above it (a target's keywords reach the documents under it).</summary>
        public IEnumerable<BindingKeyword> InheritedBindingKeywords
        {
            get
            {
                var keywords = new List<BindingKeyword>();
                for (Element current = this; current != null; current = current.Owner)
                {
                    if (current is Envoy envoy)
                    {
                        keywords.AddRange(envoy.FullBindingKeywords.Where(keyword => !keywords.Contains(keyword)).ToList());
                    }
                }
                return keywords;
            }
        }

        /// <summary>
        /// Gets the definition the envoy stands for, or null while it is not loaded.
        /// </summary>
        public virtual Definition ReferenceDefinition => null;

        /// <summary>
        /// Gets the element the envoy stands for: its definition unless the envoy refers to other content.
        /// </summary>
        public virtual Element ReferenceElement => ReferenceDefinition;

        /// <summary>
        /// Gets the definition of the envoy when it is loaded, or null.
        /// </summary>
        /// <returns>The definition.</returns>
        public Definition FindDefinition() => ReferenceDefinition;

        /// <summary>
        /// Gets the directory that relative paths of an envoy's items are resolved against (see
        /// <see cref="EnvoyExtensions.GetBaseDirectory(Envoy)"/>).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The directory.</returns>
        public static string GetBaseDirectory(Envoy envoy)
        {
            return EnvoyExtensions.GetBaseDirectory(envoy);
        }

        /// <summary>
        /// Sets whether the envoy is saved with its owner.
        /// </summary>
        /// <param name="persistent">Whether it is.</param>
        public void SetPersistent(bool persistent)
        {
            _persistent = persistent;
        }

        /// <summary>
        /// Adds an envoy to this envoy's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        public void AddEnvoy(Envoy envoy)
        {
            AddComponent(envoy);
        }

        /// <summary>
        /// Removes an envoy from this envoy's scope.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it was in the scope.</returns>
        public bool RemoveEnvoy(Envoy envoy)
        {
            return RemoveComponent(envoy);
        }

        /// <summary>
        /// Moves a child envoy of this envoy's scope to another place in the order of its child envoys (295's libraries
        /// reorder their entry points so).
        /// </summary>
        /// <param name="child">The child envoy.</param>
        /// <param name="newIndex">Its new index among the child envoys.</param>
        public void MoveChildEnvoy(Envoy child, int newIndex)
        {
            var childEnvoys = Components.OfType<Envoy>().ToList();
            if (!childEnvoys.Contains(child))
            {
                return;
            }
            var envoyAtIndex = childEnvoys[Math.Max(0, Math.Min(newIndex, childEnvoys.Count - 1))];
            MoveComponent(Components.ToList().IndexOf(envoyAtIndex), child);
        }

        /// <summary>
        /// Moves the envoy under another envoy.
        /// </summary>
        /// <param name="newParent">The new owner.</param>
        public void ReparentUnder(Envoy newParent)
        {
            if (Owner == newParent)
            {
                return;
            }
            Owner?.RemoveComponent(this);
            newParent.AddEnvoy(this);
            RaiseSelfOrAncestorReparented(new SelfOrAncestorReparentedEventArgs(this, null));
        }

        /// <summary>
        /// Raised when this envoy or one of its ancestors moved to another owner.
        /// </summary>
        public event EventHandler<SelfOrAncestorReparentedEventArgs> SelfOrAncestorReparented;

        private void RaiseSelfOrAncestorReparented(SelfOrAncestorReparentedEventArgs e)
        {
            SelfOrAncestorReparented?.Invoke(this, e);
            foreach (var child in Components.OfType<Envoy>().ToList())
            {
                child.RaiseSelfOrAncestorReparented(e);
            }
        }

        /// <summary>
        /// Loads the definition the envoy stands for and locks it while the returned handle is not disposed: a file
        /// reference loads its file (when it is not loaded yet); an envoy whose definition is at hand (embedded) needs
        /// no load.
        /// </summary>
        /// <param name="options">How the file is loaded, or null.</param>
        /// <returns>The locked file.</returns>
        /// <exception cref="EnvoyLoadException">The envoy has no definition and nothing to load it from.</exception>
        public Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions options = null)
        {
            if (this is SourceFileReference fileReference)
            {
                return fileReference.ReferencedFileStorageHelper.LoadAsync(options ?? new EnvoyLoadOptions());
            }
            if (ReferenceDefinition == null)
            {
                throw new EnvoyLoadException("The definition of " + Name + " can't be loaded.");
            }
            return Task.FromResult<ILockedSourceFile>(new EnvoyLockedSourceFile(this));
        }

        /// <summary>
        /// Removes the envoy from its owner (and so from the project).
        /// </summary>
        public void RemoveFromProject()
        {
            // Outside a transaction (a service removing its item while the project is saved) the removal is a
            // transaction of its own; inside one it joins it.
            using (var transaction = TransactionManager?.BeginTransactionIfNecessary("Remove Project Item", TransactionPurpose.User))
            {
                Owner?.RemoveComponent(this);
                transaction?.Commit();
            }
        }

        /// <summary>
        /// Gets whether the envoy has been removed from its project (it has no owner any more; an undone removal gives
        /// it its owner back).
        /// </summary>
        public bool IsDeleted => Owner == null;

        /// <summary>
        /// Adds an observer told of the changes of the envoy: its properties, its components, its detaching.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void AddObserver(IModelObserver observer)
        {
            if (!_observers.Contains(observer))
            {
                _observers.Add(observer);
            }
        }

        /// <summary>
        /// Removes an observer.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void RemoveObserver(IModelObserver observer)
        {
            _observers.Remove(observer);
        }

        /// <summary>Gets the observers of the envoy.</summary>
        public IEnumerable<IModelObserver> Observers => _observers.ToList();

        /// <summary>
        /// Deletes the envoy: it leaves its owner (and the project) for good, unlike an envoy that is moved.
        /// </summary>
        public override void Delete()
        {
            if (!_explicitlyDeleted)
            {
                _explicitlyDeleted = true;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ExplicitlyDeleted), false, true, (v, _) => _explicitlyDeleted = v);
            }
            RemoveFromProject();
        }

        /// <summary>
        /// Adds and removes keywords of the envoy (see <see cref="Bindings"/>).
        /// </summary>
        /// <param name="addKeywords">The keywords to add.</param>
        /// <param name="removeKeywords">The keywords to remove.</param>
        public void UpdateBindingKeywords(IEnumerable<BindingKeyword> addKeywords, IEnumerable<BindingKeyword> removeKeywords)
        {
            var remove = (removeKeywords ?? Enumerable.Empty<BindingKeyword>()).ToList();
            Bindings = _bindings.Where(keyword => !remove.Contains(keyword)).Concat(addKeywords ?? Enumerable.Empty<BindingKeyword>()).ToList();
        }

        /// <summary>
        /// Adds and removes keywords of the envoy as its scope asks (see <see cref="UpdateBindingKeywords"/>).
        /// </summary>
        /// <param name="addKeywords">The keywords to add.</param>
        /// <param name="removeKeywords">The keywords to remove.</param>
        public void ChangeBindingKeywords(IEnumerable<BindingKeyword> addKeywords, IEnumerable<BindingKeyword> removeKeywords)
        {
            var keywords = _bindings;
            UpdateBindingKeywords(addKeywords, removeKeywords);
            if (ReferenceEquals(keywords, _bindings) && _servicesBound)
            {
                // The scope asks again with the same keywords (a forced refresh): the factories that declined the envoy
                // before (their VerifyBinding failed) are asked again; the services already bound stay.
                var attached = ActiveServices.ToList();
                BindFactories(false);
                if (_loadedServicesBound)
                {
                    BindFactories(true);
                }
                if (ReferenceDefinition != null)
                {
                    ActiveServices.Except(attached).ToList().ForEach(service => service.ModelLoaded());
                }
            }
        }

        /// <summary>
        /// Adds a keyword to the envoy.
        /// </summary>
        /// <param name="keyword">The keyword.</param>
        /// <param name="transacted">Whether the change is recorded in the current transaction.</param>
        public void AddBindingKeyword(BindingKeyword keyword, bool transacted)
        {
            if (_bindings.Contains(keyword))
            {
                return;
            }
            if (transacted)
            {
                Bindings = _bindings.Concat(new[] { keyword }).ToList();
            }
            else
            {
                _bindings = _bindings.Concat(new[] { keyword }).ToList();
                RebindServices();
            }
        }

        /// <summary>Adds a keyword to the envoy, recorded in the current transaction.</summary>
        /// <param name="keyword">The keyword.</param>
        public void AddBindingKeyword(BindingKeyword keyword)
        {
            AddBindingKeyword(keyword, true);
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            BindServices();
            // Asked for while the services bind (by a factory that checks the envoy), the factories that provide the type
            // bind first, as they would when first asked for.
            _bindingExports?.Where(export => EnvoyServiceFactories.Provides(export.Metadata, typeof(T))).ToList().ForEach(BindFactory);
            _lazyExports.Where(export => EnvoyServiceFactories.Provides(export.Metadata, typeof(T))).ToList().ForEach(BindFactory);
            // The factories that provide the type bind when it is first asked for (a class, EnvoyService for all, is asked of
            // every factory); their services, and one looked up while the services bind (from another's OnAttached), attach
            // before they are handed out.
            _services.Where(service => service is T).ToList().ForEach(AttachQueriedService);
            var self = this as T;
            var found = _services.OfType<T>().Cast<object>();
            return new QueryResult<T>(self != null ? new object[] { self }.Concat(found) : found);
        }

        /// <summary>Gets the services attached to the envoy (351's rcx file service tells each that the definition it parsed loaded).</summary>
        public IEnumerable<EnvoyService> ActiveServices => _services.Except(_unattachedServices).ToList();

        /// <summary>
        /// Queries the services of the envoy and, where it has none of the type, of its owning envoys.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public QueryResult<T> QueryInheritedService<T>() where T : class
        {
            for (var envoy = this; envoy != null; envoy = envoy.Owner as Envoy)
            {
                var result = envoy.QueryService<T>();
                if (result.Any())
                {
                    return result;
                }
            }
            return new QueryResult<T>(Enumerable.Empty<object>());
        }

        /// <summary>
        /// Listens to the property changes of the envoy's services of a type (through the weak event manager).
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="listener">The listener.</param>
        public void AddServicePropertyChangedListener<T>(IWeakEventListener listener) where T : class
        {
            foreach (var service in QueryService<T>().OfType<System.ComponentModel.INotifyPropertyChanged>())
            {
                System.ComponentModel.PropertyChangedEventManager.AddListener(service, listener, string.Empty);
            }
        }

        /// <summary>
        /// Stops listening to the property changes of the envoy's services of a type.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="listener">The listener.</param>
        public void RemoveServicePropertyChangedListener<T>(IWeakEventListener listener) where T : class
        {
            foreach (var service in QueryService<T>().OfType<System.ComponentModel.INotifyPropertyChanged>())
            {
                System.ComponentModel.PropertyChangedEventManager.RemoveListener(service, listener, string.Empty);
            }
        }

        /// <summary>
        /// Sets the name of the envoy without recording it, and moves the link of the envoy to its new reference name.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <param name="oldName">The old name.</param>
        public void SetNameAndUpdateRelationshipsForThisLinkNonTransacting(QualifiedName newName, QualifiedName oldName)
        {
            var absoluteOldName = Rooted ? MakeAbsoluteQualifiedName() : null;
            // The absolute names of the envoys below change with this one: their old names, as the change tells them.
            var oldNames = Rooted
                ? new[] { this }.Concat(GetDescendantsBreadthFirst().OfType<Envoy>()).ToDictionary(envoy => envoy, envoy => envoy.MakeAbsoluteQualifiedName())
                : null;
            _name = newName ?? QualifiedName.Empty;
            NotifyPropertyChanged(nameof(Name));
            if (Rooted)
            {
                ParentScope?.Linker.ScopeChanged();
                ParentScope?.Linker.OnAbsoluteNameChanged(absoluteOldName, MakeAbsoluteQualifiedName());
                foreach (var pair in oldNames)
                {
                    pair.Key._absoluteNameChanged?.Invoke(pair.Key, new EnvoyNameChangeEventArgs(pair.Key, pair.Value));
                }
            }
        }

        /// <summary>
        /// Registers a callback called when the absolute name of the envoy changes (its name or an owning envoy's).
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void RegisterAbsoluteNameChangedCallback(EventHandler<EnvoyNameChangeEventArgs> callback)
        {
            _absoluteNameChanged += callback;
        }

        /// <summary>
        /// Unregisters a callback registered with <see cref="RegisterAbsoluteNameChangedCallback"/>.
        /// </summary>
        /// <param name="callback">The callback.</param>
        public void UnregisterAbsoluteNameChangedCallback(EventHandler<EnvoyNameChangeEventArgs> callback)
        {
            _absoluteNameChanged -= callback;
        }

        /// <summary>
        /// Tells the envoy's observers of a change recorded in a transaction.
        /// </summary>
        /// <param name="item">The change.</param>
        internal static void NotifyModelObservers(TransactionItem item)
        {
            var move = item as OwnerComponentTransactionItem;
            if (move != null)
            {
                var component = move.TargetElement;
                var forward = component.Owner == move.NewOwner;
                var from = forward ? move.OldOwner : move.NewOwner;
                var to = forward ? move.NewOwner : move.OldOwner;
                if (from is Envoy fromEnvoy)
                {
                    fromEnvoy.Observers.ToList().ForEach(observer => observer.ComponentRemoved(from, component, item));
                }
                if (to is Envoy toEnvoy)
                {
                    var index = to.Components.ToList().IndexOf(component);
                    toEnvoy.Observers.ToList().ForEach(observer => observer.ComponentAdded(to, component, index, item));
                }
                if (to == null && component is Envoy detached)
                {
                    detached.Observers.ToList().ForEach(observer => observer.ModelDetached(component));
                }
                return;
            }
            if (item.PropertyName != null && item.TargetElement is Envoy envoy)
            {
                envoy.Observers.ToList().ForEach(observer => observer.ModelPropertyChanged(envoy, item.PropertyName, item));
            }
        }

        /// <summary>
        /// Gets the name by which links refer to the envoy, from its envoy manager (an envoy owned by the project itself
        /// has its relative dependency name).
        /// </summary>
        /// <returns>The name.</returns>
        protected string CalculateLinkReferenceNameFromEnvoyManager()
        {
            var manager = EnvoyManager;
            var name = MakeRelativeDependencyName().ToString();
            var managerEnvoy = manager?.ReferencingEnvoy;
            return managerEnvoy != null && !(manager is Project) ? managerEnvoy.CalculateLinkReferenceName() + "::" + name : name;
        }

        /// <summary>
        /// Gets the absolute name of the envoy: the names of its owning envoys and its own, from the project down. An envoy
        /// manager of a file of its own (a component's) goes on from the envoy that references the file, as the link names
        /// of its envoys do (<see cref="CalculateLinkReferenceNameFromEnvoyManager"/>).
        /// </summary>
        /// <returns>The name, which starts with an empty identifier.</returns>
        public QualifiedName MakeAbsoluteQualifiedName()
        {
            var identifiers = new List<string>();
            var visited = new HashSet<Element>();
            for (Element element = this; element != null && !(element is Project) && visited.Add(element);
                element = element is EnvoyManager manager && manager.ReferencingEnvoy != null ? manager.ReferencingEnvoy : element.Owner)
            {
                var envoy = element as Envoy;
                if (envoy != null)
                {
                    identifiers.InsertRange(0, envoy.Name.Identifiers);
                }
            }
            identifiers.Insert(0, string.Empty);
            return new QualifiedName(identifiers);
        }

        /// <summary>
        /// Gets the name by which dependencies refer to the envoy: its name below its envoy manager.
        /// </summary>
        /// <returns>The name.</returns>
        public QualifiedName MakeRelativeDependencyName()
        {
            var identifiers = new List<string>();
            for (Element element = this; element != null && !(element is EnvoyManager); element = element.Owner)
            {
                var envoy = element as Envoy;
                if (envoy != null && !(envoy is Project))
                {
                    identifiers.InsertRange(0, envoy.Name.Identifiers);
                }
            }
            return new QualifiedName(identifiers);
        }

        /// <summary>
        /// Raises <see cref="LinkedEnvoysChangedEvent"/>.
        /// </summary>
        /// <param name="linkedEnvoys">The changed envoys.</param>
        /// <param name="reason">Why.</param>
        internal void OnLinkedEnvoysChanged(IEnumerable<Envoy> linkedEnvoys, LinkedEnvoysChangedReason reason)
        {
            LinkedEnvoysChangedEvent?.Invoke(this, new LinkedEnvoysChangedEventArgs(linkedEnvoys, reason));
        }

        /// <summary>
        /// Gets the name to store for a new envoy of the given name.
        /// </summary>
        /// <param name="name">The requested name.</param>
        /// <param name="scopeRequirement">How unique the name must be.</param>
        /// <returns>The name to store.</returns>
        protected virtual QualifiedName GetStorageName(QualifiedName name, NameUniqueness scopeRequirement)
        {
            return name;
        }

        /// <summary>
        /// Makes a copy of this envoy for a new parent envoy.
        /// </summary>
        /// <param name="newParent">The new parent.</param>
        /// <returns>The copy, or null when the envoy is not copied.</returns>
        protected virtual Envoy DuplicateEnvoy(Envoy newParent)
        {
            return null;
        }

        /// <summary>
        /// Calculates the name by which links refer to this envoy.
        /// </summary>
        /// <returns>The name.</returns>
        internal virtual string CalculateLinkReferenceName()
        {
            return MakeRelativeDependencyName().ToString();
        }

        /// <summary>
        /// Gets the keywords the envoy adds to the services bound to it.
        /// </summary>
        /// <returns>The keywords.</returns>
        internal virtual IEnumerable<BindingKeyword> GetEnvoyKeywords()
        {
            return Enumerable.Empty<BindingKeyword>();
        }

        /// <summary>
        /// Binds the services of the envoy: those of the host's envoy service factories whose keywords the envoy has.
        /// </summary>
        internal void BindServices()
        {
            if (_servicesBound || !Rooted || Host == null)
            {
                return;
            }
            _servicesBound = true;
            BindFactories(false);
            // Services bound to an envoy whose definition is already loaded are told so at once.
            if (ReferenceDefinition != null)
            {
                NotifyModelLoaded();
            }
        }

        /// <summary>
        /// Tells the bound services that the envoy's definition loaded (services bound later are told as they bind). The
        /// factories marked BindOnLoaded bind now, the first time; their services stay bound when the definition closes.
        /// </summary>
        internal void NotifyModelLoaded()
        {
            if (_servicesBound && !_loadedServicesBound)
            {
                _loadedServicesBound = true;
                BindFactories(true);
            }
            ActiveServices.ToList().ForEach(service => service.ModelLoaded());
        }

        private List<EnvoyService> BindFactories(bool bindOnLoaded)
        {
            // Only the factories marked ImmediateBind (or BindOnTargeted) bind now, all before any attaches, so one that looks
            // up another in OnAttached finds it, in whatever order the composition hands the factories; the others bind and
            // attach when their service is first asked for (QueryService). A factory (by its type) that bound a service is
            // not asked again.
            var outerExports = _bindingExports;
            var outerImmediate = _boundImmediateServices;
            var bound = _boundImmediateServices = new List<EnvoyService>();
            _bindingExports = EnvoyServiceFactories.GetFactories(Host, FullBindingKeywords, bindOnLoaded).ToList();
            _lazyExports.AddRange(_bindingExports.Where(export => !EnvoyServiceFactories.IsImmediateBind(export.Metadata)));
            try
            {
                // A factory that refused while the others were unbound (one whose binding asks the envoy for another of its
                // services, as a target's type notification factory asks whether the envoy scopes a target) is asked once
                // more with them in place.
                for (var pass = 0; pass < 2; pass++)
                {
                    var count = _services.Count;
                    _bindingExports.Where(export => EnvoyServiceFactories.IsImmediateBind(export.Metadata)).ToList().ForEach(BindFactory);
                    if (_services.Count == count)
                    {
                        break;
                    }
                }
            }
            finally
            {
                _bindingExports = outerExports;
                _boundImmediateServices = outerImmediate;
            }
            var wasBinding = _bindingServices;
            _bindingServices = true;
            try
            {
                bound.ForEach(AttachBoundService);
            }
            finally
            {
                _bindingServices = wasBinding;
            }
            return bound;
        }

        private void BindFactory(Lazy<IEnvoyServiceFactory, IDictionary<string, object>> export)
        {
            var factoryType = export.Value.GetType();
            if (!_boundFactoryTypes.Add(factoryType))
            {
                return;
            }
            var service = export.Value.BindToEnvoy(this);
            if (service == null)
            {
                _boundFactoryTypes.Remove(factoryType);
                return;
            }
            _services.Add(service);
            _unattachedServices.Add(service);
            if (EnvoyServiceFactories.IsImmediateBind(export.Metadata))
            {
                _boundImmediateServices.Add(service);
            }
        }

        private void AttachQueriedService(EnvoyService service)
        {
            if (!_unattachedServices.Contains(service))
            {
                return;
            }
            AttachBoundService(service);
            // One attached after the envoy told its services that the definition loaded is told so too (one attached while
            // the services bind is told with them).
            if (ReferenceDefinition != null && _loadedServicesBound && !_bindingServices)
            {
                service.ModelLoaded();
            }
        }

        private void AttachBoundService(EnvoyService service)
        {
            if (_unattachedServices.Remove(service))
            {
                service.Attach(this);
            }
        }

        /// <summary>
        /// Tells the bound services that the envoy's definition is closing.
        /// </summary>
        internal void NotifyModelClosing()
        {
            ActiveServices.ToList().ForEach(service => service.ModelClosing());
        }

        /// <summary>
        /// Tells the bound services, one after another, that the envoy's definition is about to be written to its storage.
        /// </summary>
        /// <returns>The task of their preparations.</returns>
        internal async System.Threading.Tasks.Task NotifyModelSavingAsync()
        {
            foreach (var service in ActiveServices.ToList())
            {
                await service.ModelSavingAsync();
            }
        }

        /// <summary>
        /// Tells the bound services that the envoy's definition was closed.
        /// </summary>
        internal void NotifyModelClosed()
        {
            ActiveServices.ToList().ForEach(service => service.ModelClosed());
        }

        /// <summary>
        /// Drops the bound services, to be bound again by the envoy's current keywords.
        /// </summary>
        internal void RebindServices()
        {
            if (!_servicesBound)
            {
                return;
            }
            UnbindServices();
            BindServices();
        }

        private void UnbindServices()
        {
            var services = _services.ToList();
            _services.Clear();
            _boundFactoryTypes.Clear();
            _lazyExports.Clear();
            foreach (var service in services)
            {
                // A service that never attached (the binding stopped before its turn) has nothing to detach.
                if (_unattachedServices.Remove(service))
                {
                    continue;
                }
                if (ReferenceDefinition != null)
                {
                    service.ModelClosing();
                    service.ModelClosed();
                }
                service.Detaching();
                service.Detach();
            }
            // Only once all are detached: a service that looks up another while it closes (the compiler service, its
            // file's service) would else bind them again, and get back from the registry one still to be detached.
            _servicesBound = _loadedServicesBound = false;
        }

        /// <summary>
        /// Gets the keywords the envoy will have under a new ancestor.
        /// </summary>
        /// <param name="currentAncestor">The current ancestor.</param>
        /// <param name="newAncestor">The new ancestor.</param>
        /// <returns>The keywords.</returns>
        internal virtual IEnumerable<BindingKeyword> GetEnvoyKeywordsForNewAncestor(Element currentAncestor, Element newAncestor)
        {
            return Enumerable.Empty<BindingKeyword>();
        }

        /// <inheritdoc />
        private protected override void OnAttachingToTree(IElementServices services)
        {
            base.OnAttachingToTree(services);
            Project?.AddLinkedEnvoy(this);
            ParentScope?.Linker.ScopeChanged();
        }

        /// <inheritdoc />
        private protected override void OnDetachingFromTree(IElementServices services)
        {
            Detaching?.Invoke(this, EventArgs.Empty);
            Project?.RemoveLinkedEnvoy(this);
            UnbindServices();
            base.OnDetachingFromTree(services);
            services.Scope?.Linker.ScopeChanged();
        }

        /// <summary>The documentation of one envoy: its type's, named by the envoy.</summary>
        private sealed class InstanceDocumentation : IDocumentation
        {
            private readonly IDocumentation _typeDocumentation;

            public InstanceDocumentation(IDocumentation typeDocumentation, string instanceName)
            {
                _typeDocumentation = typeDocumentation;
                InstanceName = instanceName;
            }

            public string Name => _typeDocumentation?.Name;

            public string Description => _typeDocumentation?.Description;

            public string InstanceName { get; }
        }
    }
}
