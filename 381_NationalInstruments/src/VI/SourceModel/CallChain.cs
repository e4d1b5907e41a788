namespace NationalInstruments.VI.SourceModel
{
    using Core;
    using DataTypes;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Represents the Call Chain.
    /// </summary>
    public class CallChain :
        Node
    {
        /// <summary>
        /// Defines general information about the data of the <see cref="CallChain"/> class.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<CallChain>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// The name of this type of element.
        /// </summary>
        public const string ElementName = "CallChain";

        /// <summary>
        /// The call chain output terminal.
        /// </summary>
        private readonly NodeTerminal _outTerminal;

        /// <summary>
        /// Gets the XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method for schema parsing.
        /// </summary>
        /// <param name="elementCreateInfo">An IElementCreateInfo.</param>
        /// <returns>A CallChain.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CallChain Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run after construction, because the constructor has already created the
            // terminals that Init restores state into.
            CallChain element = new CallChain();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CallChain"/> class.
        /// </summary>
        protected CallChain()
        {
            // The hotspot is built from Width before Width is set below, so it uses the base
            // default width rather than 30. EnsureView rebuilds it once the icon bounds are known.
            _outTerminal = new NodeTerminal(Direction.Out, PFTypes.StringArray1D, "callchain", TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, this.Width, 0U));
            // Registering the terminal right away lets Init, which runs after construction in
            // Create, find it when saved terminal connections are restored.
            OnComponentInserted(_outTerminal);
            // The icon view is 30 by 30. EnsureView reapplies this size whenever the template
            // switches back to Icon.
            this.Width = 30.0F;
            this.Height = 30.0F;
        }

        /// <summary>
        /// Gets the components contained by <see cref="Element" />.
        /// </summary>
        /// <value>
        /// The components contained by the <see cref="Element"/> class.
        /// </value>
        public override IEnumerable<Element> Components
        {
            // The node has one component, so Components always yields exactly the output terminal.
            get { yield return _outTerminal; }
        }

        /// <summary>
        /// Gets the Call Chain output terminal.
        /// </summary>
        /// <value>
        /// The Call Chain output terminal.
        /// </value>
        public Terminal OutputTerminal
        {
            get { return _outTerminal; }
        }

        /// <summary>
        /// Ensures this instance has a valid view.
        /// </summary>
        /// <param name="hints">The hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // Only the size is forced here. Left and Top are kept so the node stays where
                    // it was placed.
                    this.Bounds = new Core.SMRect(this.Left, this.Top, 30.0F, 30.0F);
                    // The hotspot depends on Width, so it must be recomputed after Bounds is set,
                    // or it would sit at the old right edge.
                    _outTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, this.Width, 0U);
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change in list view moves only the outputs. The full arrangement
                // happens only when the template changes.
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                // BaseCalling decides whether the base visit runs before or after the specific
                // visit. Any other value skips the base visit for visitors of this kind.
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                vivisitor.VisitCallChain(this);

                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not IVirtualInstrumentVisitor get only the generic element
                // visit.
                base.AcceptVisitor(visitor);
            }
        }
    }
}
