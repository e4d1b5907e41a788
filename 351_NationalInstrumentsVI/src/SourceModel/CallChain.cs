namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using NationalInstruments.CommonModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.Core;

    /// <summary>
    /// Represents the CallChain VI primitive Node. 
    /// </summary>
    public class CallChain : Node
    {
        /// <summary>
        /// This is the only component; there is no collection, and Components returns just this
        /// terminal.
        /// </summary>
        private readonly NodeTerminal _outTerminal;
        private const string ElementName = "CallChain";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Creates a <see cref="CallChain"/>. Follows the standard convention for static factory
        /// methods in the SMO.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/> with which to create the <see cref="CallChain"/>.</param>
        /// <returns>A new <see cref="CallChain"/>.</returns>
        [XmlParserFactoryMethod("CallChain", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CallChain Create(IElementCreateInfo elementCreateInfo)
        {
            var callChain = new CallChain();
            callChain.Initialize(elementCreateInfo);

            return callChain;
        }

        /// <summary>
        /// Base constructor for creating an instance of CallChain.
        /// </summary>
        protected CallChain()
        {
            var terminalSize = TerminalSize.Small;
            // The hotspot is computed from Width before Width is set below. EnsureView places it
            // again for the primitive template.
            _outTerminal = new NodeTerminal(Direction.Output, SolvaNia.StringArray1D, "callchain", TerminalHotspots.CreateOutputTerminalHotspot(terminalSize, Width, 0u));
            // Inserting the terminal through OnComponentInserted makes it a component owned by
            // this node.
            OnComponentInserted(_outTerminal);

            Width = 30;
            Height = 30;
        }

        /// <summary>
        /// Defines the NodeTerminals property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<CallChain>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { yield return _outTerminal; }
        }

        /// <summary>
        /// get the logical output terminal for the call chain
        /// </summary>
        public NodeTerminal OutputTerminal => _outTerminal;

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.VIPrimitive)
                {
                    // The primitive template always restores the fixed 30 by 30 icon size,
                    // whatever the bounds were before.
                    Bounds = new SMRect(Left, Top, 30, 30);
                    _outTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0u);
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A change of bounds only rearranges the outputs of the list view. The primitive
                // icon keeps its fixed layout.
                this.ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitCallChain(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
    }
}
