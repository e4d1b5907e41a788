using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A project item: it stands for a definition (loaded or not) by its qualified name, carries the services bound to
    /// it, and owns the envoys of its scope. Envoys that stand for the same definition share a link identifier.
    /// </summary>
    public abstract class Envoy : Content
    {
        private readonly List<IDependencyTargetExportChanged> _observers = new List<IDependencyTargetExportChanged>();
        private QualifiedName _name = QualifiedName.Empty;
        private OwnerComponentCollection _components;
        private bool _persistent = true;

        /// <summary>Raised when the envoys linked to this one change.</summary>
        public event EventHandler<LinkedEnvoysChangedEventArgs> LinkedEnvoysChangedEvent;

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
                    _name = newValue;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Name), oldValue, newValue, (v, _) => _name = v);
                    Project?.UpdateLinkedEnvoyName(LinkId, newValue);
                }
            }
        }

        /// <summary>
        /// Gets the identifier shared by the envoys that stand for the same definition (its storage path when it has
        /// one, else its identifier).
        /// </summary>
        public virtual string LinkId => Identifier.ToString();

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
                keywords.AddRange(GetEnvoyKeywords().Where(keyword => !keywords.Contains(keyword)));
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
        /// Removes the envoy from its owner (and so from the project).
        /// </summary>
        public void RemoveFromProject()
        {
            Owner?.RemoveComponent(this);
        }

        /// <summary>
        /// Adds an observer told when the exports of the envoy's definition change.
        /// </summary>
        /// <param name="observer">The observer.</param>
        public void AddObserver(IDependencyTargetExportChanged observer)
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
        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
            _observers.Remove(observer);
        }

        /// <summary>Gets the observers of the envoy's exports.</summary>
        public IEnumerable<IDependencyTargetExportChanged> Observers => _observers.ToList();

        /// <summary>
        /// Gets the absolute name of the envoy: the names of its owning envoys and its own, from the project down.
        /// </summary>
        /// <returns>The name, which starts with an empty identifier.</returns>
        public QualifiedName MakeAbsoluteQualifiedName()
        {
            var identifiers = new List<string>();
            for (Element element = this; element != null && !(element is Project); element = element.Owner)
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
        internal void OnLinkedEnvoysChanged(IEnumerable<Envoy> linkedEnvoys, LinkedEnvoyChangedReason reason)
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
        }

        /// <inheritdoc />
        private protected override void OnDetachingFromTree(IElementServices services)
        {
            Project?.RemoveLinkedEnvoy(this);
            base.OnDetachingFromTree(services);
        }
    }
}
