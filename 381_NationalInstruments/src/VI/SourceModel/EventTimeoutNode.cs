using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Cci;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Xml;
using NationalInstruments.VI.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// the timeout node on the event structure
    /// </summary>
    public sealed class EventTimeoutNode : EventTunnel
    {
        /// <summary>
        /// Node width.
        /// </summary>
        public static readonly float NodeWidth = 25f;

        /// <summary>
        /// Node height.
        /// </summary>
        public static readonly float NodeHeight = 25f;

        private const string ElementName = "EventStructure.EventTimeout";

        /// <summary>
        /// ctor
        /// </summary>
        public EventTimeoutNode() : base()
        {
            // The timeout is an Int32 input on the outer terminal, and it is always docked on the
            // left edge.
            Terminal outerTerminal = (Terminal)MakePrimaryOuterTerminal(null);
            outerTerminal.Direction = Direction.Input;
            outerTerminal.DataType = PFTypes.Int32;
            outerTerminal.Hotspot = TerminalHotspots.Input1;
            this.Docking = BorderNodeDocking.Left;
        }

        /// <summary>
        /// Gets the default size of this element.
        /// </summary>
        public override SMSize DefaultSize
        {
            get { return new SMSize(NodeWidth, NodeHeight); }
        }

        /// <summary>
        /// Can Element be deleted.
        /// </summary>
        public override bool CanDelete
        {
            // It cannot be deleted directly; it is added and removed only as cases need the
            // timeout.
            get { return false; }
        }

        /// <summary>
        /// Creates a default documentation object for the given VI related terminal
        /// </summary>
        /// <param name="terminal">The terminal that documentation needs to be created for.</param>
        /// <returns>Documentation for the terminal.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation()
            {
                Name = "timeout",
            };
        }

        /// <summary>
        /// Called when a terminal on a target (FPTerminal, BlockDiagramTerminal, etc.) is unwired and returns the default value for that terminal based on GetDefaultValueForXXXTerminalCore for the following object types.
        /// </summary>
        /// <param name="terminal">The wireable terminal on the target in question.</param>
        /// <returns>The Fundamental Type value representing the default for the terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // An unwired timeout defaults to -1, which the inline note marks as infinite, so the
            // structure waits with no timeout.
            return -1; // infinite
        }

        /// <summary>
        /// Called in response to a call by the the Visitor to perform an operation on this operand.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitOperation)
                    base.AcceptVisitor(visitor);
                viVisitor.VisitEventTimeout(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitOperation)
                    base.AcceptVisitor(visitor);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the XML element name to serialize this Element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.ElementNamespace);
            }
        }

        /// <summary>
        /// Creates a new EventTimeoutNode
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo" /> describing the creation state of the element being created.</param>
        /// <returns />
        [XmlParserFactoryMethod(ElementName, Constants.ElementNamespace)]
        public static EventTimeoutNode Create(IElementCreateInfo elementCreateInfo)
        {
            EventTimeoutNode element = new EventTimeoutNode();

            element.Init(elementCreateInfo);

            return element;
        }

        /// <summary>
        /// Initializes this <see cref="EventTimeoutNode" /> object.
        /// </summary>
        /// <param name="info"><see cref="IElementCreateInfo" /> describing the creation state of the element being created.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Called after base.Init so the node's view and size exist as soon as it is created.
            // The owner relies on this to read Bounds after adding the node.
            this.EnsureView(EnsureViewHints.EnsureView | EnsureViewHints.PreferNewViewProperties | EnsureViewHints.Serialize);
        }
    }
}
