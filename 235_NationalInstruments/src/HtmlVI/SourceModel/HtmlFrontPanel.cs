using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using HtmlAgilityPack;
using NationalInstruments.Compiler;
using NationalInstruments.HtmlVI.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.Dfir;
using NationalInstruments.FeatureToggles;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.WebServer;
using NationalInstruments.WebServer;
using JsonObject = System.Json.JsonObject;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using HtmlAttributeCollection = NationalInstruments.SourceModel.HtmlAttributeCollection;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using HtmlFrontPanelLocation = NationalInstruments.PanelCommon.SourceModel.HtmlFrontPanelLocation;

namespace NationalInstruments.HtmlVI.SourceModel
{
    /// <summary>
    /// A front panel that will be rendered in HTML.
    /// </summary>
    public class HtmlFrontPanel : FrontPanel, IHtmlGenerationRoot, IUpdateFromHtml
    {
        private readonly Lazy<IPanelLayoutService> _flexiblePanelLayoutService;
        private readonly HtmlFrontPanelTargetImplementation _targetImplementation;

        /// <inheritdoc />
        internal override FrontPanelTargetImplementation TargetImplementation => _targetImplementation;
        /// <summary>
        /// Together with ParsableNamespaceName this forms the XML identity used by both
        /// XmlElementName and the Create factory attribute. The two must stay in step for saved
        /// panels to load.
        /// </summary>
        private const string ElementName = "HtmlFrontPanel";
        private const string ParsableNamespaceName = "http://www.ni.com/NationalInstruments.LabVIEW.HtmlVI";
        private static readonly string RootPage;
        private const string RootPageTemplatePath = "NationalInstruments.LabVIEW.HtmlVI.Resources.Templates.FP.htmt"; // "FP.htmt" is where the main template is.
        /// <summary>
        /// Namespace of "extras" element and these elements are only generated in static hosting.
        /// </summary>
        public const string ExtrasName = "Extras";
        /// <summary>
        /// Default padding around the panel.
        /// </summary>
        public const int DefaultPadding = 30;

        /// <summary>
        /// Symbol to access the updated root page.
        /// </summary>
        public static readonly PropertySymbol UpdatedRootPageSymbol;

        /// <summary>
        /// Symbol to access extras.
        /// </summary>
        public static readonly PropertySymbol ExtrasSymbol;

        #region NationalInstruments.SourceModel.IHtmlGenerationRoot

        HtmlGenerator IHtmlGenerationRoot.CreateHtmlGenerator(UIModel uiModel, IHtmlGeneratorProvider htmlGeneratorProvider)
        {
            // The panel uses the provider's generator directly. Every other model is wrapped so
            // that its user-defined extras are emitted after the base data.
            return uiModel == this
                    ? htmlGeneratorProvider.HtmlGenerator
                    : new HtmlFrontPanelControlHtmlGenerator(htmlGeneratorProvider.HtmlGenerator);
        }

        #endregion

        /// <summary>
        /// Unique identifier used by the palette to uniquely locate the specific element being dropped.
        /// </summary>
        /// <returns>String that represents a unique ID for this element.</returns>
        public override string PaletteIdentifier => "HtmlPanel";

        /// <summary>
        /// HtmlFrontPanel is currently lacking all of the machinery to support control definitions.
        /// Return false here so that the UI does not allow you to save those controls as definitions.
        /// </summary>
        public override bool SupportsControlDefinitions => false;

        private string _source;

        /// <summary>
        /// FP as HTML.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set
            {
                // Equal values leave the field alone, but the change event below still fires on
                // every assignment. Listeners must tolerate repeat notifications.
                if (value != Source)
                {
                    _source = value;
                }
                OnSourcePropertyChanged();
            }
        }

        /// <summary>
        /// Event that will be triggered when <see cref="Source"/> is set.
        /// </summary>
        public event EventHandler SourcePropertyChanged;

