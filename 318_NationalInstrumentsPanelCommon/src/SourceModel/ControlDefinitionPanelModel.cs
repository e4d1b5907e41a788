/*
 * Provides the panel model for control definitions: the XML parser factory creates and initializes
 * it, and initialization either schedules a post-parse fixup or picks an HTML or native panel from
 * a feature toggle. GenerateHtmlEditPanel builds the panel contents under a read lock and passes
 * them to CreateDomModel, which fills the root page template. The panel is never written to XML,
 * does not use a unique identifier, and supplies ControlDefinitionMergeSourceService for merges
 * into it.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.WebServer;
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class ControlDefinitionPanelModel : ControlPanelModel, IHtmlGeneratorProvider
    {
        /// <summary>
        /// Embedded template resource that RootPage loads once and that every generated page starts
        /// from.
        /// </summary>
        private const string RootPageTemplatePath = "NationalInstruments.PanelCommon.Resources.Templates.ControlDefinitionPanel.htmt";
        /// <summary>
        /// Shared by the parser factory attribute and XmlElementName, so the name parsed and the
        /// name reported stay the same.
        /// </summary>
        private const string ElementName = "ControlDefinitionPanel";
        private static string RootPage { get; } = EnvoyHttpContentProvider.LoadHtmlTemplate(typeof(ControlDefinitionPanelModel), RootPageTemplatePath);

        /// <summary>
        /// Adds nothing to PanelHtmlGenerator; it gives the explicit IHtmlGeneratorProvider member
        /// a concrete type for this panel.
        /// </summary>
        private sealed class ControlDefinitionPanelHtmlGenerator : PanelHtmlGenerator
        {
        }

        #region IHasXmlParserFactoryMethod

        /// <summary>
        /// Method used by the XML parser to create new instances of Panel.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static ControlDefinitionPanelModel Create(IElementCreateInfo info)
        {
            // Initialize runs after construction so that the ForParse branch can register its
            // fixup on the finished instance.
            var result = new ControlDefinitionPanelModel();
            result.Initialize(info);
            return result;
        }
        #endregion

        #region Initialization
        /// <summary>
        /// Helper method for sharing code between the constructors. This method will
        /// be called by both the default constructor of the Panel as well as
        /// the parsing constructor. When called by the default constructor, <see cref="IElementCreateInfo.ForParse"/> will
        /// be false.
        /// </summary>
        /// <param name="info">The <see cref="IElementCreateInfo"/> that contains information used when creating the Panel.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // A parsed panel waits for the fixup, which runs after parsing so its children exist
            // for the resize; a new panel gets its kind right away.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => PostParseControlDefinitionPanel(element, services));
            }
            else
            {
                // A new panel is HTML unless the desktop control definition toggle is on: with the
                // toggle off, HtmlPanel is true and PaletteIdentifier gives "HtmlPanel".
                HtmlPanel = !PanelCommonFeatureToggles.IsDesktopControlDefinitionDocumentEnabled;
            }
        }

        private static void PostParseControlDefinitionPanel(Element element, IElementServices services)
        {
            var controlDefinitionPanel = element as ControlDefinitionPanelModel;
            // An HTML panel loaded without native HTML panel support is reported through the
            // assertion.
            if (element is ControlDefinitionPanelModel podPanel && podPanel.IsHtmlPanel)
            {
                Log.Assert(0x982C9A7F,
                    PanelCommonFeatureToggles.IsNativeHtmlPanelEnabled,
                    "Must have HTML Panel support enabled to load HTML paneled native control definitions");
            }

            // Resizes the panel to fit its children through the first layout service found; with
            // no such service the null-conditional call does nothing.
            controlDefinitionPanel.QueryService<IPanelLayoutService>().FirstOrDefault()?.ResizePanelToAccommodateChildren();
        }
        #endregion Initialization

        #region Constructors
        protected ControlDefinitionPanelModel()
        {
            // Every panel starts in manual size mode; fitting to the children happens in the
            // post-parse fixup.
            PanelSizeMode = PanelSizeMode.Manual;
        }
        #endregion Constructors

        /// <summary>
        /// Indicates whether this element should be left out when generating XML.
        /// </summary>
        /// <param name="options"> Specifies the parameters use to generate the XML.</param>
        /// <returns>Always true; control definition panels are never serialized.</returns>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return true;
        }

        public override string PaletteIdentifier
        {
            get
            {
                // Chooses the palette entry from the panel kind set during initialization or
                // parsing.
                return IsHtmlPanel ? "HtmlPanel" : "Panel";
            }
        }

        protected override bool UsesUniqueIdentifier => false;

        protected override IUIModelMergeSourceService CreateMergeSourceService()
        {
            // Merges into this panel go through a service that clears markup-extension bindings
            // after the base merge.
            return new ControlDefinitionMergeSourceService();
        }

        public override string GenerateHtmlEditPanel()
        {
            // The read lock spans both content generation and page building, so both see the same
            // model state.
            using (AcquireModelReadLock())
            {
                var panelIdProvider = QueryService<IPanelIdGeneratorProvider>().FirstOrDefault();
                // Editor hints tell the generator the HTML is for the IDE editor, with ids coming
                // from the panel id generator service.
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor, panelIdProvider.PanelIdGenerator);
                var panelContents = HtmlGenerator.GenerateHtmlForModel(this, generationContext);
                var html = CreateDomModel(HtmlFrontPanelLocation.IdeEdit, panelContents);
                return html.Generate();
            }
        }

        private DomModel CreateDomModel(HtmlFrontPanelLocation destination, TypelessHtmlElement panelHtmlElement)
        {
            var html = new ControlDefinitionDomModel(destination, new Uri(string.Empty, UriKind.Relative));
            html.Initialize(RootPage);

            html.MakeSane();
            html.UpdateViewportAndCharset();
            html.AddTitle(Definition.Title);
            html.FindOrCreateAndUpdateFrontPanelSection(this);

            // A SourcePanel destination gets only the skeleton, title and section; other
            // destinations, such as IdeEdit above, also receive the panel contents.
            if (destination != HtmlFrontPanelLocation.SourcePanel)
            {
                html.AddFrontPanelToTopLevel(panelHtmlElement);
            }

            // The front panel id is set for every destination, after any contents were added.
            html.SetFrontPanelId(this);

            if (destination != HtmlFrontPanelLocation.SourcePanel)
            {
                // Static resources and the web application element are only added where the page
                // will actually run, never for SourcePanel.
                html.AddStaticResources(destination);
                html.UpdateWebApplicationElement(Definition.AbsoluteName, destination);
            }

            return html;
        }

        #region IHtmlGeneratorProvider

        /// <summary>
        /// Returns a new generator on every access; none is cached.
        /// </summary>
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new ControlDefinitionPanelHtmlGenerator();

        #endregion

        #region Overrides

        /// <summary>
        /// When overriden, returns the element's XML name.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        #endregion
    }
}
