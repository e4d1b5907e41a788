/*
 * Cabling terminal on system hardware whose hotspot moves to the point where wiring starts or
 * ends, so the cable attaches where the user clicked. It is created for a new element from a
 * backing port, or parsed from XML, in which case its view is ensured after parsing once system
 * model content is present. A wire ending on it inside a nested diagram is routed to a point just
 * outside the chassis before landing on the terminal.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents a terminal on two <see cref="SystemHardware"/> elements that need to be cabled together.
    /// </summary>
    internal class MoveableCablingTerminal : SystemHardwareMoveableTerminal
    {
        private const string ElementName = "MoveableCablingTerminal";

        /// <summary>
        /// Constructor.
        /// </summary>
        public MoveableCablingTerminal(IPort backingPort)
            : base(backingPort)
        {
        }

        /// <inheritdoc />
        internal SystemHardware SystemHardware => Node as SystemHardware;

        /// <inheritdoc />
        public override XName XmlElementName
        {
            // Must match the name and namespace in the parse factory attribute on Create, so saved
            // terminals are read back as this type.
            get { return XName.Get(ElementName, "http://www.vendor.example/SystemDesigner/SystemDiagram"); }
        }

        /// <inheritdoc />
        [XmlParserFactoryMethod("MoveableCablingTerminal", "http://www.vendor.example/SystemDesigner/SystemDiagram")]
        public static new MoveableCablingTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing starts without a backing port; Init with the parse info fills the element
            // in.
            MoveableCablingTerminal moveableCablingTerminal = new MoveableCablingTerminal(null);
            moveableCablingTerminal.Init(elementCreateInfo);
            return moveableCablingTerminal;
        }

        /// <summary>
        /// Factory method for creating a MoveableCablingTerminal.
        /// </summary>
        /// <param name="backingPort">The backing port for the terminal.</param>
        /// <returns>A new <see cref="MoveableCablingTerminal"/></returns>
        public static MoveableCablingTerminal CreateSystemDiagramMovableCablingTerminal(IPort backingPort)
        {
            var terminal = new MoveableCablingTerminal(backingPort);
            terminal.Init(ElementCreateInfo.ForNew);
            return terminal;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // Deferred until the whole document is parsed, when SystemModelContent may be set;
                // a terminal without it gets no view.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
                {
                    if (SystemModelContent != null)
                    {
                        element.EnsureView(EnsureViewHints.MinimalHierarchy | EnsureViewHints.ForIO);
                    }
                });
            }
        }

        /// <inheritdoc />
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            // Saved so the setting can be restored after a nested-diagram wire is finished.
            bool autoRouting = context.Behavior.AutoRoutingEnabled;
            bool nested = Diagram is NestedDiagram;
            if (nested)
            {
                // Tacks the entire route up to the closest point outside the chassis, so the wire
                // leaves the enclosure before reaching the terminal.
                DiagramPoint outsidePoint = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(HotspotDiagramPoint, Side);
                context.PruneDeadJoints();
                context.TackCurrentWire(userHint, outsidePoint, WiringTackBehavior.EntireRoute);
                context.Behavior.AutoRoutingEnabled = false; // because we are pre-computing the route points.
            }
            WiringResult result = context.EndOnTerminal(userHint, this);
            if (nested)
            {
                // Restores the caller's auto-routing setting that was turned off above.
                context.Behavior.AutoRoutingEnabled = autoRouting;
            }
            return result;
        }

        /// <inheritdoc />
        public override WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
        {
            // Moves the hotspot to the click point before the base starts the wire there.
            UpdateTerminalPosition(p.Point);
            return base.StartWiring(scope, danglingEndHandling, p);
        }

        /// <inheritdoc />
        public override void EnsureHotspot(SMPoint point)
        {
            UpdateTerminalPosition(point);
        }

        /// <inheritdoc />
        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            UpdateTerminalPosition(p.Point);
            return base.EndWiring(context, userHint, p);
        }

        private void UpdateTerminalPosition(SMPoint point)
        {
            // The hotspot is relative to the node's top-left corner: a point at (150, 80) on a
            // node at left 100, top 50 gives a hotspot of (50, 30).
            Hotspot = new SMPoint(point.X - Node.Left, point.Y - Node.Top);
        }

        /// <inheritdoc />
        public override NationalInstruments.DataTypes.ValriTor DataType { get { return CableWire.CableType;} set { } }
    }
}
