using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Cast From Session (now called Session To Refnum) VI stored as a primitive
    /// </summary>
    public sealed class SessionToRefnumPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Outputs come before inputs in this table, unlike the other nodes. The accessors below
        /// depend on this exact order.
        /// </summary>
        static private readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Terminals[0] is error out.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Logic,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "Refnum",
                Direction = Direction.Output,
                Usage = TerminalUsage.Logic,
                DataType = SolvaNia.Void
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in(no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Logic,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "Session",
                Direction = Direction.Input,
                Usage = TerminalUsage.Visible,
                DataType = SolvaNia.UInt64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "Class Type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Visible,
                DataType = SolvaNia.Void
            }
        };

        /// <summary>
        /// Every instance is built from the shared static table.
        /// </summary>
        private SessionToRefnumPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It takes the terminals from the node being
        /// copied.
        /// </summary>
        private SessionToRefnumPrimitive(Diagram newParentDiagram, SessionToRefnumPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a Session To Refnum Primitive.
        /// </summary>
        /// <param name="diagram">The diagram containing the SessionToRefnum Primitive.</param>
        /// <remarks> The parent diagram must derive from <see cref="Diagram"/>,
        /// which is true of all diagram types except REFNUM_CASE. </remarks>
        /// <returns>The created SessionToRefnum Primitive.</returns>
        public static SessionToRefnumPrimitive Create(Diagram diagram)
        {
            // No null check is done on the diagram here.
            return new SessionToRefnumPrimitive(diagram);
        }


        /// <summary>
        /// Terminal returns error value
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Terminal returns refnum value
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[1];

        /// <summary>
        /// Terminal sets error value
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Terminal sets session value
        /// </summary>
        public Terminal SessionInTerminal => Terminals[3];

        /// <summary>
        /// Terminal sets GType value
        /// </summary>
        public Terminal TypeTerminal => Terminals[4];

        /// <summary>
        /// Returns the runtime behavior flags for the Cast From Session Primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ImplicitStart |
                                                                RuntimeBehaviorFlags.ImplicitStop |
                                                                RuntimeBehaviorFlags.CanGoIdle;

        /// <summary>
        /// Copies the SessionToRefnumPrimitive into a new diagram
        /// </summary>
        /// <param name="newParentNode">DFIR node to contain the SessionToRefnumPrimitive node terminals.</param>
        /// <param name="copyInfo">Current node copy information. This includes old to new objects that have been copied from the old node into the new node.
        /// This indicates terminals used by the constant that the constant needs to reconnect to or a newly generated static class id.</param>
        /// <returns>New instance of the SessionToRefnumPrimitive node in the specified DFIR diagram</returns>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new SessionToRefnumPrimitive((Diagram) newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation as per <see cref="PluginNode"/>.
        /// </summary>
        /// <param name="typePropagationAccessor">Provides access to services, state, and other data available during type propagation.</param>
        /// <param name="cancellationToken">The cancellation token is checked periodically during type propagation. This gives the option to cancel compile at the moment of checking.</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the checks and type assignment below.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // The session input must be wired. Its UInt64 type is fixed by the terminal table.
            SemanticAnalysisTools.TestRequiredTerminalConnected(SessionInTerminal);

            // Require the input GType terminal to have a reference in type.
            this.VerifyReferenceInTerminal(TypeTerminal);

            // Make the out refnum terminal the same type as the inref terminal.
            ReferenceOutTerminal.DataType = TypeTerminal.DataType;
        }
    }
}
