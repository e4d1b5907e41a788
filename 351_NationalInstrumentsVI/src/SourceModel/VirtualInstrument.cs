using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a virtual instrument model.
    /// </summary>
    [Preserve(AllMembers = true)]
    public sealed class VirtualInstrument : DataflowFunctionDefinition, IProvideDiagramEvents
    {
        #region Constants
        /// <summary>
        /// The identifier for the block diagram palette. This is used
        ///	for the ID field between the clipboard format and the palette.
        /// </summary>
        public const string DiagramPaletteIdentifier = "Diagram";
        /// <summary>
        /// The clip board format from the GObject editor for the diagram palette.
        /// </summary>
        public static readonly string DiagramClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + DiagramPaletteIdentifier, NationalInstruments.VI.Resources.LocalizedStrings.VIDiagramControl_VIBlockDiagramClipboardDataFormatDisplayName);
        /// <summary>
        /// The identifier for the panel diagram palette. This is used
        ///	for the ID field between the clipboard format and the palette.
        /// </summary>
        public static readonly string PanelClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + "Panel", NationalInstruments.VI.Resources.LocalizedStrings.VIPanelControl_VIFrontPanelClipboardDataFormatDisplayName);

        /// <summary>
        /// The clip board format from the GObject editor for the VI Reference EasyLabel.
        /// </summary>
        public static readonly string VIReferenceControlFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + "VIReference", NationalInstruments.VI.Resources.LocalizedStrings.VIReferenceControlDisplayName);

        /// <summary>
        /// Both VIModelDefinitionType and VIMocIdentifier are derived from this string, so changing
        /// it changes every binding keyword built on them.
        /// </summary>
        private const string ModelDefinitionTypeString = "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";
        /// <summary>
        /// VI Model Definition Type
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeString);

        /// <summary>
        /// VI Model Definition Type string
        /// </summary>
        public const string VIModelDefinitionType = ModelDefinitionTypeString;

        /// <summary>
        /// VI Moc Qualifier 
        /// </summary>
        public const string VIMocIdentifier = ModelDefinitionTypeString + ".Moc";

        /// <summary>
        ///	Name of the element that can be parsed as a virtual instrument.
        /// </summary>
        const string ElementName = "VirtualInstrument";
        #endregion

        #region Constructors

        static VirtualInstrument()
        {
            // Registered once per type: when the custom title is empty, the VI's Title is shown
            // instead.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<VirtualInstrument>(Definition.CustomTitlePropertySymbol, delegate(VirtualInstrument e, PropertySymbol s)
            {
                return e.Title;
            });
        }


        /// <summary>
        /// Constructor for a virtual instrument with a default root diagram.
        /// </summary>
        public VirtualInstrument()
            : base(new BlockDiagram(), true)
        {

        }

        // lazily init the DefaultWiringBehavior property
        protected override Lazy<IWiringBehavior> DefaultWiringBehavior { get; } = new Lazy<IWiringBehavior>(() => new VirtualInstrumentWiringBehavior());

        #endregion

        #region Model Definition Type

        /// <summary>
        /// Keyword that this model definition type represents.
        /// </summary>
        public override BindingKeyword ModelDefinitionType => NationalInstruments.VI.SourceModel.VirtualInstrument.ModelDefinitionTypeKeyword;

        /// <summary>
        /// MOC identifier
        /// </summary>
        public string MocIdentifier => NationalInstruments.VI.SourceModel.VirtualInstrument.VIMocIdentifier;

        #endregion

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Fixups need to be registered before the VI nodes are added to this VI since
            // wiring fixups may depend on them.
            if (info.ForParse)
            {
                // Only parsed VIs get this fixup; new VIs take a different path.
                info.FixupRegistrar.RegisterPostParseFixup(this, FixupVirtualInstrument);
            }
        }

        /// <summary>
        /// Runs after parsing, so the front panel is created only when loading did not already
        /// supply one.
        /// </summary>
        private static void FixupVirtualInstrument(Element element, IElementServices services)
        {
            ((VirtualInstrument)element).InitializePanel();
        }

        /// <summary>
        /// Creates the unplaced items of the front panel.
        /// </summary>
        /// <returns>The new unplaced items.</returns>
        protected override PanelUnplacedItems CreatePanelUnplacedItems()
        {
            return FrontPanelUnplacedItems.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Retrieve the enumeration of diagram parameters.
        /// </summary>
        public override IEnumerable<IDiagramParameter> Parameters
        {
            get { return this.Components.OfType<IDiagramParameter>(); }
        }

        /// <summary>
        /// Create a new source-model root diagram.
        /// </summary>
        /// <returns>Newly minted root diagram.</returns>
        protected override RootDiagram CreateNewRootDiagram()
        {
            return new BlockDiagram();
        }

        /// <summary>
        ///	Access the Diagram MOC associated with this VI.
        /// </summary>
        public BlockDiagram BlockDiagram
        {
            get { return (BlockDiagram)this.RootDiagram; }

            set { this.RootDiagram = value; }
        }

        /// <summary>
        /// All subclasses of Element should implement this to provide double dispatch support.
        /// For example:
        ///     visitor.Visit([Subclass]this);
        ///     
        /// This calls into the visitor (see visitor pattern) passing this instance of the class
        /// that implements Element.
        /// </summary>
        /// <param name="visitor">Type deriving from ModelVisitor that accepts the instance of this class implementing Element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VIs get the specific call; all others fall back to the base
            // dispatch, never both.
            var ivsv = visitor as IVirtualInstrumentVisitor; ;

            if (ivsv != null)
            {
                ivsv.VisitVirtualInstrument(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region Parsing
        /// <summary>
        ///	This property gets the xml element name for this class.
        ///	</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(VirtualInstrument.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        ///	Create a new instance from XML or create an empty VI.
        /// </summary>
        /// <param name="elementCreateInfo">Info used to create or load this VI.</param>
        /// <returns>The VI instance.</returns>
        [XmlParserFactoryMethod(VirtualInstrument.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        [ExportDefinitionFactory(VirtualInstrument.ModelDefinitionTypeString)]
        [StaticBindingKeywords(VirtualInstrument.VIMocIdentifier)]
        public static VirtualInstrument Create(IElementCreateInfo elementCreateInfo)
        {
            // Host is assigned before Initialize because InitializePanel creates a front panel
            // only when Host is set.
            var vi = new VirtualInstrument() { Host = elementCreateInfo.Host };
            vi.Initialize(elementCreateInfo);
            return vi;
        }

        /// <summary>
        ///	This method creates an empty VI.
        ///	</summary>
        public static VirtualInstrument Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }
        #endregion

        /// <summary>
        /// Order matters: rules are added in the sequence they are expected to run, with the core
        /// rule first.
        /// </summary>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Core needs to run before other domains since it will commit changes to the model.
            rules.Add(new CoreBatchRule());

            // Any existing batches for this may add tracked elements.
            rules.Add(new VerticalGrowNodeBoundsRule());
            // These domain rules follow the core rule; keep new rules after it.
            rules.Add(new UIModelContextBatchRule());
            rules.Add(new DspIntegrationNodeRule());
            rules.Add(new LoopBatchRule());
            rules.Add(new StackedStructureBatchRule());
            rules.Add(new EventStructureBatchRule());
            rules.Add(new SequenceStructureBatchRule());
            rules.Add(new InPlaceElementStructureBatchRule());
            rules.Add(new DataAccessorBatchRule());
            rules.Add(new DataItemBatchRule());
            rules.Add(new AssociatedElementsBatchRule());
            rules.Add(new MocCommonBatchRule());
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new FrontPanelBatchRule());
            rules.Add(new DockedConstantBatchRule());
            rules.Add(new DirectionalityBatchRule());
            rules.Add(new InteractiveLayoutBatchRule());
            rules.Add(new LVTabItemModelBatchRule());
            rules.Add(new WiringBatchRule());
            rules.Add(new WireCommentBatchRule());
            rules.Add(new PropertyNodeTypeDefinitionDependencyUpdateBatchRule());
        }

        /// <summary>
        /// A null child gives null, as does a child whose Definition is not a VirtualInstrument.
        /// </summary>
        public static VirtualInstrument GetVirtualInstrument(Element child)
        {
            if (child == null)
            {
                return null;
            }

            return child.Definition as VirtualInstrument;
        }
        
        #region IProvideDiagramEvents
        /// <summary>
        /// Friendly name for header of container in user interface for application initiated events
        /// </summary>
        public string EventSourceName
        {
            get { return NationalInstruments.VI.Resources.LocalizedStrings.ApplicationEventSourceName; }
        }

        /// <summary>
        /// Gets the Diagram Events
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents
        {
            get
            {
                // The list is created on first read, so this never returns null.
                SetupEvents();
                return _events;
            }
        }

        /// <summary>
        /// Are the decendents allowed to provide events to the top level
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents { get { return true; } }

        /// <summary>
        /// Returns true if it is supported.
        /// </summary>
        public bool IsDescendantEventSupported(IDiagramEvent diagramEvent)
        {
            return true;
        }

        /// <summary>
        /// Allows creator to specify a new event to be added to this source. The event is not indicative of an event that has happened
        /// in the diagram, but rather one that should happen. If the event.EventSource is not the this then it will track the event. 
        /// </summary>
        /// <param name="newEvent">The event that should be added . If the event.EventSource is not the this then it will track the event.</param>
        public void AddApplicationEvent(DiagramEvent newEvent)
        {
            SetupEvents();

            // Each event source is recorded once, however many events it adds.
            if (_attachedEventSources == null)
            {
                _attachedEventSources = new List<IProvideDiagramEvents>();
            }
            if (!_attachedEventSources.Contains((IProvideDiagramEvents)newEvent.EventSource))
            {
                _attachedEventSources.Add((IProvideDiagramEvents)newEvent.EventSource);
            }

            // Events are not checked for duplicates; adding the same event twice lists it twice.
            _events.Add(newEvent);
        }

        /// <summary>
        /// Gets the event sources for this virtual instrument.
        /// </summary>
        public IEnumerable<IProvideDiagramEvents> AttachedEventSources
        {
            get
            {
                if (_attachedEventSources == null)
                {
                    _attachedEventSources = new List<IProvideDiagramEvents>();
                }
                return _attachedEventSources;
            }
        }

        /// <summary>
        /// Lazy creation keeps VIs without events from allocating a list.
        /// </summary>
        private void SetupEvents()
        {
            if (_events == null)
            {
                _events = new List<DiagramEvent>();
            }
        }
        #endregion

        #region Private Members
        private List<DiagramEvent> _events;
        private List<IProvideDiagramEvents> _attachedEventSources;
        #endregion

        /// <summary>
        /// Sets act as primitive property on virtual instrument model
        /// </summary>
        /// <param name="actAsPrimitive">Value to set to</param>
        internal void SetActAsPrimitive(bool actAsPrimitive)
        {
            this.ActAsPrimitive = actAsPrimitive;
        }

        protected override void InitializePanel()
        {
            base.InitializePanel();
            // An existing panel is kept; without a Host no panel is made and FrontPanel stays
            // null.
            if (FrontPanel == null && Host != null)
            {
                var newFrontPanel = NativeFrontPanel.Create(new ElementCreateInfo(Host));
                // Set default size for the front panel.
                newFrontPanel.Width = GuidelinePanelModel.GetDefaultFrontPanelWidth(newFrontPanel.ResizablePanel);
                newFrontPanel.Height = GuidelinePanelModel.GetDefaultFrontPanelHeight(newFrontPanel.ResizablePanel);
                // Size is set before assignment, so the panel is never stored with no size.
                FrontPanel = newFrontPanel;
            }
        }

        internal void InitializeFrontPanel()
        {
            this.InitializePanel();
        }

        /// <summary>
        /// Null when the unplaced items are not the front-panel kind.
        /// </summary>
        public FrontPanelUnplacedItems FrontPanelUnplacedItems => PanelUnplacedItems as FrontPanelUnplacedItems;

        /// <summary>
        /// Property for VI front panel
        /// </summary>
        public FrontPanel FrontPanel
        {
            // Null if the panel is of another type.
            get { return Panel as FrontPanel; }
            set { Panel = value; }
        }

        /// <summary>
        /// Value of the Design Tab's Palette ID for the default (panel) view of the current document
        /// </summary>
        /// <see cref="DesignTabPaletteProvider.PaletteID"/>
        public override string PanelPaletteIdentifier => FrontPanel.PaletteIdentifier;
    }
}
