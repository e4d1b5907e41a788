using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Send Notification VI stored as a primitive
    /// </summary>
    public sealed class SendNotificationPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// This table is static and shared by every instance. Its order fixes Terminals[0] to [4]
        /// as read by the accessors below.
        /// </summary>
        static private readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The notifier terminals start as notifiers of string. Type propagation below can
                // replace them based on what is wired.
                Name = "notifier",
                Direction = Direction.Input,
                Usage = TerminalUsage.Visible,
                DataType = PFTypes.MakeNotifier(SolvaNia.String)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "notification",
                Direction = Direction.Input,
                Usage = TerminalUsage.Visible,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in (no error)",
                Direction = Direction.Input,
                Usage = TerminalUsage.Logic,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "notifier out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Logic,
                DataType = PFTypes.MakeNotifier(SolvaNia.String)
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Logic,
                DataType = SolvaNia.Error
            }
        };

        /// <summary>
        /// Every new node is built from the same five-entry table.
        /// </summary>
        private SendNotificationPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It takes the terminals from the node being
        /// copied.
        /// </summary>
        private SendNotificationPrimitive(Diagram newParentDiagram, SendNotificationPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a Send Notification Primitive.
        /// </summary>
        /// <param name="diagram">The diagram containing the SendNotification Primitive.</param>
        /// <remarks> The parent diagram must derive from <see cref="Diagram"/>,
        /// which is true of all diagram types except REFNUM_CASE. </remarks>
        /// <returns>The created SendNotification Primitive.</returns>
        public static SendNotificationPrimitive Create(Diagram diagram)
        {
            // No null check is done here, unlike ScanFromFileNode.Create.
            return new SendNotificationPrimitive(diagram);
        }


        /// <summary>
        /// The runtime behavior flags for the Send Notification Primitive.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ImplicitStart | RuntimeBehaviorFlags.ImplicitStop;

        /// <summary>
        /// Reference in terminal
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// Element In Terminal
        /// </summary>
        public Terminal ValueInTerminal => Terminals[1];

        /// <summary>
        /// Error in Terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Returns the Reference Out Terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        /// Returns the Error Out Terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[4];

        /// <summary>
        /// Copies the Send Notification Primitive into a new diagram
        /// </summary>
        /// <param name="newParentNode">DFIR node to contain the Send Notification Primitive node terminals.</param>
        /// <param name="copyInfo">Current node copy information. This includes old to new objects that have been copied from the old node into the new node.
        /// This indicates terminals used by the constant that the constant needs to reconnect to or a newly generated static class id.</param>
        /// <returns>New instance of the Send Notification Primitive node in the specified DFIR diagram</returns>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new SendNotificationPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation as per <see cref="PluginNode"/>.
        /// </summary>
        /// <param name="typePropagationAccessor">Provides access to services, state, and other data available during type propagation.</param>
        /// <param name="cancellationToken">The cancellation token is checked periodically during type propagation. This gives the option to cancel compile at the moment of checking.</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the reference and element types are set.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // The reference out type and the notification value type are derived from the notifier
            // reference in. The notifier-of-string type is passed as the type to use alongside the
            // notifier constructor and test. The element type is read with GetElementType.
            ReferenceNodeTypePropagation.SetReferenceAndElementTerminalTypes(
                ReferenceInTerminal,
                ReferenceOutTerminal,
                ValueInTerminal,
                PFTypes.MakeNotifier,
                PFTypes.IsNotifier,
                PFTypes.MakeNotifier(SolvaNia.String),
                (x) => x.GetElementType());
        }
    }
}
