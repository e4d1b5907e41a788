using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the FlushQueue primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public sealed class FlushQueuePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminals are built from the static table, whose order the index-based properties depend
        /// on.
        /// </summary>
        private FlushQueuePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private FlushQueuePrimitive(Diagram newParentDiagram, FlushQueuePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create an instance of the FlushQueue primitive.
        /// </summary>
        public static FlushQueuePrimitive Create(Diagram diagram)
        {
            return new FlushQueuePrimitive(diagram);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // MutatesArguments reflects that the queue is emptied; IsErrorAware ties the
                // node's execution to the error cluster.
                return RuntimeBehaviorFlags.IsErrorAware | RuntimeBehaviorFlags.MutatesArguments;
            }
        }

        /// <summary>
        /// Input reference terminal for the FlushQueue primitive.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get { return this.Terminals[0]; }
        }

        /// <summary>
        /// Input error terminal for the FlushQueue primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary>
        /// Output reference terminal for the FlushQueue primitive.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary>
        /// Output values array terminal for the FlushQueue primitive.
        /// </summary>
        public Terminal ValuesOutTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary>
        /// Output error terminal for the FlushQueue primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[4]; }
        }

        /// <summary>
        /// Creates a copy of the FlushQueue primitive.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlushQueuePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken).ConfigureAwait(false);

            // The wired type is accepted only if it is a queue; otherwise the terminal keeps a
            // queue type, so the element type used below stays valid.
            SemanticAnalysisTools.PullCompatibleInputType(ReferenceInTerminal, t => PFTypes.IsQueue(t));
            // The reference passes through unchanged, so the output matches the exact queue type
            // wired in.
            ReferenceOutTerminal.DataType = ReferenceInTerminal.DataType;
            // The output array uses the queue's element type; for example, a queue of Int32 gives
            // an Int32 array, with a cluster wrapper added where the helper requires one.
            ValuesOutTerminal.DataType = PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(ReferenceInTerminal.DataType.GetElementType());
        }

        /// <summary>
        /// The default queue-of-string types are placeholders that propagation replaces with the
        /// wired queue's types.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "queue",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Error,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "queue out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ProgrammerAccessOnly,
                DataType = PFTypes.MakeQueue(SolvaNia.String),
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "remaining elements",
                Direction = Direction.Output,
                Usage = TerminalUsage.ProgrammerAccessOnly,
                DataType = SolvaNia.StringArray1D,
            },

            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ProgrammerAccessOnly,
                DataType = SolvaNia.Error,
            },
        };
    }
}
