/*
 * Defines the diagram node that reads one element from an RT FIFO. It outputs the element, the
 * element count, the empty flag, a pass-through refnum and an error. Type propagation pulls the
 * refnum type from the wired input and resets it to the default refnum type if it is not an RT
 * FIFO refnum. It then takes the refnum's first generic parameter as the element type. That type
 * is copied to both "element" and "element out", and the input refnum type is copied to "rt fifo
 * out". As a result, a FIFO created for clusters of doubles makes this node's element terminals
 * that cluster type.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted.RealTime.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.RealTime.Dfir
{
    internal class RTFIFOReadNode : PluginPrimitiveNode
    {
        public static readonly int StaticResourceId = 24001;

        /// <summary>
        /// The order of entries sets the accessor indices. "element" and "element out" start as
        /// Int32 but are overwritten during propagation with the FIFO's element type.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("rt fifo", 00, 0, true, false, true, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("element", 01, 0, true, true, false, false, false, true, false, PFTypes.Int32),
            new TypeSpecificTerminalData("timeout in ms (0)", 02, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("error in (no error)", 03, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("# elements", 07, 0, false, true, false, false, false, false, false, PFTypes.UInt32),
            new TypeSpecificTerminalData("rt fifo out", 08, 0, false, true, false, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("element out", 09, 1, false, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("empty?", 10, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error out", 11, 3, false, true, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// One static instance is shared by all read nodes and returned through TypeSpecificData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)8, 101, "RT FIFO Read", 24001, 9, 4, 5, 4815, 15, 2, false, _terminalData, false, true, false);

        private RTFIFOReadNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData)) { }

        private RTFIFOReadNode(Diagram newParentDiagram, RTFIFOReadNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

        public static RTFIFOReadNode Create(Diagram diagram)
        {
            return new RTFIFOReadNode(diagram);
        }

        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RTFIFOReadNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Each index is the entry's position in _terminalData; for example, "empty?", numbered 10,
        /// sits at index 7.
        /// </summary>
        public Terminal RtFifoTerminal => Terminals[0];

        public Terminal ElementTerminal => Terminals[1];

        public Terminal TimeoutInMsTerminal => Terminals[2];

        public Terminal ErrorInTerminal => Terminals[3];

        public Terminal NumberOfElementsTerminal => Terminals[4];

        public Terminal RtFifoOutTerminal => Terminals[5];

        public Terminal ElementOutTerminal => Terminals[6];

        public Terminal IsEmptyTerminal => Terminals[7];

        public Terminal ErrorOutTerminal => Terminals[8];

        /// <summary>
        /// The base pass runs first, then the element and refnum terminal types are derived from
        /// the incoming refnum.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            var rtReadNode = (RTFIFOReadNode)node;
            
            // Must run before the check below, so the check sees the wired refnum type rather than
            // the starting default.
            SemanticAnalysisTools.PullInputType(rtReadNode.RtFifoTerminal);

            // A wire that is not an RT FIFO refnum is replaced with the default refnum type, so
            // the element lookup below works on a refnum type.
            if (!rtReadNode.RtFifoTerminal.DataType.IsOrImplements(RTFIFO.RTFifoRefnum))
            {
                // reset type
                rtReadNode.RtFifoTerminal.DataType = RTFIFO.RTFifoRefnumDefaultDatatype;
            }

            // First throws if there are no generic parameters. It relies on the refnum type
            // carrying its element type as a generic parameter, as the create node builds it.
            ValriTor elementType = rtReadNode.RtFifoTerminal.DataType.GetGenericParameters().First();

            // set types
            rtReadNode.ElementTerminal.DataType = elementType;
            // Input and output element terminals get the same type, so a wired default value and
            // the read result agree.
            rtReadNode.ElementOutTerminal.DataType = elementType;
            // Passes the refnum type through unchanged, so chained nodes see the same element
            // type.
            rtReadNode.RtFifoOutTerminal.DataType = rtReadNode.RtFifoTerminal.DataType;
        }
    }
}
