/*
 * Defines the diagram node that creates an RT FIFO, plus the rules for which element types such a
 * FIFO may carry. After the base pass, type propagation pulls the element type wired to the "type"
 * terminal and checks it with IsSupportedDataType. It then sets the "rt fifo" output to a refnum
 * type built from that element type. The Read, Write and Delete nodes pull that refnum type from
 * their own "rt fifo" inputs, so the element type chosen here reaches them. When the check fails,
 * the node gets a semantic error and both terminals fall back to the default types, so later nodes
 * still see a usable refnum.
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
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.RealTime.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.RealTime.Dfir
{
    internal class RTFIFOCreateNode : PluginPrimitiveNode
    {
        /// <summary>
        /// ResourceId returns this value. The same number also appears as a literal in
        /// _primitiveData below; the sibling FIFO nodes use 24001 to 24003.
        /// </summary>
        public static readonly int StaticResourceId = 24000;

        /// <summary>
        /// The order of these entries sets the terminal positions that the accessors below use. The
        /// listed types are only starting types: "type" starts as Int32 and "rt fifo" as the
        /// default refnum, and DoTypePropagationAsync replaces both.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("name (unnamed)", 00, 0, true, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("type", 01, 0, true, false, true, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("create if not found? (T)", 02, 0, true, true, false, false, false, true, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in (no error)", 03, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("size (10)", 04, 0, true, true, false, false, false, false, false, PFTypes.UInt32),
            new TypeSpecificTerminalData("datapoints in waveform (1)", 05, 0, true, true, false, false, false, false, false, PFTypes.UInt32),
            new TypeSpecificTerminalData("elements in array (1)", 06, 0, true, true, false, false, false, false, false, PFTypes.UInt32),
            new TypeSpecificTerminalData("r/w modes (polling,polling)", 07, 0, true, true, false, false, false, false, false, RTFIFO.RTFifoRWModes),
            new TypeSpecificTerminalData("rt fifo", 08, 0, false, true, false, false, false, false, false, RTFIFO.RTFifoRefnumDefaultDatatype),
            new TypeSpecificTerminalData("created new?", 10, 2, false, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error out", 11, 3, false, true, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary>
        /// One static instance is shared by every node of this kind, returned through
        /// TypeSpecificData, and built from the terminal table above.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData((PrimitiveProc)8, 100, "RT FIFO Create", 24000, 11, 8, 3, 4815, 15, 2, false, _terminalData, false, false, false);

        /// <summary>
        /// The constructor is private, so new nodes come from Create and copies come from
        /// CopyNodeInto.
        /// </summary>
        private RTFIFOCreateNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData)) { }

        private RTFIFOCreateNode(Diagram newParentDiagram, RTFIFOCreateNode nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo) { }

        public static RTFIFOCreateNode Create(Diagram diagram)
        {
            return new RTFIFOCreateNode(diagram);
        }

        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// The cast to Diagram throws InvalidCastException if the new parent is not a Diagram.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RTFIFOCreateNode((Diagram)newParentNode, this, copyInfo);
        }

        public Terminal NameUnnamedTerminal => Terminals[0];

        public Terminal TypeTerminal => Terminals[1];

        public Terminal IsCreateIfNotFoundTerminal => Terminals[2];

        public Terminal ErrorInTerminal => Terminals[3];

        public Terminal SizeTerminal => Terminals[4];

        public Terminal DatapointsInWaveformTerminal => Terminals[5];

        public Terminal ElementsInArrayTerminal => Terminals[6];

        public Terminal ROrWModesTerminal => Terminals[7];

        public Terminal RtFifoTerminal => Terminals[8];

        /// <summary>
        /// Indices count list positions, not the number written in each entry: index 9 is the tenth
        /// entry, "created new?", whose own number is 10. Inserting an entry shifts every later
        /// index.
        /// </summary>
        public Terminal IsCreatedNewTerminal => Terminals[9];

        public Terminal ErrorOutTerminal => Terminals[10];

        /// <summary>
        /// Passes topLevel as true, so an array is accepted only at the outermost level.
        /// </summary>
        public static bool IsSupportedDataType(ValriTor type)
        {
            return IsSupportedDataTypeInternal(type, true);
        }

        /// <summary>
        /// Scalars, waveforms and references pass directly. A cluster passes only if every field
        /// passes as a nested type. For example, a 1-D array of clusters of numerics passes. A
        /// cluster that holds an array fails, because nested calls use topLevel false. A 2-D array
        /// and an array of arrays also fail.
        /// </summary>
        static bool IsSupportedDataTypeInternal(ValriTor type, bool topLevel)
        {
            if (type.IsNumeric() || type.IsComplex() || type.IsBoolean() || type.IsTimestamp())
            {
                return true;
            }
            if (type.IsAnalogWaveform() || type.IsExtendedAnalogWaveform() || type.IsComplexAnalogWaveform())
            {
                return true;
            }
            if (type.IsReferenceType())
            {
                return true;
            }
            if (type.IsCluster())
            {
                // All returns true on an empty sequence, so a cluster with no fields counts as
                // supported.
                return type.GetFields().All(field => IsSupportedDataTypeInternal(field.GetDataType(), false));
            }
            // Only rank-1 arrays are checked, and their element is checked as nested, which is
            // what blocks arrays of arrays.
            if (topLevel && type.IsArray() && type.GetRank() == 1)
            {
                return IsSupportedDataTypeInternal(type.GetElementType(), false);
            }
            return false;
        }

        /// <summary>
        /// The base pass runs first. The node's type is then resolved from the source wired to
        /// TypeTerminal.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            var rtCreateNode = (RTFIFOCreateNode)node;

            // pull input type (from concrete type terminal)
            SemanticAnalysisTools.PullInputType(rtCreateNode.TypeTerminal);
            // This is the type pulled from the wire, or the terminal's current type if nothing
            // newer was pulled.
            var dataType = rtCreateNode.TypeTerminal.DataType;
            if (!IsSupportedDataType(dataType))
            {
                var infoDictionary = new Dictionary<string, object> {{"DataType", dataType}};
                // The unsupported type goes into the message's info dictionary under "DataType" so
                // the error can name it.
                rtCreateNode.SetDfirMessage(
                    MessageSeverity.Error,
                    BuiltInMessageCategory.Semantic,
                    RealTimeTargetErrorMessage.RTFifoUnsupportedDataType,
                    infoDictionary);

                // reset type
                rtCreateNode.TypeTerminal.DataType = RTFIFO.RTFifoDefaultDatatype;
                // Both terminals are reset together so the output refnum matches the default
                // element type, and downstream nodes still propagate with it.
                rtCreateNode.RtFifoTerminal.DataType = RTFIFO.CreateRTFifoRefnum(RTFIFO.RTFifoDefaultDatatype);
            }
            else
            {
                // The refnum's generic parameter is this element type. The Read and Write nodes
                // take it back out with GetGenericParameters().First().
                rtCreateNode.RtFifoTerminal.DataType = RTFIFO.CreateRTFifoRefnum(dataType);
            }
        }
    }
}
