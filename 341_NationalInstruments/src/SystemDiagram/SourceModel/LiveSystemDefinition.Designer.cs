using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using Foundation;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.Restricted.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines the System Management definition content.
    /// </summary>
    [Export(typeof(LiveSystemDefinition))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{946AF6F1-4E37-40D2-9F70-E798F17D54F4}")]
    [Preserve(AllMembers = true)]
    internal sealed class LiveSystemDefinition : SystemDiagramDefinition, ISystemModelContentUpdateDeployer
	{
        private SystemDocumentSctDataSource _sctDataSource;
        private bool _needToDropDiscoveredSystem = true;

        #region Definition Type
        /// <summary>
        /// The model name of the System Management Diagram.
        /// </summary>
        public const string ModelNameString = "SystemManagementDefinition";

        /// <summary>
        /// The model definition type of the System Management Diagram.
        /// </summary>
        public const string ModelDefinitionTypeString = ModelNameString;

        /// <summary>
        /// Binding keyword for ModelDefinitionType.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeString);
        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override Lazy<IWiringBehavior> DefaultWiringBehavior { get; } = new Lazy<IWiringBehavior>(() => new LiveSystemCableWiringBehavior());

        /// <inheritdoc />
        [ImportingConstructor]
        public LiveSystemDefinition(ICompositionHost host)
            : base(host)
        {
            UseStackedTreeNodes = true;
        }

        /// <summary>
        /// The XML factory method for the LiveSystemDefinition.
        /// </summary>
        /// <param name="elementCreateInfo">Info about the Definition being parsed.</param>
        /// <returns>The parsed object.</returns>
        [ExportDefinitionFactory(ModelNameString)]
        [XmlParserFactoryMethod(ModelNameString, SystemDesignerConstants.ModelXmlNamespace)]
        public static LiveSystemDefinition Create(IElementCreateInfo elementCreateInfo) => Create<LiveSystemDefinition>(elementCreateInfo);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ModelNameString, SystemDesignerConstants.ModelXmlNamespace);

        /// <inheritdoc />
        public override BindingKeyword ModelDefinitionType => ModelDefinitionTypeKeyword;

        /// <inheritdoc />
        internal override SystemDocumentSctDataSource SctDataSource => _sctDataSource ??= new LiveSystemSctDataSource(this);

        /// <inheritdoc />
        public override IEnumerable<IProcessFactoryFilter> Filters
        {
            get { yield return new LiveSystemProcessFactoryFilter(); }
        }

        /// <inheritdoc />
        /// <exception cref="InvalidOperationException">When set.</exception>
        public override bool HardwareMatchingEnabled
        {
            get => true;
            set => throw new InvalidOperationException("Hardware matching state configuration is not supported on the LiveSystemDefinition.");
        }

        /// <inheritdoc />
        internal override bool HardwareContentsAutoManaged => true;

        #endregion

        /// <summary>
        /// Finds the Live System Envoy inside a particular project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The live system envoy, null if none was found.</returns>
        public static Envoy FindLiveSystem(Project project) =>
            project.Envoys.FirstOrDefault(e => e.ModelDefinitionType == ModelDefinitionTypeString);

        /// <summary>
        /// Finds or Creates the Live System Envoy inside a particular project.
        /// </summary>
        /// <param name="project">The project to add the live system in.</param>
        /// <returns>The live system envoy, null if none was found.</returns>
        public static Envoy FindOrCreateLiveSystem(Project project) => FindLiveSystem(project) ?? CreateLiveSystem(project);

        /// <summary>
        /// Finds the Live System Envoy inside a particular project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The live system definition, null if none was found.</returns>
        internal static LiveSystemDefinition FindLiveSystemDefinition(Project project) =>
            (LiveSystemDefinition)(FindLiveSystem(project)?.ReferenceDefinition);

        Task<ResourceChangeDeploymentResult> ISystemModelContentUpdateDeployer.DeploySymbolValueUpdateAsync<T>(
            ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            if (DiscoveryUtilities.GetDiscoveryAddress(content) == null)
            {
                return Task.FromResult<ResourceChangeDeploymentResult>(new ResourceChangeDeploymentResult(-1, LocalizedStrings.DeploymentResultMessage_UpdateNotSupported, Enumerable.Empty<IProcess>()));
            }

            var wasOverridden = SystemModelFacade.IsCatalogValueOverridden(content, symbol);
            var oldValue = content.GetValueOrProvidedSymbolDefault(symbol);

            Action<ICompletedTransaction> onFirstTransactionFailure = _ => HandleDeploymentFailure(content, symbol, wasOverridden, oldValue);

            return SetValueOnContentAndDeployAsync(content, symbol, value, onFirstTransactionFailure);
        }

        /// <summary>
        /// Revert back to the symbol's value if we cannot write changes to the live system.
        /// </summary>
        /// <typeparam name="T">The data type of the symbol.</typeparam>
        /// <param name="content">The element the symbol resides on.</param>
        /// <param name="symbol">The symbol that failed to commit.</param>
        /// <param name="wasOverridden">Was the symbol overridden before the first transaction.</param>
        /// <param name="oldValue">The previous value of the symbol.</param>
        private void HandleDeploymentFailure<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, bool wasOverridden, T oldValue)
        {
            SystemModelFacade.TransactionManager.TransactTopLevel(
                "Setting symbol to previous value",
                TransactionPurpose.System,
                () =>
                {
                    if (wasOverridden)
                    {
                        SystemModelFacade.SetValue(content, symbol, oldValue);
                    }
                    else
                    {
                        SystemModelFacade.ResetToCatalogValue(content, symbol);
                    }
                });
        }

        private static Envoy CreateLiveSystem(Project project)
        {
            Envoy temp;
            using (var transaction = project.TransactionManager.BeginTransaction("Create the Live System.", TransactionPurpose.System))
            {
                var fileTypeMgr = project.Host.GetSharedExportedValue<IFileTypeManager>();
                var typeInfo = fileTypeMgr.GetFileTypeAndInfo(ModelDefinitionTypeKeyword);
                var fileType = typeInfo.Value;

                var envoyCreateInfo = EnvoyCreateInfo.CreateForNew(ModelDefinitionTypeKeyword, LocalizedStrings.LiveSystemDocumentName);
                envoyCreateInfo.Uniqueness = NameUniqueness.NameAndModelDefinitionType;
                temp = fileType.AddNewEnvoy(project, envoyCreateInfo).Envoy;
                transaction.CommitAndDiscardUnsafely();
            }

            return temp;
        }

        /// <summary>
        /// Drop the system discovered by the <see cref="DiscoveryCatalog"/> on top of <see cref="LiveSystemDefinition"/>.
        /// </summary>
        public void DropDiscoveredSystemIfNeeded()
        {
            if (!_needToDropDiscoveredSystem)
            {
                return;
            }

            _needToDropDiscoveredSystem = false;
            var discoveryCatalog = (DiscoveryCatalog)Host.GetSharedExportedValue<IDiscoveryCatalog>();

            if (discoveryCatalog.Hardware.Any())
            {
                using (var transaction = TransactionManager.BeginTransaction("Drop discovered system", TransactionPurpose.System))
                {
                    discoveryCatalog.PlaceDiscoveredContents(
                        discoveryCatalog.Hardware,
                        DocumentModelUtilities.FindSystemModelFacade(this),
                        true);
                    transaction.Commit();
                }
            }
            else
            {
                HardwareMatchmakerController?.EnsureRegisteredForEvents();
            }
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            DocumentFormatOptions |= SystemDiagramInitializeFormatOptions.PanToDefaultPadding;
        }

        /// <inheritdoc />
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();

            // We need to discard any edits that people make to the live system, because they are deployed live when
            // they happen. We don't want users to think that canceling the edit went through, when it already modified
            // their target system.
            TransactionManager.DiscardTransactionsOnCommit = true;

            // We don't use background transactions on the client today, so prevent this Def from using background
            // transactions in the future, since they should never be needed on the live system definition.
            TransactionManager.BackgroundEditsAllowed = false;
        }

        /// <inheritdoc />
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options) =>
            Enumerable.Empty<Element>();

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISystemFilterManager) &&
                NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                return HardwareMatchmakerController.QueryService<T>();
            }

            return base.QueryService<T>();
        }

        /// <inheritdoc />
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            base.CreateBatchRules(rules);
            if (SystemDiagramFeatureVisibility.IsActivated(Host))
            {
                var wrapperRule = rules.OfType<CompositedMasterFilteredRule>().First();
                var layoutProvider = Host.GetSharedExportedValue<ISystemDiagramLayoutProvider>();
                wrapperRule.RegisterRule(new DiscoveredHardwareLayoutRule(this, layoutProvider));
                rules.Add(new LabelBatchRule());
            }
        }

	    /// <inheritdoc />
        protected override void OnSourceFileBackgroundLoadComplete()
        {
            // To handle updates to the live system when matchmaking is off or we just switched to multiple systems.
            AddDetachingHandlerIfNeeded();
        }
    }
}
