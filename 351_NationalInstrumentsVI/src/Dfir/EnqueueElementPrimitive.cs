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
    /// Plugin primitive that adds an element to a queue. It mirrors
    /// EnqueueElementAtOppositeEndPrimitive terminal for terminal, so keep the two in step.
    /// </summary>
    public sealed class EnqueueElementPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Private so that every instance is built with the shared _terminalData, through Create or
        /// through copying.
        /// </summary>
        private EnqueueElementPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor for CopyNodeInto. All state lives in the base class.
        /// </summary>
        private EnqueueElementPrimitive(Diagram newParentDiagram, EnqueueElementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create an instance of this primitive node
        /// </summary>
        /// <param name="diagram">Parent diagram of node</param>
        /// <returns>New instance of EnqueueElementPrimitive</returns>
        public static EnqueueElementPrimitive Create(Diagram diagram)
        {
            // The resulting terminal order is the one the Terminals[0..6] properties index into.
            return new EnqueueElementPrimitive(diagram);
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
            // Assumes the new parent is a Diagram. Any other parent node type makes this cast
            // throw.
            return new EnqueueElementPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Index order is significant: 0 queue, 1 element, 2 timeout, 3 error in, 4 queue out, 5
        /// timed out, 6 error out. It must match the logical terminal properties.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
            new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // A queue of string is a placeholder type. Type propagation overwrites it
                    // based on the wiring.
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
            // Base propagation must complete before the queue and element types are adjusted
            // below.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Keeps queue in, queue out and element consistent. The queue type comes from a wired
            // queue or is rebuilt from the element type, with a queue of string as the fallback.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(ReferenceInTerminal, ReferenceOutTerminal, ValueInTerminal,
                PFTypes.MakeQueue, PFTypes.IsQueue, PFTypes.MakeQueue(SolvaNia.String), ValriTorExtensions.GetElementType);
        }
    }
}
