using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// A very simple in-place conversion node to use during conversion of objects during subsequent conversions
    /// </summary>
    public class TemporaryConversionNode : Node
    {
        /// <summary>
        /// Both terminals start as Void; the node only gives wires a temporary place to attach
        /// until ReconnectAndDelete joins them.
        /// </summary>
        private readonly NodeTerminal _inTerminal = new NodeTerminal(Direction.Input, SolvaNia.Void, "in");
        private readonly NodeTerminal _outTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "out");

        /// <summary>
        /// Default constructor
        /// </summary>
        public TemporaryConversionNode(SMPoint position)
        {
            // A 1x1 bounds matches MinimumSize, so the node takes up the least possible space on
            // the diagram.
            Bounds = new SMRect(position, new SMSize(1, 1));

            // Both hotspots sit at the node origin, so the incoming and outgoing wire ends meet at
            // one point and can be joined without a visible jog.
            // The node owns the two terminals it lists when it is attached (405 owns a computed component so).
            _inTerminal.Hotspot = new SMPoint(0f, 0f);

            _outTerminal.Hotspot = new SMPoint(0, 0);
        }

        /// <summary>
        /// The components of the node
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return _inTerminal;
                yield return _outTerminal;
            }
        }

        /// <summary>
        /// The minimum size of the node
        /// </summary>
        public override SMSize MinimumSize => new SMSize(1, 1);

        /// <summary>
        /// The input terminal of the node
        /// </summary>
        public NodeTerminal InputTerminal => _inTerminal;

        /// <summary>
        /// The output terminal of the node
        /// </summary>
        public NodeTerminal OutputTerminal => _outTerminal;

        /// <summary>
        /// Reconnects the wires and deletes the node
        /// </summary>
        internal void ReconnectAndDelete()
        {
            // The joints are captured before Delete, since deleting the node detaches its
            // terminals and these references would be lost.
            WireJoint wireJointOfSource = InputTerminal.ConnectedWireTerminal?.Joint; //input to node
            WireJoint wireJointOfSink = OutputTerminal.ConnectedWireTerminal?.Joint; //output of node

            Delete();

            // When both sides are wired, the two wire pieces are merged into one wire through the
            // owning diagram.
            if (wireJointOfSource != null && wireJointOfSink != null) //there are wires attached to tthe node so connect the wire
            {
                // The joints are detached from the deleted terminals before joining.
                wireJointOfSource.Terminal = null;
                wireJointOfSink.Terminal = null;
                wireJointOfSource.Wire.OwningDiagram.WireWithin(wireJointOfSource, wireJointOfSink);
            }
            else //there is a wire dangling, so remove those segments
            {
                // When only one side is wired, that wire is left open and its dangling segments
                // are trimmed; when neither side is wired, nothing remains to clean up.
                if (wireJointOfSource != null)
                {
                    wireJointOfSource.Terminal = null;
                    wireJointOfSource.Wire.RemoveDanglingSegments();
                }
                else if (wireJointOfSink != null)
                {
                    wireJointOfSink.Terminal = null;
                    wireJointOfSink.Wire.RemoveDanglingSegments();
                }
            }
        }
    }
}
