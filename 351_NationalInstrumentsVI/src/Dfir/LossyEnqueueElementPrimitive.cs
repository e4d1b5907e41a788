using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The Lossy Enqueue Element primitive node
    /// </summary>
    public sealed class LossyEnqueueElementPrimitive : PluginPrimitiveNode
    {
        #region Constructor

        /// <summary>
        /// Used only by Create; the terminals always come from _terminalData.
        /// </summary>
        private LossyEnqueueElementPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. The base copies the terminals of nodeToCopy.
        /// </summary>
        private LossyEnqueueElementPrimitive(Diagram newParentDiagram, LossyEnqueueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create primitive node.
        /// </summary>
        /// <param name="diagram">The diagram to place the node on</param>
        public static LossyEnqueueElementPrimitive Create(Diagram diagram)
        {
            return new LossyEnqueueElementPrimitive(diagram);
        }

        #endregion

        #region LossyEnqueueElementPrimitive

        /// <summary>
        /// Runtime behavior flags for the node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.DoesLineByLineSynchronousExecution | RuntimeBehaviorFlags.DoesNotLookLikeWireUse;

        #endregion

        #region Terminal Indices
        /// <summary>
        /// Each index is a position in _terminalData, inputs first and then outputs. Keep both in
        /// the same order.
        /// </summary>
        private const int ReferenceInTerminalIndex = 0;
        private const int ValueInTerminalIndex = 1;
        private const int ErrorInTerminalIndex = 2;
        private const int ReferenceOutTerminalIndex = 3;
        private const int OverflowedValueOutTerminalIndex = 4;
        private const int OverflowedTerminalIndex = 5;
        private const int ErrorOutTerminalIndex = 6;
        #endregion

        #region Terminals Access
        /// <summary>
        /// Access the reference terminal by name
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[ReferenceInTerminalIndex];
        /// <summary>
        /// Access the value terminal by name
        /// </summary>
        public Terminal ValueInTerminal => Terminals[ValueInTerminalIndex];
        /// <summary>
        /// Access the error in terminal by name
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[ErrorInTerminalIndex];
        /// <summary>
        /// Access the reference out terminal by name
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[ReferenceOutTerminalIndex];
        /// <summary>
        /// Access the overflowed value out terminal by name
        /// </summary>
        public Terminal OverflowedValueOutTerminal => Terminals[OverflowedValueOutTerminalIndex];
        /// <summary>
        /// Access the overflowed terminal by name
        /// </summary>
        public Terminal OverflowedTerminal => Terminals[OverflowedTerminalIndex];
        /// <summary>
        /// Access the error out terminal by name
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[ErrorOutTerminalIndex];
        #endregion

        #region Copy Node
        /// <summary>
        /// Copies the Node into the passed in parent node
        /// </summary>
        /// <param name="newParentNode">The parent node to copy into</param>
        /// <param name="copyInfo">Copy information</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new LossyEnqueueElementPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Queue terminals are declared as a queue of strings and the element as a string. These
        /// are defaults; type propagation replaces them with the wired types.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // "queue" and "element" are the only required terminals. All outputs are optional.
                Name = "queue",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "element",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "queue out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "overflow element",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "overflow?",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
        };

        /// <summary>
        /// Propagates types through the node's terminals.
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor for the compile</param>
        /// <param name="cancellationToken">The CompileCancellationToken for the compile</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base call sets the declared types first. The reference helper then overrides
            // them with the wired types.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Keeps the queue in, the queue out and the element in consistent. The element type is
            // read from the queue's element type, and a queue of strings is the fallback when
            // nothing usable is wired.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(
                ReferenceInTerminal,
                ReferenceOutTerminal,
                ValueInTerminal,
                PFTypes.MakeQueue,
                PFTypes.IsQueue,
                PFTypes.MakeQueue(SolvaNia.String),
                ValriTorExtensions.GetElementType);
            // Must run after the helper call, since the value input's type is only final at that
            // point. The overflow element carries the same data as "element", so it takes that
            // element's type, e.g. an Int32 element gives an Int32 overflow output.
            OverflowedValueOutTerminal.DataType = ValueInTerminal.DataType;
        }
    }
}
