/*
 * Defines the Preview Queue Element node as a plugin primitive with a fixed set of seven
 * terminals: queue, timeout and error in as inputs, then queue out, element, timed-out flag and
 * error out as outputs. The terminal properties read the node's terminals by position, so they
 * depend on the order of the static terminal list. Type propagation takes the wired queue's type,
 * carries it to the queue output, and gives the element output that queue's element type. The node
 * reports that it is runtime-behavior aware and can block.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Preview Queue Element primitive.
    /// </summary>
    public sealed class PreviewQueueElementPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Every new node is built from the same static terminal list, so each instance gets the
        /// same terminal names, directions and default types.
        /// </summary>
        private PreviewQueueElementPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Used by CopyNodeInto; it passes no terminal list and hands the source node to the base
        /// constructor instead.
        /// </summary>
        private PreviewQueueElementPrimitive(Diagram newParentDiagram, PreviewQueueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creating a new node
        /// </summary>
        /// <param name="diagram"> The diagram of the new node </param>
        public static PreviewQueueElementPrimitive Create(Diagram diagram)
        {
            return new PreviewQueueElementPrimitive(diagram);
        }

        /// <summary>
        /// Queue input terminal
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// Timeout input terminal
        /// </summary>
        public Terminal TimeoutTerminal => Terminals[1];

        /// <summary>
        /// Error cluster input terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Queue output terminal
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        /// Element output terminal
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[4];

        /// <summary>
        /// Timed out Boolean terminal
        /// </summary>
        public Terminal TimedOutTerminal => Terminals[5];

        /// <summary>
        /// Error cluster output terminal
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[6];

        /// <summary>
        /// Gets the runtime behavior of this node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RuntimeBehaviorAware
                                                                | RuntimeBehaviorFlags.CanBlock;

        /// <summary>
        /// Factory method to the "Copy" facility.
        /// </summary>
        /// <param name="newParentNode"> The node's parent diagram
        /// <param name="copyInfo"> Information and tools for performing the copy
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PreviewQueueElementPrimitive((Diagram) newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base typing runs first, so the two assignments below overwrite whatever it leaves on
            // the output terminals.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // The predicate accepts only queue types, so the reference input takes its wired type
            // only when that type is a queue.
            SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, t => t.IsQueue());

            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            // The element type is read from the queue type: a queue of Int32 gives an Int32
            // element, and the default queue of String gives a String element.
            ValueOutTerminal.DataType = ReferenceInTerminal.DataType.GetElementType();
        }

        /// <summary>
        /// Entry order sets terminal indices 0 to 6, matching the positional properties above;
        /// reordering or inserting an entry here shifts every one of them.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new List
            <CommonPluginNodeTerminalInfo>()
        {
               new CommonPluginNodeTerminalInfo()
                {
                    // The default queue type holds strings, which matches the element output's
                    // default String type.
                    Name = "queue",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Optional,
                    DataType = PFTypes.MakeQueue(SolvaNia.String)
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "timeout in ms (-1)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Readonly,
                    DataType = SolvaNia.Int32
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "error in (no error)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Readonly,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "queue out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Writeonly,
                    DataType = PFTypes.MakeQueue(SolvaNia.String)
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "element",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Writeonly,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "timed out?",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Writeonly,
                    DataType = SolvaNia.Boolean
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Writeonly,
                    DataType = SolvaNia.Error
                }
        };
    }
}
