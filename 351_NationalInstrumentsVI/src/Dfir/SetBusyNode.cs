using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Set Busy consolidated type.  Sets a control or indicator so that it is not available for user interaction.
    /// </summary>
    public sealed class SetBusyNode : ControlMethodNodeBase
    {
        /// <summary>
        /// Creates a Set Busy node.
        /// </summary>
        /// <param name="diagram">The diagram containing the Set Busy node.</param>
        /// <returns>The created Set Busy node.</returns>
        public static SetBusyNode Create(Diagram diagram)
        {
            // A fresh terminal table is built for each node instead of sharing a static one.
            return new SetBusyNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// The order fixes the terminal positions: reference in, reference out, error in, error
        /// out.
        /// </summary>
        internal static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            return new[]
            {
                new CommonPluginNodeTerminalInfo()
                {
                    // Both reference terminals start with the panel proxy control reference type
                    // built once in the static field below.
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Input,
                    Name = "reference in",
                    Usage = TerminalUsage.Logic
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = _panelProxyValriTor,
                    Direction = Direction.Output,
                    Name = "reference out"
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in",
                    Usage = TerminalUsage.Logic
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                }
            };
        }

        /// <summary>
        /// The parameter type is Node, so Create can pass a Diagram directly.
        /// </summary>
        private SetBusyNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. It keeps the terminals of the node being copied.
        /// </summary>
        private SetBusyNode(Node parentNode, ControlMethodNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(
            parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies the SetBusy into a new diagram
        /// </summary>
        /// <param name="newParentNode">DFIR node to contain the SetBusy node terminals.</param>
        /// <param name="copyInfo">Current node copy information. This includes old to new objects that have been copied from the old node into the new node.
        /// This indicates terminals used by the node that the node needs to reconnect to or a newly generated static class id.</param>
        /// <returns>New instance of the SetBusy node in the specified DFIR diagram</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // No cast is needed because the constructor accepts any Node parent.
            return new SetBusyNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Returns the runtime behavior flags for the SetBusy node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ImplicitStart;

        /// <summary>
        /// Type propagation as per <see cref="PluginNode"/>.
        /// </summary>
        /// <param name="typePropagationAccessor">Provides access to services, state, and other data available during type propagation.</param>
        /// <param name="cancellationToken">The cancellation token is checked periodically during type propagation. This gives the option to cancel compile at the moment of checking.</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the reference terminals are typed.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            //Make sure all the terminals are the correct types.
            //Control Reference In Type is not opinionated.
            //Control Reference Out Type is the same as the Control Reference In Type.
            //Error In Type is IErrorCluster.
            //Error Out Type is the same as the Error In Type.

            DoTypePropagationForReferenceTerminals(typeof(FrontPanelCanvasProxy));
        }

        /// <summary>
        /// Static initialization runs before Create or CreateTerminalInfo first use this field, so
        /// the table never sees it unset.
        /// </summary>
        private static readonly NationalInstruments.DataTypes.ValriTor _panelProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(FrontPanelCanvasProxy), null, null, new FrontPanelProxyPropertyTypeResolver());
     }
}
