/*
 * Defines the diagram node that deletes an RT FIFO; it takes a refnum, a force flag and an error
 * input, and produces an error output. Type propagation only checks the wired "rt fifo" type. If
 * that type is not an RT FIFO refnum, it falls back to the default refnum type, and unlike the
 * create node it sets no message. This node has no refnum output, so nothing downstream depends on
 * the type it settles.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted.RealTime.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.RealTime.Dfir
{
    internal class RTFIFODeleteNode : PluginPrimitiveNode
    {
        /// <summary>
        /// ResourceId returns this value; the same number also appears as a literal in
        /// _primitiveData.
        /// </summary>
        public static readonly int StaticResourceId = 24003;

        /// <summary>
        /// List order sets the accessor indices below. The second number in each entry (00, 02, 03,
        /// 11) is not the index: "error out" is at index 3.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("rt fifo", 00, 0, true, false, true, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("force destroy? (F)", 02, 0, true, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in (no error)", 03, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("error out", 11, 2, false, true, false, false, false, false, false, PFTypes.Error),
        };

        /// <summary>
        /// One static instance is shared by all nodes of this kind and returned through
        /// TypeSpecificData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)8, 103, "RT FIFO Delete", 24003, 4, 3, 1, 4815, 15, 2, false, _terminalData, false, false, false);

        private RTFIFODeleteNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData)) { }

        private RTFIFODeleteNode(Diagram newParentDiagram, RTFIFODeleteNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

        public static RTFIFODeleteNode Create(Diagram diagram)
        {
            return new RTFIFODeleteNode(diagram);
        }

        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RTFIFODeleteNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Accessor indices follow list positions in _terminalData.
        /// </summary>
        public Terminal RtFifoTerminal => Terminals[0];

        public Terminal IsForceDestroyTerminal => Terminals[1];

        public Terminal ErrorInTerminal => Terminals[2];

        public Terminal ErrorOutTerminal => Terminals[3];

        /// <summary>
        /// The base pass runs first. After it, only the input refnum's type is adjusted.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            var rtDeleteNode = (RTFIFODeleteNode)node;

            // Takes the type from whatever is wired to the refnum input, such as the output of a
            // create node.
            SemanticAnalysisTools.PullInputType(rtDeleteNode.RtFifoTerminal);

            // IsOrImplements accepts the refnum type itself or anything implementing it; any other
            // type is replaced without raising an error.
            if (!(rtDeleteNode.RtFifoTerminal.DataType.IsOrImplements(RTFIFO.RTFifoRefnum)))
            {
                // reset type
                rtDeleteNode.RtFifoTerminal.DataType = RTFIFO.RTFifoRefnumDefaultDatatype;
            }
        }
    }
}
