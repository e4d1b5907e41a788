using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    // Written new (declared in no part): the abstract base of the system diagram's definitions (the system design,
    // the system management and the live system documents), with only the members their callers use. Its root
    // diagram holds the document's contents; the content manager maps each system model content to the document
    // contents that show it (the callers find it as the contents' ancestor that is an ISystemDocumentContentManager).
    // Its system model facade is made as the shared resource collection's is (the facade factory bound to the model
    // definition type, over the definition's envoy superimposition container); its hardware matchmaker controller comes
    // from the controller factory bound to the model definition type, with the definition as its observer.

    /// <summary>
    /// The definition of a system diagram document: a diagram of hardware and software whose wires are cables.
    /// </summary>
    public abstract class SystemDiagramDefinition : DiagramDefinition, ISystemDocumentContentManager,
        ISystemModelFacadeProvider<IEnvoyFacade>, IHardwareMatchmakerProvider, IMatchedHardwareUpdateObserver
    {
        /// <summary>
        /// The name of the property notification raised when the hardware matches of the document change.
        /// </summary>
        public const string HardwareMatchesChangedPropertyName = "HardwareMatchesChanged";

        private readonly Lazy<IEnvoyFacade> _facade;
        private IHardwareMatchmakerController _hardwareMatchmakerController;

        /// <summary>
        /// The XML namespace of the system diagram's elements.
        /// </summary>
        public const string SystemDiagramXmlNamespace = SystemDiagramNamespaceSchema.ParsableNamespaceName;

        /// <summary>
        /// The keyword of the system diagram definition (its model definition type, the one the services and rules
        /// bind to); it also qualifies the diagram's icon metadata keys.
        /// </summary>
        public const string KeywordName = "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition";

        /// <summary>
        /// The opacity decorations (arrows, documentation nodes) are shown at when the diagram makes them visible by
        /// itself (a decoration created while they were hidden); placing a decoration shows them fully opaque.
        /// </summary>
        public const double DecorationsOpacityDefaultValue = 0.5;

        /// <summary>Whether the diagram's decorations are shown (saved with the definition).</summary>
        public static readonly PropertySymbol DecorationsAreVisibleProperty = ExposeStaticProperty<SystemDiagramDefinition>(
            nameof(DecorationsAreVisible), d => d.DecorationsAreVisible, (d, v) => d._decorationsAreVisible = (bool)v,
            PropertySerializers.BooleanSerializer, true);

        /// <summary>The opacity of the diagram's decorations (saved with the definition).</summary>
        public static readonly PropertySymbol DecorationsOpacityProperty = ExposeStaticProperty<SystemDiagramDefinition>(
            nameof(DecorationsOpacity), d => d.DecorationsOpacity, (d, v) => d._decorationsOpacity = (double)v,
            PropertySerializers.DoubleSerializer, DecorationsOpacityDefaultValue);

        /// <summary>
        /// Gets or sets how the alias names of the diagram's contents are set; the document that opens the definition
        /// chooses (renamed with refactoring in a system design, without in a live system).
        /// </summary>
        internal IAsyncSymbolValueSetter<string> AliasNameSetter { get; set; }

        private bool _decorationsAreVisible = true;
        private double _decorationsOpacity = DecorationsOpacityDefaultValue;

        /// <summary>
        /// Gets or sets whether the diagram's decorations are shown; a change is undoable.
        /// </summary>
        public bool DecorationsAreVisible
        {
            get => _decorationsAreVisible;
            set
            {
                if (_decorationsAreVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DecorationsAreVisible), _decorationsAreVisible, value,
                        (v, _) => _decorationsAreVisible = v, TransactionHints.Visual);
                    _decorationsAreVisible = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the opacity of the diagram's decorations; a change is undoable.
        /// </summary>
        public double DecorationsOpacity
        {
            get => _decorationsOpacity;
            set
            {
                if (_decorationsOpacity != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DecorationsOpacity), _decorationsOpacity, value,
                        (v, _) => _decorationsOpacity = v, TransactionHints.Visual);
                    _decorationsOpacity = value;
                }
            }
        }

        private SystemDesignerContentManager _contentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDiagramDefinition"/> class.
        /// </summary>
        /// <param name="host">The composition host.</param>
        protected SystemDiagramDefinition(ICompositionHost host)
        {
            SetSuperimpositionContainer(new EnvoySuperimpositionContainer());
            // Made on first use: a parsed container replaces the one set here first.
            _facade = new Lazy<IEnvoyFacade>(() => FacadeFactory.CreateFacade(
                ModelDefinitionType,
                Components.OfType<IEnvoySuperimpositionContainer>().Single(),
                host));
        }

        /// <summary>Gets the facade over the system model the document shows.</summary>
        public IEnvoyFacade SystemModelFacade => _facade.Value;

        /// <summary>
        /// Sets a value on a content in one transaction and deploys the change to the content's hardware (the update
        /// deployers of the live system and the system design documents). When the deployment fails,
        /// <paramref name="onFirstTransactionFailure"/> is handed the transaction that set the value, to undo it.
        /// </summary>
        protected async System.Threading.Tasks.Task<ResourceChangeDeploymentResult> SetValueOnContentAndDeployAsync<T>(
            ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value, Action<ICompletedTransaction> onFirstTransactionFailure)
        {
            var oldValue = content.GetValueOrProvidedSymbolDefault(symbol);
            ICompletedTransaction transaction;
            using (var activeTransaction = SystemModelFacade.TransactionManager.BeginTransaction("Set " + symbol.Name, TransactionPurpose.User))
            {
                SystemModelFacade.SetValue(content, symbol, value);
                transaction = activeTransaction.Commit();
            }

            var discoveryContent = content.GetMatchingDiscoveryContentOrSelf();
            var changeDescriptor = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.Modify)
                .WithContent(discoveryContent)
                .WithSymbolValueChange(symbol, oldValue, value)
                .Build();
            ResourceChangeDeploymentResult result;
            using (DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent))
            {
                result = await Host.GetSharedExportedValue<IDeploymentManager>().DeployResourceChangesAsync(
                    DiscoveryUtilities.GetPersistentSystemIdForContent(discoveryContent),
                    changeDescriptor,
                    ResourceDependencyMode.FailIfDependenciesExist);
            }
            if (result.Failed)
            {
                onFirstTransactionFailure?.Invoke(transaction);
            }
            return result;
        }

        /// <summary>Gets the controller matching the document's hardware with the discovered hardware, once attached.</summary>
        internal IHardwareMatchmakerController HardwareMatchmakerController => _hardwareMatchmakerController;

        /// <inheritdoc />
        public IHardwareMatchmaker Matchmaker => _hardwareMatchmakerController?.HardwareMatchmaker;

        /// <inheritdoc />
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();
            var name = ModelDefinitionType.ToString();
            var factory = Host?.GetExports<IHardwareMatchmakerControllerFactory, IDictionary<string, object>>()
                .FirstOrDefault(export => MetadataStrings(export.Metadata, "BindsToKeywords")
                    .Any(bound => BindingKeyword.Parse(bound).ToString() == name));
            _hardwareMatchmakerController = factory?.Value.Create(SystemModelFacade, this);
        }

        /// <summary>
        /// Registers the hardware matchmaker controller for the discovered hardware's updates when it isn't yet (a
        /// document loaded in the background, or one whose matching was off); <see cref="OnDetaching"/> removes the
        /// handler again.
        /// </summary>
        protected void AddDetachingHandlerIfNeeded()
        {
            _hardwareMatchmakerController?.EnsureRegisteredForEvents();
        }

        /// <summary>
        /// Adds the system diagram's filtered rules: the exported rules that bind to its model definition type run in one
        /// composited master rule over the system model's transaction caches (the live system and system management
        /// definitions register their layout rule in it), as the shared resource collection's do.
        /// </summary>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);
            var systemRule = new CompositedMasterFilteredRule(Host, ModelDefinitionType);
            systemRule.RegisterFactory(new SuperimpositionFilteredTransactionCacheFactory(SystemModelFacade));
            systemRule.RegisterFactory(new SuperimpositionOwnerChangeFilteredTransactionCacheFactory(SystemModelFacade));
            systemRule.RegisterFactory(new SystemModelOwnerChangeFilteredTransactionCacheFactory());
            systemRule.RegisterRule(new CableWireUpdateSystemModelContentRule(this));
            systemRule.RegisterRule(new CustomContentRegenerationRule(SystemModelFacade, this));
            systemRule.RegisterRule(new PreventIconViewInsideChassisRule(this));
            systemRule.RegisterRule(new SystemDocumentContentCreationRule(this));
            rules.Add(systemRule);
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            _hardwareMatchmakerController?.OnDetaching();
            _hardwareMatchmakerController = null;
            base.OnDetaching();
        }

        /// <inheritdoc />
        void IMatchedHardwareUpdateObserver.OnHardwareMatchStateUpdated(MatchedHardwareUpdateSources updateSources, bool matchesChanged)
        {
            if (matchesChanged)
            {
                RaisePropertyChanged(HardwareMatchesChangedPropertyName);
            }
        }

        /// <inheritdoc />
        void IMatchedHardwareUpdateObserver.OnMatchedDiscoveryContentSymbolChanged()
        {
            RaisePropertyChanged(HardwareMatchesChangedPropertyName);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // A parsed container replaces the one the constructor set.
            if (component is EnvoySuperimpositionContainer container)
            {
                SetSuperimpositionContainer(container);
                return;
            }
            base.AddParsedComponent(component);
        }

        /// <summary>Gets the strings of a metadata entry (one string, or the strings of an array).</summary>
        private static IEnumerable<string> MetadataStrings(IDictionary<string, object> metadata, string key)
        {
            if (metadata == null || !metadata.TryGetValue(key, out var value) || value == null)
            {
                return Enumerable.Empty<string>();
            }
            return value is string text ? new[] { text } : (value as IEnumerable)?.Cast<object>().Select(item => item?.ToString()).Where(item => item != null) ?? Enumerable.Empty<string>();
        }

        private void SetSuperimpositionContainer(EnvoySuperimpositionContainer container)
        {
            foreach (var item in Components.OfType<EnvoySuperimpositionContainer>().ToArray())
            {
                RemoveComponent(item);
            }
            AddComponent(container);
        }

        /// <summary>Gets the wiring behavior the definition's diagrams use, made on first use.</summary>
        protected virtual Lazy<IWiringBehavior> DefaultWiringBehavior { get; } = new Lazy<IWiringBehavior>(() => new ManhattanWiringBehavior());

        /// <inheritdoc />
        public override IWiringBehavior WiringBehavior => DefaultWiringBehavior.Value;

        /// <summary>Gets the data source of the document's table view.</summary>
        internal abstract SystemDocumentSctDataSource SctDataSource { get; }

        /// <summary>Gets the filters that choose the processes offered for the document.</summary>
        public virtual IEnumerable<IProcessFactoryFilter> Filters => Enumerable.Empty<IProcessFactoryFilter>();

        /// <summary>Gets or sets whether the document matches its hardware with the hardware discovered.</summary>
        public virtual bool HardwareMatchingEnabled { get; set; }

        /// <summary>Gets whether the document's hardware contents are managed by the system itself.</summary>
        internal virtual bool HardwareContentsAutoManaged => false;

        /// <summary>Gets or sets how the document is laid out and shown when it is next opened.</summary>
        internal SystemDiagramInitializeFormatOptions DocumentFormatOptions { get; set; }

        /// <summary>Gets the diagram that holds the document's contents (the first of its components that is one).</summary>
        public SystemDiagramRootDiagram RootDiagram => Components.OfType<SystemDiagramRootDiagram>().FirstOrDefault();

        /// <summary>Gets or sets whether contents are shown as stacked tree nodes (rows) rather than on a diagram.</summary>
        public bool UseStackedTreeNodes
        {
            get => ContentManager.UseStackedTreeNodes;
            set => ContentManager.UseStackedTreeNodes = value;
        }

        private SystemDesignerContentManager ContentManager => _contentManager ??= new SystemDesignerContentManager(
            new TransactedOneToManyDictionary<Content, Content>(this), RootDiagram, new SystemHardwarePropertyMover());

        /// <summary>
        /// Makes a definition of the given type for the composition host the element is created with, and initializes it.
        /// </summary>
        /// <typeparam name="T">The definition type; it has a public constructor taking the host.</typeparam>
        /// <param name="elementCreateInfo">How the definition is created.</param>
        /// <returns>The definition.</returns>
        protected static T Create<T>(IElementCreateInfo elementCreateInfo)
            where T : SystemDiagramDefinition
        {
            var definition = (T)Activator.CreateInstance(typeof(T), elementCreateInfo.Host);
            definition.Initialize(elementCreateInfo);
            return definition;
        }

        /// <summary>A new definition gets its root diagram; a parsed one reads it.</summary>
        /// <param name="info">How the definition is created.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (!info.ForParse && RootDiagram == null)
            {
                InsertComponentOfType<SystemDiagramRootDiagram>(0, SystemDiagramRootDiagram.Create(ElementCreateInfo.ForNew));
            }
        }

        /// <inheritdoc />
        public bool TryGetSystemDocumentContent(ISystemModelContent content, out IEnumerable<ISystemDocumentContent> documentModelContents) =>
            ContentManager.TryGetSystemDocumentContent(content, out documentModelContents);

        /// <inheritdoc />
        public IEnumerable<ISystemDocumentContent> CreateAndAddSystemDocumentContent(ISystemModelContent content) =>
            ContentManager.CreateAndAddSystemDocumentContent(content);

        /// <inheritdoc />
        public void RemoveSystemDocumentContent(ISystemModelContent content, IProcess oldParent) =>
            ContentManager.RemoveSystemDocumentContent(content, oldParent);

        /// <inheritdoc />
        public void MoveSystemDocumentContent(ISystemModelContent content, IProcess oldOwner, IProcess newOwner) =>
            ContentManager.MoveSystemDocumentContent(content, oldOwner, newOwner);

        /// <inheritdoc />
        public void AddMapping(ISystemModelContent content, ISystemDocumentContent systemDocumentContent) =>
            ContentManager.AddMapping(content, systemDocumentContent);

        /// <summary>Removes the mapping of a system model content to one document content that shows it.</summary>
        /// <param name="systemModelContent">The system model content.</param>
        /// <param name="systemDocumentContent">The document content.</param>
        public void RemoveMapping(ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent) =>
            ContentManager.RemoveMapping(systemModelContent, systemDocumentContent);
    }
}
