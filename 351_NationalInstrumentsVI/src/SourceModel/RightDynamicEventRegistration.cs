using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Segment inside an event structure that depicts the run-time events
    /// for which to watch only when that event structure executes.
    /// </summary>
    public sealed class RightDynamicEventRegistration : DynamicEventRegistration
    {
        // XML Element Name
        private const string ElementName = "EventStructure.RightDynamicEventRegistration";

        /// <summary>
        /// Initializes a new instance of the <see cref="RightDynamicEventRegistration"/> class.
        /// </summary>
        public RightDynamicEventRegistration()
        {
            // The first terminal is the primary outer one and is always the source; every terminal
            // added after it is a sink.
            var terminal = MakePrimaryOuterTerminal(null);
            terminal.Direction = Direction.Output;
            terminal.DataType = NationalInstruments.DataTypes.EventDataTypes.DefaultEventRegistrationReference;
            // The hotspot sits on the right edge at the node width, so wires attach on the outside
            // of the right border.
            terminal.Hotspot = new SMPoint(NodeWidth, TerminalHotspots.SmallTerminalHotspotOffset);
            Docking = BorderNodeDocking.Right;
        }
        
        /// <inheritdoc />
        public override bool CanDelete => false;

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // Base layout runs first; directions are then reasserted because the base pass or an
            // undo may leave terminals with other directions.
            base.EnsureView(hints);
            
            var primaryTerminal = PrimaryOuterTerminal;
            primaryTerminal.Direction = Direction.Output;
            foreach (var terminal in Terminals)
            {
                // Only the primary terminal stays a source, whatever its position in the terminal
                // list.
                if (terminal == primaryTerminal)
                    continue;
                terminal.Direction = Direction.Input;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that know VI elements get the specific callback; any other visitor falls
            // back to the generic base handling.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
                viVisitor.VisitRightDynamicEventRegistration(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            // Non-terminal components get no direction.
            if (!(component is BorderNodeTerminal terminal))
                return;
            // Index zero is the primary source position; this keeps inserted terminals consistent
            // with the constructor and with EnsureView.
            if (Components.IndexOf(component) == 0)
                terminal.Direction = Direction.Output;
            else
                terminal.Direction = Direction.Input;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        // XML Factory Method

        /// <summary>
        /// Creates instances of this class on XML load.
        /// </summary>
        /// <param name="elementCreateInfo">Information needed to create the object</param>
        /// <returns>Created object</returns>
        /// <exception cref="ArgumentException">When the value of <i>elementCreateInfo</i> is <c>null</c></exception>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RightDynamicEventRegistration Create(IElementCreateInfo elementCreateInfo)
        {
            var retVal = new RightDynamicEventRegistration();
            retVal.Initialize(elementCreateInfo);
            return retVal;
        }
    }
}