        /// <summary>
        /// Triggers <see cref="SourcePropertyChanged"/> event.
        /// </summary>
        protected virtual void OnSourcePropertyChanged()
        {
            SourcePropertyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This uses the layout system value to determine if an HTML FP should be fixed size or not
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                // Fixed size follows the layout system: only absolute layout counts as fixed.
                return this.IsAbsoluteLayout();
            }
        }

        /// <summary>
        /// Root page that was updated from an exported HTML file.
        /// </summary>
        public string UpdatedRootPage
        {
            get
            {
                return ImmediateValueOrDefault<string>(UpdatedRootPageSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(UpdatedRootPageSymbol, value);
            }
        }

        /// <summary>
        /// Holds ni-control-id along with an array of strings of all User defined attributes
        /// Ni-control-id is the unique GUID that identifies each model in the collection
        /// </summary>
        public IDictionary<string, string> Extras
        {
            get { return ImmediateValueOrDefault<IDictionary<string, string>>(ExtrasSymbol); }
            set { SetOrReplaceImmediateValue(ExtrasSymbol, value); }
        }

        /// <summary>
        /// This constructor exists to address the issue where the PropertySymbolAttributes were being run on the thread pool.
        /// Workaround: Set this explicitly in the static constructor
        /// </summary>
        static HtmlFrontPanel()
        {
            // Symbols and the template are set here explicitly so they exist before any instance
            // or property access needs them.
            RootPage = EnvoyHttpContentProvider.LoadHtmlTemplate(typeof(HtmlFrontPanel), RootPageTemplatePath);
            // Default is string.Empty, which CreateDomModel treats as "use RootPage".
            UpdatedRootPageSymbol = UIModel.ExposePropertySymbol<HtmlFrontPanel>(nameof(UpdatedRootPage), string.Empty);
            // Extras defaults to null until something assigns a dictionary.
            ExtrasSymbol = UIModel.ExposePropertySymbol<HtmlFrontPanel>(ExtrasName, null);
            // Overrides the padding default for this type only, giving a thickness of 30.
            VisualModel.PaddingSymbol.OverrideMetadata(
                new SerializablePropertySymbolMetadata(new SMThickness(DefaultPadding)),
                typeof(HtmlFrontPanel)
            );
        }

        /// <summary>
        /// Default constructor of HtmlFrontPanel.
        /// </summary>
        private HtmlFrontPanel() : base()
        {
            // The flexible layout service is built on first request and then reused for the
            // panel's lifetime.
            _flexiblePanelLayoutService = new Lazy<IPanelLayoutService>(CreateFlexiblePanelLayoutService);
            _targetImplementation = new HtmlFrontPanelTargetImplementation(this);
        }

        /// <summary>
        /// Returns the name of the XML element that represents this object.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, ParsableNamespaceName);

        /// <summary>
        /// Factory method used to create instances of UIModel.
        /// </summary>
        /// <param name="elementCreateInfo">Element creation info</param>
        /// <returns>An instance of HtmlFrontPanel.</returns>
        [XmlParserFactoryMethod(ElementName, ParsableNamespaceName)]
        public static HtmlFrontPanel Create(IElementCreateInfo elementCreateInfo)
        {
            HtmlFrontPanel element = new HtmlFrontPanel();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Performs any post-construction initialization.
        /// </summary>
        /// <param name="info">The element create info.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // New panels start in BestFit at 1024 by 768.
            PanelSizeMode = PanelSizeMode.BestFit;
            Width = 1024f;
            Height = 768f;
        }

        /// <summary>
        /// Indicates whether the panel adjusts its size automatically.
        /// </summary>
        public override bool AutoAdjustSize
        {
            // Flexible layout always auto-adjusts, whatever the base class reports.
            get { return this.IsFlexibleLayout() || base.AutoAdjustSize; }
        }

        /// <summary>
        /// VI name without target and build specifications.
        /// </summary>
        private QualifiedName VINameWithoutTargetAndBuildSpec
        {
            get
            {
                Definition definition = Owner as Definition;
                // Every HTML generation path reads this, so generation fails with
                // InvalidOperationException when the panel is not owned by a Definition.
                if (definition == null)
                {
                    throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");
                }

                return QualifiedNameHelpers.AbsoluteQualifiedNameToQualifiedName(definition.AbsoluteName);
            }
        }

        /// <summary>
        /// Title of the HtmlFrontPanel.
        /// </summary>
        private string VITitle
        {
            get
            {
                Definition definition = Owner as Definition;
                // Same ownership rule as VINameWithoutTargetAndBuildSpec.
                if (definition == null)
                {
                    throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");
                }

                return definition.Title;
            }
        }

        /// <summary>
        /// A flag indicating whether a source model control within
        /// HtmlFrontPanel can provide an event that needs to be registered
        /// in the diagram.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents
        {
            get
            {
                // Descendant diagram events are offered only while the value-changed events
                // feature toggle is on.
                return HtmlControlsFeatureToggles.AreValueChangedEventsEnabled;
            }
        }

        /// <summary>
        /// Retrieves whether an event is supported in this UIModel.
        /// </summary>
        /// <param name="diagramEvent">Diagram event to check.</param>
        /// <returns>Returns true if this module supports the given event; false otherwise.</returns>
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return WebTargetEventSupport.IsEventSupportedOnWebTarget(diagramEvent);
        }

        /// <inheritdoc/>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var events = base.SetupDiagramEvents();
                
            // The online-status event is appended only when its feature toggle is on. Otherwise
            // the base list is returned unchanged.
            if (HtmlControlsFeatureToggles.IsOnlineStatusChangedEventEnabled)
            {
                events.Add(new OnlineStatusChangedDiagramEvent(this));
            }

            return events;
        }

        /// <inheritdoc />
        public override Core.BindingKeyword PanelBindingKeyword => new Core.BindingKeyword(HtmlFrontPanelConstants.PanelBindingKeywordString);

        /// <inheritdoc />
        public ICompiledPanel CreateCompiledPanel(
            ISemanticAnalysisTargetInfo semanticTargetInfo,
            bool dfirHasErrors,
            PanelIdGeneratorForRuntime idGeneratorForRuntime,
            CompileCancellationToken compileCancellationToken)
        {
            // Cancellation is checked before each lock and each expensive generation step, so a
            // cancelled compile stops between stages.
            compileCancellationToken.ThrowIfCanceled();

            HtmlFrontPanelExecutionEngine executionEngine = ExecutionEngineFromTargetKind(semanticTargetInfo.TargetKind);
            DomModel domModelEditHtml;
            DomModel readOnlyDomModel;
            string runHtml;
            string readOnlyHtml;
            QualifiedName viName;
            string viTitle;

            // Only reads of model state happen under the read lock. Serializing the DOM and
            // building the deployed page run outside it, so the lock is not held during
            // generation.
            using (AcquireModelReadLock())
            {
                compileCancellationToken.ThrowIfCanceled();

                // Create HTML templates for each service type.
                // The HTML services need an independent model and are initialized separately.
                viName = VINameWithoutTargetAndBuildSpec;
                viTitle = VITitle;
            
                // This model uses the FrontPanel location, so it gets the top-level window, static
                // resources and the web application element. The deployed run panel below is
                // derived from this same DOM.
                domModelEditHtml = CreateDomModel(this, viName, viTitle, executionEngine, HtmlFrontPanelLocation.FrontPanel, idGeneratorForRuntime);
            }

            runHtml = domModelEditHtml.Generate();
            compileCancellationToken.ThrowIfCanceled();
            using (var sideTranslator = compileCancellationToken.AllocateSystemTokenTranslator())
            {
                // The system token translator is disposed right after the deployed page is built,
                // so cancellation is observed only during this call.
                readOnlyHtml = domModelEditHtml.GenerateDeployedRunPanel(viName, LayoutSystem, sideTranslator.SystemToken);
            }

            // Build the HTML that will be read-only in the HTML Editor since we need to capture the initial state of the DOM
            // Ensure we are still in read mode
            using (AcquireModelReadLock())
            {
                compileCancellationToken.ThrowIfCanceled();

                // HtmlEditor location omits static resources and the web application element. The
                // runtime id generator is not passed here.
                readOnlyDomModel = CreateDomModel(this, viName, viTitle, executionEngine, HtmlFrontPanelLocation.HtmlEditor);
            }

            compileCancellationToken.ThrowIfCanceled();
            // Assigning Source always raises SourcePropertyChanged, even when the generated text
            // is unchanged.
            Source = readOnlyDomModel.Generate();

            return new CompiledHtmlFrontPanel(runHtml, readOnlyHtml);
        }

        /// <inheritdoc />
        public Node BuildControlReferenceDfirNode(
            StaticControlReference node,
            PluginNodeTerminalInfo terminalInfo,
            IPluginNodeDfirBuilderHelper helper)
        {
            // Find the current proxy information for the referenced control.
            bool isInUnplacedItems = node.SourceVisual.IsInUnplacedItems();
            string proxyFactoryName;
            ControlReferenceProxyTypeInformation proxyInfo = GetProxyInformationForControlModel(node.SourceVisual, out proxyFactoryName);
           
            // Find the Dfir data item symbol that the node should be tethered to.
            Dfir.DataItem internalDataItem = null;
            if (node.SourceVisual.AllBindingExpressions.Select(x => x.Value).OfType<DataItemBindingExpression>().Any())
            {
                // Only the first data item binding decides the tethered data item.
                var bindingFor = node.SourceVisual.AllBindingExpressions.Select(x => x.Value).OfType<DataItemBindingExpression>().First().DataItem;
                internalDataItem = (Dfir.DataItem)helper.TryGetMappedDfirElement(bindingFor);
            }

            // internalDataItem stays null for a control with no data item binding.
            return WebStaticControlReferenceNode.Create(null, proxyInfo, internalDataItem, proxyFactoryName, Host, node.SourceVisual.Identifier, isInUnplacedItems);
        }

        /// <inheritdoc />
        public ValriTor GetControlReferenceType(VisualModel control)
        {
            string proxyFactoryName;
            return GetProxyInformationForControlModel(control, out proxyFactoryName).ProxyValriTor;
        }

        /// <summary>
        /// Get a <see cref="ControlReferenceProxyTypeInformation"/> object containing all information 
        /// necessary to build a control reference Dfir node (or proxy type) for a particular
        /// control model.
        /// </summary>
        /// <param name="control"> The control model. </param>
        /// <param name="proxyFactoryName"> An override for the proxyFactoryName. May be null.</param>
        /// <returns>
        /// A <see cref="ControlReferenceProxyTypeInformation"/> object.
        /// </returns>
        private ControlReferenceProxyTypeInformation GetProxyInformationForControlModel(VisualModel control, out string proxyFactoryName)
        {
            var maybeControlDefinitionModel = control as IDescribeProxyFactory;
            // proxyFactoryName is null unless the control implements IDescribeProxyFactory.
            proxyFactoryName = maybeControlDefinitionModel != null ? maybeControlDefinitionModel.ProxyFactoryName : null;
            Log.AssertIsNotNull(1102657041, control, "When building Dfir node, the control reference must not point to null visual model.");
            return ControlReferenceProxyTypeInformation.GetProxyInformationForProxyKind(
                    control.ControlProxyKind,
                    control as IDescribePropertyType,
                    proxyFactoryName,
                    Host);
        }

        /// <summary>
        /// See <see cref="FrontPanel.ControlProxyKind"/>.
        /// </summary>
        public override string ControlProxyKind => "NationalInstruments.PanelRuntime.FrontPanelCanvas";

        #region Extensibility
        /// <summary>
        /// Gets the relative Uri path for this HTML front panel.
        /// Only available in the static hosting binding.
        /// </summary>
        /// <returns>The relative Uri path for this HTML front panel. </returns>
        protected virtual Uri GetRelativeUriPathForVI()
        {
            // Owner must be a Definition, or this cast throws InvalidCastException.
            return new Uri(WebServerUrlUtilities.RelativeUriPathFromQualifiedName(VIWebServerUrlHelpers.GetQualifiedNameWithNamespaces(((Definition)Owner).ReferencingEnvoy), true), UriKind.Relative);
        }

        #endregion

        /// <summary>
        /// Get the type of HtmlFrontPanel execution engine that will execute this HtmlFrontpanel at runtime based on the deployment target.
        /// </summary>
        /// <param name="targetKind">target kind for the compile.</param>
        /// <returns>HtmlFrontPanelContext cooresponding to the deployment target</returns>
        private static HtmlFrontPanelExecutionEngine ExecutionEngineFromTargetKind(string targetKind)
        {
            // The match is case-insensitive and looks for a substring. A target kind such as
            // "WebVireo" selects Vireo, and anything without "VIREO" selects Native. targetKind
            // must not be null.
            return targetKind.ToUpperInvariant().Contains("VIREO")
                            ? HtmlFrontPanelExecutionEngine.Vireo
                            : HtmlFrontPanelExecutionEngine.Native;
        }

        /// <summary>
        /// Create an HTML VI DOM model given a set of HtmlVI state properties.
        /// </summary>
        /// <param name="htmlFrontPanel"> Html FrontPanel.</param>
        /// <param name="viName"> VI Name. </param>
        /// <param name="title"> VI Title. </param>
        /// <param name="executionEngine"> Kind of share variable service to use.</param>
        /// <param name="destination"> Destination kind for HTML execution.</param>
        /// <param name="idGeneratorForRuntime">id Generator for runtime.</param>
        /// <returns>The initialized DOM model.</returns>
        internal static DomModel CreateDomModel(
                HtmlFrontPanel htmlFrontPanel,
                QualifiedName viName,
                string title,
                HtmlFrontPanelExecutionEngine executionEngine,
                HtmlFrontPanelLocation destination,
                PanelIdGeneratorForRuntime idGeneratorForRuntime = null)
        {
            HtmlVIDomModel htmlVIDomModel;
            // The relative URI is computed from the owning Definition even for editor output, so
            // the owner must be a Definition here.
            htmlVIDomModel = new HtmlVIDomModel(executionEngine, destination, htmlFrontPanel.GetRelativeUriPathForVI());

            // Initialize the html model
            string htmlPageHead = string.IsNullOrEmpty(htmlFrontPanel.UpdatedRootPage) ? HtmlFrontPanel.RootPage : htmlFrontPanel.UpdatedRootPage;
            htmlVIDomModel.Initialize(htmlPageHead);

            // Make sure the HTML DOM contains the mandatory HTML fragments
            htmlVIDomModel.MakeSane();

            // update viewport and charset
            htmlVIDomModel.UpdateViewportAndCharset();

            htmlVIDomModel.AddTitle(title);

            // Add Front Panel HTML tags
            htmlVIDomModel.FindOrCreateAndUpdateFrontPanelSection(htmlFrontPanel);

            // Top level windows are not generated at this point so add the top level window to the DOM tree
            if (destination != HtmlFrontPanelLocation.Deploy)
            {
                // The panel element maps the VI's data items; a compile's runtime id generator names its elements.
                htmlVIDomModel.AddFrontPanelToTopLevel(idGeneratorForRuntime != null ? htmlFrontPanel.GenerateHtml(idGeneratorForRuntime) : htmlFrontPanel.GenerateHtml());
            }

            htmlVIDomModel.SetFrontPanelId(htmlFrontPanel);
            // Static resources and the web application element are added for FrontPanel and
            // Deploy, and never for HtmlEditor.
            if (destination != HtmlFrontPanelLocation.HtmlEditor)
            {
                htmlVIDomModel.AddStaticResources(destination);
                htmlVIDomModel.UpdateWebApplicationElement(viName, destination);
            }

            return htmlVIDomModel;
        }

        /// <summary>
        /// Do live compile to create FP suitable for editing in the HTML editor.
        /// </summary>
        public string GenerateHtmlEditPanel(string targetKind)
        {
            using (AcquireModelReadLock())
            {
                DomModel htmlVIDomModelText = CreateDomModel(
                    this,
                    VINameWithoutTargetAndBuildSpec,
                    VITitle,
                    ExecutionEngineFromTargetKind(targetKind),
                    HtmlFrontPanelLocation.Deploy);

                return htmlVIDomModelText.Generate();
            }
        }

        /// <summary>
        /// Do live compile to create the run panel that gets sent to the simulator.
        /// </summary>
        public string GenerateHtmlRunPanel(string targetKind)
        {
            using (AcquireModelReadLock())
            {
                DomModel htmlVIDomModelText = CreateDomModel(
                    this,
                    VINameWithoutTargetAndBuildSpec,
                    VITitle,
                    ExecutionEngineFromTargetKind(targetKind),
                    HtmlFrontPanelLocation.FrontPanel);

                return htmlVIDomModelText.Generate();
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The cached flexible layout service is returned only while the panel uses flexible
            // layout. Otherwise the request falls through to the base class.
            if(typeof(T) == typeof(IPanelLayoutService) && this.IsFlexibleLayout())
            {
                return new QueryResult<T>(_flexiblePanelLayoutService.Value as T);
            }
            else if (typeof(T) == typeof(VI.SourceModel.IUpdateBoundsFromHtmlBehavior))
            {
                // A single shared instance serves every panel.
                return new QueryResult<T>(HtmlFrontPanelUpdateBoundsFromHtmlBehavior.Instance as T);
            }
            return base.QueryService<T>();
        }

        private void CreateModelLookupTable(IEnumerable<IViewElement> children, Dictionary<string, ElementWithFlags> lookupTable)
        {
            foreach (var element in children)
            {
                // Every child is assumed to be Content. Any other IViewElement fails this cast
                // with InvalidCastException before the type checks below are reached.
                var content = (Content)element;

                // This identifier is the key matched against ni-control-id attributes in the
                // exported page.
                var id = HtmlRuntimeIdentifierHelpers.GetHtmlRuntimeIdentifier((UIModel)content);
                var layoutControl = content as LayoutControlModel;
                // Only models that can take HTML attributes are entered: IUpdateFromHtml, labels
                // and IHtmlGeneratorProvider.
                if (element is IUpdateFromHtml || element is LabelModel || element is IHtmlGeneratorProvider)
                {
                    // The id will just be copied from the existing html when using the export panel
                    var lookupElement = new ElementWithFlags { Element = element };

                    // Dictionary.Add throws ArgumentException if two models produce the same
                    // runtime identifier. Each id must be unique across the whole nested control
                    // tree.
                    lookupTable.Add(id, lookupElement);
                }

                // Layout controls are always searched, even when they are not added to the table
                // themselves. This lets controls nested at any depth be matched by id.
                if (layoutControl != null)
                {
                    CreateModelLookupTable(layoutControl.Children, lookupTable);
                }
            }
        }

        /// <summary>
        /// Parses HTML document and updates the control models with HTML model attributes.
        /// </summary>
        /// <param name="childNodes"> HtmlNode document.</param>
        /// <param name="lookupTable"> lookupTable that maps controlIds to models.</param>
        private void UpdateModelsFromHtml(HtmlNodeCollection childNodes, Dictionary<string, ElementWithFlags> lookupTable)
        {
            var nodesToRemove = new List<HtmlNode>();
            foreach (var child in childNodes)
            {
                // find the control Id of each child node if one exists
                var uiModelId = child.Attributes.FirstOrDefault(a => a.Name == "ni-control-id");
                if (uiModelId != null && !string.IsNullOrEmpty(uiModelId.Value) && lookupTable.ContainsKey(uiModelId.Value))
                {
                    // update the UIModels of each loaded node with the value changed in HTML
                    var lookupValue = lookupTable[uiModelId.Value];

                    if(lookupValue == null)
                    {
                        //
                        // A model element can only exist within the model hierarchy and in the lookupTable once. If there
                        // are any subsequent nodes in the HTML with the same ni-control-id, they'll be nulled in the lookup table
                        // so we can delete the HTML node. Without doing this, you'll wind up with multiple HTML nodes with the same
                        // ni-control-id causing unnecessary repeated CrossAssociation updates when there's VI wiring change.
                        //
                        continue;
                    }

                    lookupValue.Found = true; // control id matches the key in the lookup table
                    IViewElement element = lookupValue.Element;
                    // Each matched control is updated inside its own transaction, through the
                    // size-behaviour wrapper.
                    TransactionManager.TransactViewControlsSizeBehavior(
                        "Update from attributes",
                        () => PersistUserDefinedAttributes(element, child));
                }
                else if (uiModelId != null && !string.IsNullOrEmpty(uiModelId.Value) 
                    && !lookupTable.ContainsKey(uiModelId.Value) 
                    && !DomModel.IsFrontPanelWrapperOrCanvas(child))
                {
                    // A cloned control would have a different runtime id
                    // delete the children with ni-control-id if there is not a match in the lookup table
                    nodesToRemove.Add(child);
                }

                // Recursion also enters nodes queued for removal. Their descendants are still
                // matched and updated before the subtree is detached.
                UpdateModelsFromHtml(child.ChildNodes, lookupTable);
            }

            // Removal waits until the loop ends because childNodes is being enumerated above and
            // must not change during the foreach.
            foreach (var child in nodesToRemove)
            {
                childNodes.Remove(child);
            }
        }

        private static IEnumerable<KeyValuePair<string, string>> GetStyleAttributes(string styleAttribute)
        {
            // Each ';'-separated segment must split into exactly two parts on ':'. For example,
            // "color: red; width:10px;" yields (color, red) and (width, 10px), and the empty
            // trailing segment is skipped. A value that itself contains ':', such as "a:b:c",
            // splits into three parts and is dropped.
            var styleAttributePairs = styleAttribute.Split(';');
            foreach (var pair in styleAttributePairs)
            {
                var elements = pair.Split(':');
                if (elements.Length == 2)
                {
                    // Keys and values are trimmed, so spacing in the source style does not reach
                    // the stored names.
                    yield return new KeyValuePair<string, string>(elements[0].Trim(), elements[1].Trim());
                }
            }
        }

        private static void PersistUserDefinedAttributes(IViewElement element, HtmlNode child)
        {
            var updateFromHtml = element as IUpdateFromHtml;
            // Models implementing IUpdateFromHtml take the legacy path and never reach the
            // HtmlBehavior logic below.
            if (updateFromHtml != null)
            {
                // Temporary code, for now we still need this until all known HTML model with Extra attributes become IHtmlElementControl
                PersistLegacyUserDefinedAttributes(updateFromHtml, child);
                return;
            }

            var uiModel = element as UIModel;
            var htmlElementControl = element as IHtmlGeneratorProvider;
            // Models that are neither UIModel nor IHtmlGeneratorProvider are matched but not
            // changed.
            if (uiModel != null && htmlElementControl != null)
            {
                // Set store user defined attributes for all IHtmlGeneratorProvider model.

                // The following is to see if the HTML controls specify 'id', 'class' or 'style' attribute in their 'Attributes Collection'.
                var ctx = new HtmlGenerationContext(HtmlGenerationHints.HtmlGeneration);
                // Reserved names come from the model's generation helper. They are filtered out of
                // plain attributes and out of individual style property names alike, so generated
                // values are never persisted as user-defined.
                var reservedHtmlAttributeCollection = new HashSet<string>(ctx.GetGenerationHelper(uiModel).GetReservedHtmlAttributeNames(uiModel));

                // HTML model may have supplied 'id', 'class' or 'style' attribute, we will temporarily save these HTML attributes, 
                // and we will create a child HtmlBehavior to store the user defined attributes.
                var htmlElementAttributeCollection = new HtmlAttributeCollection();
                var htmlStyleAttributeCollection = new HtmlAttributeCollection();
                var htmlClassAttributes = new List<string>();

                // Parse the HTML doc for User defined attributes
                foreach (var att in child.Attributes)
                {
                    // The comparison is ordinal and case-sensitive. An attribute named "STYLE"
                    // falls through to the plain-attribute branch and is stored whole.
                    if (string.CompareOrdinal(att.Name, "style") == 0)
                    {
                        // Style attribute some times contains multiple attributes and their values
                        // Split them and add each one of them
                        foreach (var styleAttribute in GetStyleAttributes(att.Value))
                        {
                            UpdateAttributeCollectionIfUserDefined(reservedHtmlAttributeCollection, htmlStyleAttributeCollection, styleAttribute.Key, styleAttribute.Value);
                        }
                    }
                    else if (string.CompareOrdinal(att.Name, "class") == 0)
                    {
                        if (!string.IsNullOrWhiteSpace(att.Value))
                        {
                            // Class names are normalized through HtmlStringUtilities.
                            // Whitespace-only or empty class values add nothing.
                            htmlClassAttributes.AddRange(HtmlStringUtilities.GetNormalizedClassAttributes(att.Value));
                        }
                    }
                    else
                    {
                        // works for non style attributes
                        if (!reservedHtmlAttributeCollection.Contains(att.Name))
                        {
                            UpdateAttributeCollectionIfUserDefined(reservedHtmlAttributeCollection, htmlElementAttributeCollection, att.Name, att.Value);
                        }
                    }
                }

                UpdateHtmlBehaviorAttributes(uiModel, htmlElementAttributeCollection, htmlStyleAttributeCollection, htmlClassAttributes);
            }
        }

        /// <summary>
        /// Temporary code, this will be removed when we remove support for extras attributes.
        /// </summary>
        private static void PersistLegacyUserDefinedAttributes(IUpdateFromHtml updateFromHtml, HtmlNode child)
        {
            // Extras is replaced with a new empty dictionary before the attributes are read.
            // Attributes deleted from the exported page therefore do not survive on the model.
            updateFromHtml.Extras = new Dictionary<string, string>();
            var htmlElementAttributeCollection = new HtmlAttributeCollection();
            var htmlStyleAttributeCollection = new HtmlAttributeCollection();
            var htmlClassAttributes = new List<string>();

            var uiModel = updateFromHtml as UIModel;

            // Parse the HTML doc for User defined attributes
            foreach (var att in child.Attributes)
            {
                if (string.CompareOrdinal(att.Name, "style") == 0)
                {
                    // Style attribute some times contains multiple attributes and their values
                    // Split them and add each one of them
                    foreach (var styleAttribute in GetStyleAttributes(att.Value))
                    {
                        updateFromHtml.UpdateFromHtmlAttribute(styleAttribute.Key, styleAttribute.Value);
                    }
                }
                else if (string.CompareOrdinal(att.Name, "class") == 0)
                {
                    if (!string.IsNullOrWhiteSpace(att.Value))
                    {
                        htmlClassAttributes.AddRange(HtmlStringUtilities.GetNormalizedClassAttributes(att.Value));
                    }
                }
                else
                {
                    updateFromHtml.UpdateFromHtmlAttribute(att.Name, att.Value);
                }
            }

            // Only class names are collected in this legacy path. The element and style
            // collections passed here stay empty, so the behaviour keeps just the classes, or is
            // cleared when there are none.
            UpdateHtmlBehaviorAttributes(uiModel, htmlElementAttributeCollection, htmlStyleAttributeCollection, htmlClassAttributes);
        }

        private static void UpdateAttributeCollectionIfUserDefined(HashSet<string> reservedAttributeNames, HtmlAttributeCollection userDefinedAttributes, string attributeName, string attributeValue)
        {
            if (!reservedAttributeNames.Contains(attributeName))
            {
                userDefinedAttributes.Add(attributeName, attributeValue);
            }
        }

        private static void UpdateHtmlBehaviorAttributes(UIModel controlModel, HtmlAttributeCollection userDefinedElementAttributes, HtmlAttributeCollection userDefinedStyleAttributes, IEnumerable<string> userDefinedClasses)
        {
            // If any user-defined data was found, all three collections are assigned wholesale and
            // replace whatever the behaviour held before.
            if (userDefinedElementAttributes.Any() || userDefinedStyleAttributes.Any() || userDefinedClasses.Any())
            {
                var htmlBehaviorCollection = controlModel.QueryService<IHtmlBehavior>();

                IHtmlBehavior htmlBehavior = htmlBehaviorCollection.FirstOrDefault();
                // A behaviour is created only when none exists and the model is a VisualModel. For
                // other UIModels the collected attributes are dropped.
                if (htmlBehavior == null)
                {
                    var visual = controlModel as VisualModel;
                    if (visual != null)
                    {
                        htmlBehavior = HtmlBehavior.Create(ElementCreateInfo.ForNew);
                        visual.AddHtmlBehavior(htmlBehavior);
                    }
                }

                if (htmlBehavior != null)
                {
                    // Set the attribute lists
                    htmlBehavior.ElementAttributes = userDefinedElementAttributes;
                    htmlBehavior.StyleAttributes = userDefinedStyleAttributes;
                    htmlBehavior.ClassAttributes = userDefinedClasses;
                }
            }
            else
            {
                // We need to handle the case where the attributes have been removed
                IHtmlBehavior htmlElementControlBehavior = controlModel.QueryService<IHtmlBehavior>().FirstOrDefault();
                if (htmlElementControlBehavior != null)
                {
                    htmlElementControlBehavior.ElementAttributes.Clear();
                    htmlElementControlBehavior.StyleAttributes.Clear();
                    // ClassAttributes is an IEnumerable, so it is reset by assigning an empty
                    // sequence rather than cleared in place.
                    htmlElementControlBehavior.ClassAttributes = Enumerable.Empty<string>();
                }
            }
        }

        /// <summary>
        /// Delete children nodes with ni-control-id that are in the lookup table.
        /// </summary>
        /// <param name="parent">Parent node to the child nodes</param>
        /// <param name="childNodes">HTML nodes parsed from Html document that contain ni-control-id</param>
        /// <param name="lookupTable">Lookup table to check</param>
        private void RemoveModelsFromHtml(HtmlNode parent, HtmlNodeCollection childNodes, Dictionary<string, ElementWithFlags> lookupTable)
        {
            var nodesToRemove = new List<HtmlNode>();
            if (childNodes != null)
            {
                foreach (var child in childNodes)
                {
                    // find the control Id of each child node if one exists
                    var uiModelId = child.Attributes.FirstOrDefault(a => a.Name == "ni-control-id");
                    if (uiModelId != null && !string.IsNullOrEmpty(uiModelId.Value) && lookupTable.ContainsKey(uiModelId.Value))
                    {
                        if (lookupTable[uiModelId.Value] == null)
                        {
                            continue;
                        }
                        nodesToRemove.Add(child);
                    }

                    RemoveModelsFromHtml(child, child.ChildNodes, lookupTable);
                }
            }

            nodesToRemove.ForEach(n => parent.RemoveChild(n));
        }

        private string GenerateSource(HtmlDocument doc)
        {
            // Save the FP and our relevant tags.
            var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
            // Invariant culture keeps the saved page independent of the current thread culture.
            doc.Save(stringWriter);
            stringWriter.Flush();

            return stringWriter.GetStringBuilder().ToString();
        }

        /// <summary>
        /// This method is called when FP is exported and updates the model.
        /// </summary>
        /// <param name="doc"> HtmlDocument contains the FP DOM</param>
        public void UpdateFromModifiedPage(HtmlDocument doc)
        {
            Dictionary<string, ElementWithFlags> lookupTable = new Dictionary<string, ElementWithFlags>();

            CreateModelLookupTable(Children, lookupTable);

            // Attributes are copied into the models first, while every matching node is still in
            // the document. RemoveModelsFromHtml then drops nodes whose ni-control-id has a
            // non-null entry in the table. The order matters because removal would otherwise hide
            // those nodes from the update pass.
            UpdateModelsFromHtml(doc.DocumentNode.ChildNodes, lookupTable);
            if (doc.DocumentNode != null)
            {
                RemoveModelsFromHtml(doc.DocumentNode, doc.DocumentNode.ChildNodes, lookupTable);
            }

            // Generate the source from the updated HTML DOM.
            string htmlContents = GenerateSource(doc);

            // Update Root Page.
            if (!string.IsNullOrEmpty(htmlContents))
            {
                // Both assignments commit in one user transaction. Output that serializes to an
                // empty string leaves the previous UpdatedRootPage untouched.
                using (IActiveTransaction transaction = TransactionManager.BeginTransaction("Update root page", TransactionPurpose.User))
                {
                    // IMPORTANT! Setting the UpdatedRootPage to empty string to trigger the OnPropertyChanged event so that IsDirty is set and the model is saved.
                    UpdatedRootPage = string.Empty;
                    UpdatedRootPage = htmlContents;
                    transaction.Commit();
                }
            }
        }

        /// <inheritdoc/>
        public override ILabelModelFactory LabelModelFactory => new HtmlLabelModelFactory();

        /// <inheritdoc />
        protected override ITypeDefinitionPanelService CreateTypeDefinitionPanelService()
        {
            return new HtmlTypeDefinitionPanelService();
        }

        /// <summary>
        /// Create the flexible panel layout service.
        /// </summary>
        /// <returns>The flexible panel layout service.</returns>
        private IPanelLayoutService CreateFlexiblePanelLayoutService()
        {
            return new HtmlFlexiblePanelLayoutService(this);
        }

        /// <summary>
        /// Called if an unrecognized attribute is encountered.
        /// </summary>
        /// <param name="name">The attribute name.</param>
        /// <param name="value">The attribute value.</param>
        public void UpdateFromHtmlAttribute(string name, string value)
        {
            // Required by IUpdateFromHtml; the panel itself does not keep unrecognized attributes.
        }

        /// <summary>
        /// Provide opportunity to rewrite API calls to HtmlFrontPanel into API calls to different HTML fragments.
        /// </summary>
        protected class HtmlFrontPanelControlHtmlGenerator : FrontPanelControlHtmlGenerator
        {
            /// <summary>
            /// Constructor for HtmlFrontPanelControlHtmlGenerator.
            /// </summary>
            /// <param name="wrappedHtmlGenerator">HTML generator for underlying HTML creation</param>
            public HtmlFrontPanelControlHtmlGenerator(HtmlGenerator wrappedHtmlGenerator) : base(wrappedHtmlGenerator)
            {
            }

            /// <inheritdoc />
            public override void GenerateAdditionalData(UIModel model, TypelessHtmlElement uiElement, HtmlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                GenerateExtras(model, uiElement, context);
            }

            private void GenerateExtras(UIModel model, TypelessHtmlElement uiElement, HtmlGenerationContext context)
            {
                var jsonObject = new JsonObject();

                var htmlUserAttributes = model as IUpdateFromHtml; // Temporary
                if (htmlUserAttributes != null)
                {
                    foreach (var pair in htmlUserAttributes.Extras.ToSafeEnumerable())
                    {
                        GenerateAttribute(pair.Key, pair.Value, jsonObject, uiElement, context);
                    }
                }
                else
                {
                    var htmlElementControl = model.QueryService<IHtmlBehavior>().FirstOrDefault();
                    if (htmlElementControl != null)
                    {
                        foreach (var pair in htmlElementControl.ElementAttributes)
                        {
                            GenerateAttribute(pair.Key, pair.Value, jsonObject, uiElement, context);
                        }

                        // Style is written only when the behaviour holds at least one style pair.
                        // This avoids emitting an empty style attribute.
                        if (htmlElementControl.StyleAttributes.Any())
                        {
                            var styleValue = GetFormattedStyleValue(htmlElementControl.StyleAttributes);
                            GenerateAttribute("style", styleValue, jsonObject, uiElement, context);
                        }
                    }
                }

                // The extras object is attached only for JSON generation, even when it is empty.
                // In HTML mode the attributes have already been written onto uiElement.
                if (context.Hints.AreFlagsSet(HtmlGenerationHints.GenerateJsonObject))
                {
                    uiElement.AddJsonProperty("extras", jsonObject);
                }
            }

            /// <summary>
            /// null checks are already done.
            /// </summary>
            private void GenerateAttribute(string attributeName, string attributeValue, JsonObject jsonObject, TypelessHtmlElement uiElement, HtmlGenerationContext context)
            {
                // In JSON mode every attribute, including "class", goes into the extras object
                // under its own name. Nothing is written onto the element itself.
                if (context.Hints.AreFlagsSet(HtmlGenerationHints.GenerateJsonObject))
                {
                    jsonObject[attributeName] = attributeValue;
                    return;
                }

                // Outside JSON mode, "class" is merged through AddClassProperty, so it joins the
                // element's own classes instead of being set as a plain attribute.
                if (attributeName == "class")
                {
                    uiElement.AddClassProperty(attributeValue);
                    return;
                }

                uiElement.AddHtmlProperty(attributeName, attributeValue);
            }

            /// <summary>
            /// Produces "key: value;" for each pair with no separator between pairs. For example,
            /// {color: red, width: 10px} gives "color: red;width: 10px;".
            /// </summary>
            private string GetFormattedStyleValue(HtmlAttributeCollection styleAttributes)
            {
                StringBuilder builder = new StringBuilder();
                foreach (var pair in styleAttributes)
                {
                    builder.Append(pair.Key);
                    builder.Append(": ");
                    builder.Append(pair.Value);
                    builder.Append(";");
                }

                return builder.ToString();
            }
        }

        private class ElementWithFlags
        {
            public IViewElement Element { get; set; }
            public bool Found { get; set; }
        }
    }
}
