/*
 * Defines the diagram node that writes one element into an RT FIFO. It takes a refnum, an element,
 * a timeout, an error input and an overwrite flag. It outputs the element count, a pass-through
 * refnum, a timed-out flag and an error. Type propagation pulls the refnum type from the wired
 * input and replaces anything that is not an RT FIFO refnum with the default refnum type. It then
 * gives the "element" input the refnum's first generic parameter and copies the refnum type to "rt
 * fifo out". Unlike the read node, there is no element output to type.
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
    internal class RTFIFOWriteNode : PluginPrimitiveNode
    {
        public static readonly int StaticResourceId = 24002;

        /// <summary>
        /// The order of entries sets the accessor indices. "element" starts as Int32 and is
        /// overwritten with the FIFO's element type during propagation.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("rt fifo", 00, 0, true, false, true, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("element", 01, 0, true, false, true, false, false, true, false, PFTypes.Int32),
            new TypeSpecificTerminalData("timeout in ms (0)", 02, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("error in (no error)", 03, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("overwrite on timeout (T)", 05, 0, true, true, false, false, false, true, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("# elements", 07, 0, false, true, false, false, false, false, false, PFTypes.UInt32),
            new TypeSpecificTerminalData("rt fifo out", 08, 0, false, true, false, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("timed out?", 10, 4, false, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error out", 11, 3, false, true, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// One static instance is shared by all write nodes and returned through TypeSpecificData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)8, 102, "RT FIFO Write", 24002, 9, 5, 4, 4815, 15, 2, false, _terminalData, false, true, false);

        private RTFIFOWriteNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData)) { }

        private RTFIFOWriteNode(Diagram newParentDiagram, RTFIFOWriteNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

        public static RTFIFOWriteNode Create(Diagram diagram)
        {
            return new RTFIFOWriteNode(diagram);
        }

        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RTFIFOWriteNode((Diagram)newParentNode, this, copyInfo);
        }

        public Terminal RtFifoTerminal => Terminals[0];

        public Terminal ElementTerminal => Terminals[1];

        public Terminal TimeoutInMsTerminal => Terminals[2];

        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// Indices follow list position, not the entry numbers: "overwrite on timeout (T)",
        /// numbered 05, is index 4, and "timed out?", numbered 10, is index 7.
        /// </summary>
        public Terminal OverwriteOnTimeoutTerminal => Terminals[4];

        public Terminal NumberOfElementsTerminal => Terminals[5];

        public Terminal RtFifoOutTerminal => Terminals[6];

        public Terminal IsTimedOutTerminal => Terminals[7];

        public Terminal ErrorOutTerminal => Terminals[8];

        /// <summary>
        /// The base pass runs first, then the element input and the refnum output are typed from
        /// the incoming refnum.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            var rtWriteNode = (RTFIFOWriteNode)node;
            
            // Must come before the check so the check tests the wired refnum type.
            SemanticAnalysisTools.PullInputType(rtWriteNode.RtFifoTerminal);

            // Any wired type that is not an RT FIFO refnum is reset without a message, so
            // GetGenericParameters below reads a refnum type.
            if (!rtWriteNode.RtFifoTerminal.DataType.IsOrImplements(RTFIFO.RTFifoRefnum))
            {
                // reset type
                rtWriteNode.RtFifoTerminal.DataType = RTFIFO.RTFifoRefnumDefaultDatatype;
            }

            // Takes the element type from the refnum's first generic parameter; First throws if
            // there is none.
            ValriTor elementType = rtWriteNode.RtFifoTerminal.DataType.GetGenericParameters().First();

            // set types
            rtWriteNode.ElementTerminal.DataType = elementType;
            // Passes the refnum type through so a chained read or write gets the same element
            // type.
            rtWriteNode.RtFifoOutTerminal.DataType = rtWriteNode.RtFifoTerminal.DataType;
        }
    }
}
