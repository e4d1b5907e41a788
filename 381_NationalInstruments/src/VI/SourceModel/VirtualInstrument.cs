using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel.Types;
using NationalInstruments.VI.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Cursors;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a <see cref="DataflowFunctionDefinition"/> GObject used by the native LabVIEW application
    /// editor.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    public sealed class VirtualInstrument : DataflowFunctionDefinition, IProvideDiagramEvents
    {
        #region Constants

        /// <summary>
        /// Holds the diagram palette tab in the palette tool box.
        /// </summary>
        public const string DiagramPaletteIdentifier = "Diagram";

        /// <summary>
        /// The string used to register the block diagram VI clipboard format for a given VI.
        /// </summary>
        public static readonly string DiagramClipboardDataFormat;

        /// <summary>
        /// The string used to register the front panel VI clipboard format for a given VI.
        /// </summary>
        public static readonly string PanelClipboardDataFormat;

        /// <summary>
        /// Holds the format string for the VI reference cosmetic tunnel paste control.
        /// </summary>
        public static readonly string VIReferenceControlFormat;

        /// <summary>
        /// Holds the NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument model definition type.
        /// </summary>
        public const string VIModelDefinitionType = "NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument";

        /// <summary>
        /// Holds the NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument.Moc model of computation identifier.
        /// </summary>
        public const string VIMocIdentifier = VIModelDefinitionType + ".Moc";

        private const string ElementName = "VirtualInstrument";

        // Holds the VI block diagram wiring behavior
        private VirtualInstrumentWiringBehavior _viWiringBehavior;

        // Holds the default environment block diagram wiring behavior
        private IWiringBehavior _defaultWiringBehavior;

        private List<DiagramEvent> _events;
        private List<IProvideDiagramEvents> _attachedEventSources;
        #endregion

        /// <inheritdoc/>
        protected override void InitializePanel()
        {
            base.InitializePanel();
            // A front panel is created only if the base class did not supply one and a host exists
            // to create it from.
            if (FrontPanel == null && Host != null)
            {
                var fp = NativeFrontPanel.Create(new ElementCreateInfo(Host));
                // The default size comes from the guideline panel model, based on whether the
                // panel is resizable.
                fp.Width = GuidelinePanelModel.GetDefaultFrontPanelWidth(fp.ResizablePanel);
                fp.Height = GuidelinePanelModel.GetDefaultFrontPanelHeight(fp.ResizablePanel);
                FrontPanel = fp;
            }
        }

        /// <summary>
        /// Initializes the VI front panel.
        /// </summary>
        internal void InitializeFrontPanel()
        {
            InitializePanel();
        }


        /// <summary>
        ///   Gets the <see cref="FrontPanelUnplacedItems"/> instance owned by the instance.
        /// </summary>
        public FrontPanelUnplacedItems FrontPanelUnplacedItems => PanelUnplacedItems as FrontPanelUnplacedItems;

        /// <summary>
        ///   Gets the ControlPanelModel instance owned by the instance.
        /// </summary>
        public FrontPanel FrontPanel
        {
            get
            {
                return Panel as FrontPanel;
            }
            set
            {
                Panel = value;
            }
        }

        /// <inheritdoc/>
        public override string PanelPaletteIdentifier => FrontPanel.PaletteIdentifier;

        /// <summary>
        /// The clipboard formats are registered once per process, before any VI is created.
        /// </summary>
        static VirtualInstrument()
        {
            DiagramClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + DiagramPaletteIdentifier,
                LocalizedStrings.VIDiagramControl_VIBlockDiagramClipboardDataFormatDisplayName);
            PanelClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + "Panel",
                LocalizedStrings.VIPanelControl_VIFrontPanelClipboardDataFormatDisplayName);
            VIReferenceControlFormat = ClipboardFormatHelper.RegisterClipboardFormat(DragDrop.NIDataFormatPrefix + LocalizationHelpers.NotLocalized("VIReference"),
                LocalizedStrings.VIReferenceControlDisplayName);

            // An empty custom title falls back to the VI title.
            ElementLocalizationHelpers.UseAlternateValueIfEmpty<VirtualInstrument>(Definition.CustomTitlePropertySymbol,
                (e, s) => e.Title);
        }

        /// <summary>
        ///   Constructs a <see cref="T:NationalInstruments.VI.SourceModel.VirtualInstrument"/> instance.
        /// </summary>
        public VirtualInstrument() : base(new BlockDiagram(), true)
        {
        }

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType => VIModelDefinitionType;

        /// <summary>
        /// Holds the Moc for VIs
        /// </summary>
        public string MocIdentifier => VIMocIdentifier;

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Panel creation after a parse is deferred to a fixup, because the parsed panel may
            // not yet be attached when Init runs.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, FixupVirtualInstrument);
            }
        }

        private static void FixupVirtualInstrument(Element element, IElementServices services)
        {
            var vi = (VirtualInstrument)element;
            vi.InitializePanel();
        }

        /// <inheritdoc/>
        protected override PanelUnplacedItems CreatePanelUnplacedItems()
        {
            return FrontPanelUnplacedItems.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc/>
        public override IEnumerable<IDiagramParameter> Parameters => this.Components.OfType<IDiagramParameter>();

        /// <inheritdoc />
        protected override RootDiagram CreateNewRootDiagram()
        {
            return new BlockDiagram();
        }

        /// <summary>
        ///   Gets or sets a <see cref="T:NationalInstruments.VI.SourceModel.BlockDiagram"/> instance that represents the 
        ///   block diagram used in the VI.
        /// </summary>
        public BlockDiagram BlockDiagram
        {
            get { return (BlockDiagram)RootDiagram; }
            set { RootDiagram = value; }
        }

        /// <summary>
        ///   Accepts an <see cref="IElementVisitor"/> instance, optionally handling the event.
        /// </summary>
        /// <param name="visitor">
        ///   An <see cref="IElementVisitor"/> instance to accept.
        /// </param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor ivi)
            {
                if (ivi.BaseCalling == ElementVisitorBaseCalling.BeforeCall)
                {
                    base.AcceptVisitor(visitor);
                }

                ivi.VisitVirtualInstrument(this);

                if (ivi.BaseCalling == ElementVisitorBaseCalling.AfterCall)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespace.VI);

        #region Factory

        /// <summary>
        ///   Creates a <see cref="T:NationalInstruments.VI.SourceModel.VirtualInstrument"/> instance.
        /// </summary>
        /// <param name="elementCreateInfo">
        ///   A <see cref="T:NationalInstruments.SourceModel.IElementCreateInfo"/> instance that defines the state of the new
        ///   <see cref="T:NationalInstruments.VI.SourceModel.VirtualInstrument"/> instance.
        /// </param>
        [XmlParserFactoryMethod(ElementName, XmlNamespace.VI)]
        [ExportDefinitionFactory(VIModelDefinitionType)]
        [StaticBindingKeywords(VIMocIdentifier)]
        public static VirtualInstrument Create(IElementCreateInfo elementCreateInfo)
        {
            // Host is set before Init so that InitializePanel can create a front panel during
            // initialization.
            VirtualInstrument element = new VirtualInstrument { Host = elementCreateInfo.Host };
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        ///   Creates a new <see cref="T:NationalInstruments.VI.SourceModel.VirtualInstrument"/> instance.
        /// </summary>
        public static VirtualInstrument Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }
        #endregion

        #region Wiring behavior

        /// <summary>
        ///   Creates, if one does not already exist, and returns the <see cref="IWiringBehavior"/> for the VI in the current environment.
        /// </summary>
        private IWiringBehavior VIWiringBehavior => _viWiringBehavior ?? (_viWiringBehavior = Host?.CreateInstance<VirtualInstrumentWiringBehavior>());

        /// <summary>
        ///   Gets the default wiring behavior to be used for normal wire routing within the given environment.
        /// </summary>
        public override IWiringBehavior DefaultWiringBehavior
        {
            get
            {
                // The lookup result is cached after the first envoy query, but when no envoy is
                // found it is tried again on the next access.
                if (_defaultWiringBehavior == null)
                {
                    var envoy = Envoy.GetEnvoy(this);
                    if (envoy != null)
                    {
                        var results = envoy.QueryService<IWiringBehavior>();
                        // Manhattan wiring causes some weirdness so prefer anything else
                        _defaultWiringBehavior = results.FirstOrDefault(x => x.GetType() != typeof(ManhattanWiringBehavior)) ??
                                                 results.FirstOrDefault();
                    }
                }

                // If no service supplies a behavior, the VI's own behavior is created from the
                // host; it stays null when Host is null.
                return _defaultWiringBehavior ?? VIWiringBehavior;
            }
        }
        #endregion

        /// <inheritdoc/>
        protected override void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
            // Core rules
            rules.Add(new CoreBatchRule());
            // Rules are added in this order, so a maintainer should assume that this order may
            // affect how they run.
            rules.Add(new VerticalGrowNodeBoundsRule());
            rules.Add(new UIModelContextBatchRule());

            // Opaque node rules
            rules.Add(new DspIntegrationNodeRule());

            // Structure rules
            rules.Add(new LoopBatchRule());
            rules.Add(new StackedStructureBatchRule());
            rules.Add(new EventStructureBatchRule());
            rules.Add(new SequenceStructureBatchRule());
            rules.Add(new InPlaceElementStructureBatchRule());
            rules.Add(new DataAccessorBatchRule());

            // Data item rules
            rules.Add(new DataItemBatchRule());
            rules.Add(new AssociatedElementsBatchRule());

            // Moc common rules
            rules.Add(new MocCommonBatchRule());

            // Front panel rules
            rules.Add(new GuidelinePanelBatchRule());
            rules.Add(new FrontPanelBatchRule());

            // Block diagram rules
            rules.Add(new DockedConstantBatchRule());
            rules.Add(new DirectionalityBatchRule());
            rules.Add(new InteractiveLayoutBatchRule());
            rules.Add(new LVTabItemModelBatchRule());

            rules.Add(new WiringBatchRule());
            rules.Add(new WireCommentBatchRule());

            // Type definition rules
            rules.Add(new PropertyNodeTypeDefinitionDependencyUpdateBatchRule());
        }

        /// <summary>
        ///   Gets the <see cref="VirtualInstrument"/> owning the specified child element.
        /// </summary>
        /// <param name="child">
        ///   An <see cref="Element"/> instance that is the child of a VI element.
        /// </param>
        public static VirtualInstrument GetVirtualInstrument(Element child)
        {
            // A null child returns null, so callers do not have to check first.
            if (child is null)
            {
                return null;
            }
            return child.Definition as VirtualInstrument;
        }

        /// <summary>
        ///   Returns the an <see cref="INameControlProvider"/> that provides access to the
        ///   opaque .NET object that provides support for extensibility.
        /// </summary>
        /// <param name="udrNamespace">Namespace of UDR to get the name control provider for</param>
        /// <param name="udrClass">Class of UDR to get the name control provider for</param>
        /// <returns>An <see cref="INameControlProvider"/> instance that provides
        ///   access to the opaque .NET object.
        /// </returns>
        public override INameControlProviderProxy GetNameProvider(string udrNamespace, string udrClass)
        {
            return this.ReferencingEnvoy.CreateNameControlProviderProxy();
        }

        /// <summary>
        /// Gets a name that uniquely identifies the event suite supported by this event source.
        /// </summary>
        public string EventSourceName => LocalizedStrings.ApplicationEventSourceName;

        /// <summary>
        /// The events that this element supports.
        /// </summary>
        public IEnumerable<IDiagramEvent> DiagramEvents
        {
            get
            {
                SetupEvents();
                // SetupEvents makes sure the list exists, so this never returns null.
                return _events;
            }
        }

        /// <summary>
        /// Indicates if descendant <see cref="IProvideDiagramEvents"/> element can provide the events for
        /// this element.
        /// </summary>
        public bool CanDescendantsProvideDiagramEvents => true;

        /// <summary>
        /// Adds a new <see cref="DiagramEvent"/> to this element
        /// </summary>
        /// <param name="newEvent">The new <see cref="DiagramEvent"/></param>
        public void AddApplicationEvent(DiagramEvent newEvent)
        {
            SetupEvents();
            _attachedEventSources ??= new List<IProvideDiagramEvents>();
            // Each source is stored only once, even when it supplies several events, and the cast
            // requires that every event source is an IProvideDiagramEvents.
            if (!_attachedEventSources.Contains((IProvideDiagramEvents)newEvent.EventSource))
            {
                _attachedEventSources.Add((IProvideDiagramEvents)newEvent.EventSource);
            }

            // Events are not checked for duplicates, so adding the same event twice lists it
            // twice.
            _events.Add(newEvent);
        }

        /// <summary>
        /// The attached event source.
        /// </summary>
        public IEnumerable<IProvideDiagramEvents> AttachedEventSources { 
            get
            { 
                _attachedEventSources ??= new List<IProvideDiagramEvents>();
                return _attachedEventSources;
            }
        }

        private void SetupEvents()
        {
            _events ??= new List<DiagramEvent>();
        }

        /// <summary>
        ///   Sets the <see cref="Element.ActAsPrimitive"/> property to the specifed value.
        /// </summary>
        /// <param name="actAsPrimitive">
        ///   Desired value for <see cref="Element.ActAsPrimitive"/>.
        /// </param>
        internal void SetActAsPrimitive(bool actAsPrimitive)
        {
            ActAsPrimitive = actAsPrimitive;
        }
    }


    /// <summary>
    /// Factory for VITypeDefinitionMergeScriptDataService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [BindsToModelDefinitionType("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    [BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
    public class VITypeDefinitionMergeScriptDataServiceFactory : EnvoyServiceFactory
    {
        ///<inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new VITypeDefinitionMergeScriptDataService();
        }
    }
}
