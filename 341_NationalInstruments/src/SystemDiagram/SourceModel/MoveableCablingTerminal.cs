/*
 * Implements a terminal for cable wires that the user can slide around its hardware node. The XML
 * parser builds it with no backing port, while new terminals get one; after parsing, view setup
 * waits until the parse completes. Every wiring entry point that takes a point first moves the
 * hotspot there in node-relative coordinates. Ending a wire inside a nested diagram first tacks
 * the wire at the closest point outside the chassis.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Common;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class MoveableCablingTerminal : SystemHardwareMoveableTerminal
    {
        private const string ElementName = "MoveableCablingTerminal";
        private const string XmlNamespaceString = "http://www.vendor.example/SystemDesigner/SystemDiagram";

        /// <summary>
        /// XmlElementName returns the same element name and namespace, so saved terminals are read
        /// back through this factory.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaceString)]
        public static new MoveableCablingTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            var wireTerminal = new MoveableCablingTerminal(null);
            wireTerminal.Initialize(elementCreateInfo);
            return wireTerminal;
        }

        public static MoveableCablingTerminal CreateSystemDiagramMovableCablingTerminal(IPort backingPort)
        {
            var wireTerminal = new MoveableCablingTerminal(backingPort);
            wireTerminal.Initialize(ElementCreateInfo.ForNew);
            return wireTerminal;
        }

        public MoveableCablingTerminal(IPort backingPort)
            : base(backingPort)
        {
        }

        internal SystemHardware SystemHardware
        {
            get
            {
                // Null when the owning node is not SystemHardware.
                return Node as SystemHardware;
            }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaceString); }
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            if (info.ForParse)
            {
                // The fixup runs only after parsing completes, so EnsureView works on a fully
                // loaded document; terminals with no model content are left as parsed.
                info.FixupRegistrar.RegisterParseCompleteFixup(this,
                    (element, services) =>
                    {
                        if (SystemModelContent != null)
                        {
                            ((IViewElement)element).EnsureView(EnsureViewHints.ReplaceView);
                        }
                        return;
                    });
            }
        }

        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
        {
            // Saves the current auto-routing setting so it can be restored once the wire has ended
            // on this terminal.
            var disableAutoRouting = context.Behavior.AutoRoutingEnabled;
            var isInChassis = this.Diagram is NestedDiagram;
            if (isInChassis)
            {
                // In a chassis, dead joints are pruned and the wire is first tacked at the point
                // outside the chassis closest to the hotspot for this side.
                var pointOnChassis = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(HotspotDiagramPoint, Side);

                context.PruneDeadJoints();
                context.TackCurrentWire(userHint, pointOnChassis, WiringTackBehavior.AutoJoint);

                // only disable auto routing after tacking point on chassis and end on terminal. 
                // This approach helps in creating a dead wire while starting within a chassis and ending outside	
                context.Behavior.AutoRoutingEnabled = false;
            }
            WiringResult result = context.EndOnTerminal(userHint, this);
            if (isInChassis)
            {
                // Restores the saved setting only in the chassis case, the only case that changed
                // it.
                context.Behavior.AutoRoutingEnabled = disableAutoRouting;
            }
            return result;
        }

        public override WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
        {
            UpdateTerminalPosition(p.Point);
            return base.StartWiring(scope, danglingEndHandling, p);
        }

        public override void EnsureHotspot(Core.SMPoint point)
        {
            UpdateTerminalPosition(point);
        }

        public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
        {
            UpdateTerminalPosition(p.Point);
            return base.EndWiring(context, userHint, p);
        }

        private void UpdateTerminalPosition(Core.SMPoint point)
        {
            // Stores the point relative to the node's top-left corner: a point (150, 80) on a node
            // at (100, 60) gives a hotspot of (50, 20).
            Hotspot = new Core.SMPoint(point.X - Node.Left, point.Y - Node.Top);
        }

        public override NationalInstruments.DataTypes.ValriTor DataType
        {
            get
            {
                return CableWire.CableType;
            }
            set
            {
                // DataType is always CableType, so this setter is a no-op.
            }
        }
    }
}
