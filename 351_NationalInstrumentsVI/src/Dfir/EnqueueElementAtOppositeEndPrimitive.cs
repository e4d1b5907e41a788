using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin primitive that adds an element to a queue. Its terminal layout, runtime flags and
    /// type propagation are the same as EnqueueElementPrimitive, so a change to one usually needs
    /// the same change in the other.
    /// </summary>
    public sealed class EnqueueElementAtOppositeEndPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Private so that instances come only from Create and from copying. Both of these pass the
        /// shared _terminalData, which fixes the terminal order.
        /// </summary>
        private EnqueueElementAtOppositeEndPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It leaves all copying of state to the base class,
        /// because this node has no fields of its own.
        /// </summary>
        private EnqueueElementAtOppositeEndPrimitive(Diagram newParentDiagram, EnqueueElementAtOppositeEndPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create an instance of this primitive node
        /// </summary>
        /// <param name="diagram">Parent diagram of node</param>
        /// <returns>New instance of EnqueueElementAtOppositeEndPrimitive</returns>
        public static EnqueueElementAtOppositeEndPrimitive Create(Diagram diagram)
        {
            // Terminals come from _terminalData, in the order that the Terminals[0..6] accessors
            // below rely on.
            return new EnqueueElementAtOppositeEndPrimitive(diagram);
        }

        #region Logical Terminals
        /// <summary>
        /// Gets the reference in terminal of the primitive node
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// Gets the value in terminal of the primitive node
        /// </summary>
        public Terminal ValueInTerminal => Terminals[1];

        /// <summary>
        /// Gets the timeout terminal of the primitive node
        /// </summary>
        public Terminal TimeoutTerminal => Terminals[2];

        /// <summary>
        /// Gets the error in terminal of the primitive node
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// Gets the reference out terminal of the primitive node
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[4];

        /// <summary>
        /// Gets the timed out terminal of the primitive node
        /// </summary>
        public Terminal TimedOutTerminal => Terminals[5];
        /// <summary>
        /// Gets the error out terminal of the primitive node
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[6];
        #endregion

        /// <summary>
        /// Gets the runtime behavior of the primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior =>
            RuntimeBehaviorFlags.MayAccessExternalResources | RuntimeBehaviorFlags.HasLogicalSideEffects;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes a primitive is always copied into a Diagram. Any other parent type
            // throws InvalidCastException.
            return new EnqueueElementAtOppositeEndPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The entry order defines the terminal indices: 0 queue, 1 element, 2 timeout, 3 error in,
        /// 4 queue out, 5 timed out, 6 error out. Reordering entries silently remaps every terminal
        /// property above.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
            new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // The string queue and string element types are only defaults.
                    // DoTypePropagationAsync replaces them with whatever is wired in.
                    Name = "queue",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Logical | TerminalUsage.Data,
                    DataType = PFTypes.MakeQueue(SolvaNia.String),
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "element",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Logical | TerminalUsage.Data,
                    DataType = SolvaNia.String,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "timeout in ms (-1)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.LogicalInput,
                    DataType = SolvaNia.Int32,
                } ,
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in (no error)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.LogicalInput,
                    DataType = SolvaNia.Error,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "queue out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.LogicalOutput,
                    DataType = PFTypes.MakeQueue(SolvaNia.String),
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "timed out?",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.LogicalOutput,
                    DataType = SolvaNia.Boolean,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.LogicalOutput,
                    DataType = SolvaNia.Error,
                }
            };

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first. The reference and element types are then set on top of its
            // result, so this order must be kept.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Sets queue in, queue out and element to matching types. PFTypes.IsQueue recognises a
            // wired queue, GetElementType takes its element type, and MakeQueue rebuilds a queue
            // type from an element type. A queue of string is the fallback when nothing decides
            // the type.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(ReferenceInTerminal, ReferenceOutTerminal, ValueInTerminal,
                PFTypes.MakeQueue, PFTypes.IsQueue, PFTypes.MakeQueue(SolvaNia.String), ValriTorExtensions.GetElementType);
        }
    }
}
