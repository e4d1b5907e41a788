using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.WebServer;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Panel model that represents the front panel model for a GTypeControlDefinition
    /// </summary>
    public class GTypeControlDefinitionPanelModel : DataItemControlPanelModel, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Path to load .htmt page from.
        /// </summary>
        private const string RootPageTemplatePath = "NationalInstruments.MocCommon.Resources.Templates.ControlDefinitionPanel.htmt";

        /// <summary>
        /// The element name for a control definition panel (MocCommon namespace)
        /// </summary>
        private const string ElementName = "GTypeControlDefinitionPanel";

        /// <summary>
        /// The xml namespace of the MocCommon elements.
        /// </summary>
        private const string MocCommonNamespaceName = "http://www.vendor.example/MocCommon";

        private static string RootPage { get; }

        /// <inheritdoc/>
        protected GTypeControlDefinitionPanelModel()
        {
            // Control definition panels always size to their content rather than to a user-set
            // size.
            PanelSizeMode = PanelSizeMode.AutoSize;
        }

        static GTypeControlDefinitionPanelModel()
        {
            // The template is loaded once per process and shared by every panel's DOM model.
            RootPage = EnvoyHttpContentProvider.LoadHtmlTemplate(typeof(GTypeControlDefinitionPanelModel), RootPageTemplatePath);

            // The minimum size of panels is used to limit the sizes that users can set, but we do not want
            // that to occur in Control Definition Panels since they cannot be resized.
            var minphysicalVIPanelSize = GuidelinePanelHelpers.DefaultPanelMinimumSize;
            // Overridden only for this type, so other panels keep their own minimum sizes.
            VisualModel.MinWidthSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(minphysicalVIPanelSize.Width), typeof(GTypeControlDefinitionPanelModel));
            VisualModel.MinHeightSymbol.OverrideMetadata(new SerializablePropertySymbolMetadata(minphysicalVIPanelSize.Height), typeof(GTypeControlDefinitionPanelModel));
        }

        /// <summary>
        /// The name of the xml element where this UIModel is serialized.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, MocCommonNamespaceName);

        /// <inheritdoc/>
        public override string SpecificKind => Owner is GTypeControlDefinition controlDefinition && controlDefinition.TypeDefinition is GTypeDefinition typeDefinition ?
                typeDefinition.SpecificKind : base.SpecificKind;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Info used to initialize the newly-created instance.</param>
        /// <returns> xml parsed ControlDefinitionPanel. </returns>
        [XmlParserFactoryMethod(ElementName, MocCommonNamespaceName)]
        public static GTypeControlDefinitionPanelModel Create(IElementCreateInfo info)
        {
            var gtypeCtrlDefPanel = new GTypeControlDefinitionPanelModel();
            gtypeCtrlDefPanel.Initialize(info);
            return gtypeCtrlDefPanel;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                // Resizing needs the full tree, so it runs as a post-parse fixup rather than
                // during Initialize.
                info.FixupRegistrar.RegisterPostParseFixup(this, PostParseControlDefinitionPanel);
            }
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            var documentation = new Documentation(base.CreateDocumentation());
            if ((Owner as GTypeControlDefinition)?.TypeDefinition is GTypeDefinition typeDefinition)
            {
                documentation.Name = typeDefinition.Documentation.Name;
            }

            return documentation;
        }

        private static void PostParseControlDefinitionPanel(Element element, IElementServices services)
        {
            if (!(element is GTypeControlDefinitionPanelModel ctrlDefinitionPanel))
            {
                return;
            }
            
            if (ctrlDefinitionPanel.IsHtmlPanel)
            {
                // Only asserts; loading continues even when the toggle is off.
                Log.Assert(2459682674, PanelCommonFeatureToggles.IsNativeHtmlPanelEnabled, "Must have HTML Panel support enabled to load HTML paneled native control definitions");
            }

            var resizeService = ctrlDefinitionPanel.QueryService<IPanelLayoutService>().FirstOrDefault();
            // No layout service means the panel keeps its parsed size.
            resizeService?.ResizePanelToAccommodateChildren();
        }

        /// <inheritdoc />
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options) => true;

        /// <inheritdoc/>
        protected override bool UsesUniqueIdentifier => false;

        /// <summary>
        /// Utility method for GetDefaultWidth.
        /// </summary>
        /// <param name="autoSize">Whether or not the panel is allowed to resize</param>
        /// <returns>The default width of the panel.</returns>
        public static float GetDefaultControlPanelWidth(bool autoSize)
        {
            // The Type Definitions doesn't expose size to customers, so we leave it all default size
            // and clipped to the front panel container size
            return 2000f;
        }

        /// <summary>
        /// Utility method for GetDefaultHeight.
        /// </summary>
        /// <param name="autoSize">Whether or not the panel is allowed to resize</param>
        /// <returns>The default height of the panel.</returns>
        public static float GetDefaultControlPanelHeight(bool autoSize)
        {
            // The Type Definitions doesn't expose size to customers, so we leave it all default size
            // and clipped to the front panel container size
            return 1600f;
        }

        /// <inheritdoc />
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(GTypeControlDefinitionPanelModel))
            {
                // Lets callers find this panel model through the service query.
                return new QueryResult<T>(this as T);
            }

            if (typeof(T) == typeof(ISearchable))
            {
                ISearchable searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                // Falls back to a default service so the editor root settings below always apply.
                searchableService = searchableService ?? new DefaultSearchableService(this);

                searchableService.IsRootElementForEditor = true;
                // The panel is the editor root but its own content is excluded from search.
                searchableService.Searchable = false;
                searchableService.EditorRootDisplayName = LocalizedStrings.TypeDefinitionPanelTitle;

                return new QueryResult<T>(searchableService as T);
            }
            return base.QueryService<T>();
        }

        /// <inheritdoc />
        protected override IUIModelMergeSourceService CreateMergeSourceService()
        {
            return new TypeDefinitionDataItemMergeSourceService();
        }

        /// <inheritdoc />
        protected override IPropertyBindingInfoService CreatePropertyBindingInfoService()
        {
            return Host.GetSharedExportedValue<PanelPropertyBindingInfoServiceFactory>().Create<GTypeControlDefinitionPanelPropertyBindingInfoService>();
        }

        /// <inheritdoc/>
        protected override void OnRemoveFromContext(UIModel removedModel, IUIModelContext context)
        {
            var bindableControl = removedModel.ToBindable();
            var dataItem = DataItemHelpers.GetDefaultPropertyDataItem(bindableControl);

            if (dataItem != null)
            {
                // To reduce the default database we store the default value with the owner instead of on the property itself unless it's changed
                // so move that to a temporary storage just in case we need to handle an ownership change.
                var dataItemValue = dataItem.CurrentValueSet ? dataItem.CurrentValue : DataValueSerializer.UnsetValue;
                // Default and current values move to transaction-scoped storage so an ownership
                // change can restore them; an unset current value is stored as UnsetValue.
                ReparentingValueStorageHelpers.AddToReparentingValueStorage(TransactionManager.ActiveCompositeTransaction, removedModel, dataItem.DefaultValue, dataItemValue);
            }

            // Bindings are removed after the values are saved, because lookup of the data item
            // needs them.
            bindableControl.RemoveBindings(this);
        }

        /// <inheritdoc/>
        public override MergeResult Merge(MergeScriptResolver resolver, System.Collections.Generic.IEnumerable<Element> toMerge)
        {
            // Controls without the behavior service are allowed; one disallowed control rejects
            // the whole merge before any change.
            if (!toMerge.All(model => model.QueryService<ITypeDefinitionControlBehavior>().FirstOrDefault()?.IsAllowedInTypeDefinition ?? true))
            {
                throw new NotSupportedException("One of the controls being added to the type definition is not allowed.");
            }
            return base.Merge(resolver, toMerge);
        }

        /// <summary>
        /// Both throw when the panel is not owned by the expected definition, so HTML generation
        /// needs an owned panel.
        /// </summary>
        private QualifiedName PanelName => Owner is GTypeControlDefinition ctrlDef ? ((TypeDefinition)ctrlDef.TypeDefinition).AbsoluteName : throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");

        private string PanelTitle => Owner is Definition def ? def.Title : throw new InvalidOperationException("Unable to access VI from the HtmlFrontPanel.");

        /// <summary>
        /// Creates a full HTML page containing this control definition's front panel elements.
        /// </summary>
        /// <returns>String containing the HTML of this control definition's front panel.</returns>
        public override string GenerateHtmlEditPanel()
        {
            // The read lock keeps the model stable for the whole HTML build.
            using (AcquireModelReadLock())
            {
                TypelessHtmlElement panelHtmlElement = this.GenerateHtml();

                DomModel domModel = CreateDomModel(HtmlFrontPanelLocation.FromNativeFrontPanelView, panelHtmlElement);

                return domModel.Generate();
            }
        }

        internal DomModel CreateDomModel(HtmlFrontPanelLocation destination, TypelessHtmlElement panelHtmlElement)
        {
            // An empty relative URI is the base for the generated page.
            var domModel = new GTypeControlDefinitionPanelDomModel(destination, new Uri(string.Empty, UriKind.Relative));
            string webAppContent = RootPage;
            domModel.Initialize(webAppContent);
            // Steps run in order: the template must be loaded and normalized before sections,
            // title and ids are added.
            domModel.MakeSane();
            domModel.UpdateViewportAndCharset();
            domModel.AddTitle(PanelTitle);
            domModel.FindOrCreateAndUpdateFrontPanelSection(this);
            // Native views render the panel themselves, so the generated element is inserted only
            // for other destinations.
            if (destination != HtmlFrontPanelLocation.FromNativeFrontPanelView)
            {
                domModel.AddFrontPanelToTopLevel(panelHtmlElement);
            }

            domModel.SetFrontPanelId(this);

            // Single-control output skips static resources and the web application element.
            if (destination != HtmlFrontPanelLocation.FromIndividualControlAndIndicator)
            {
                domModel.AddStaticResources(destination);
                domModel.UpdateWebApplicationElement(PanelName, destination);
            }

            return domModel;
        }

        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new GTypeControlDefinitionPanelHtmlGenerator();

        private sealed class GTypeControlDefinitionPanelHtmlGenerator : PanelHtmlGenerator
        {
        }
    }
}
