using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR node for getting the handle of the panel window.
    /// </summary>
    public sealed class GetWindowHandleNode : ControlMethodNodeBase
    {
        #region Public Fields

        /// <summary>
        /// Terminal name also referenced elsewhere in the assembly, so renaming it must be done
        /// everywhere it is used.
        /// </summary>
        internal const string HandleTerminalName = "handle";

        #endregion

        #region Public Properties

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The node is flagged as exception-free but with local side effects.
            get
            {
                // This node cannot throw runtime exceptions AND can cause local side effects.
                return RuntimeBehaviorFlags.LocalSideEffects | RuntimeBehaviorFlags.NoRuntimeException;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method that creates the <see cref="GetWindowHandleNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram in which the new node should be present.</param>
        /// <param name="controlReferenceType">The ValriTor of the control reference</param>
        /// <returns> Newly created <see cref="GetWindowHandleNode"/>.</returns>
        public static GetWindowHandleNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            // Terminals are built from the given control reference type, with the handle output
            // appended after the common ones.
            return new GetWindowHandleNode(diagram, CreateTerminalInfo(controlReferenceType));
        }

        /// <summary>
        /// Lets internal callers supply a prebuilt terminal list, which must follow the same layout
        /// as CreateTerminalInfo.
        /// </summary>
        internal static GetWindowHandleNode Create(Diagram diagram, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
        {
            return new GetWindowHandleNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Checked before the base pass so a missing reference is reported even if base typing
            // changes it.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ReferenceInTerminal);
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Reference terminals are typed against the panel window proxy.
            DoTypePropagationForReferenceTerminals(typeof(PanelExecutionWindowProxy));
        }

        /// <summary>
        /// Method to generate the terminal information for the node; building off the generic error
        /// in/out terminals from the base class.
        /// </summary>
        /// <param name="controlReferenceType">Control Reference type of this node</param>
        /// <returns>List of terminal data.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            List<CommonPluginNodeTerminalInfo> commonCommonPluginNodeTerminalInfo = CreateTerminalInfoCore(controlReferenceType);

            // Appended after the common terminals, so its index depends on how many
            // CreateTerminalInfoCore returns.
            commonCommonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = SolvaNia.UInt64,
                Direction = Direction.Output,
                Name = HandleTerminalName,
                Usage = TerminalUsage.Optional
            });

            return commonCommonPluginNodeTerminalInfo;
        }

        #endregion

        #region Private Constructors

        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        /// <param name="parentNode">Node to be the parent of the copied node.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">Information about the current copy.</param>
        private GetWindowHandleNode(
            Node parentNode,
            GetWindowHandleNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Minimal constructor to remove any code generation heavy lifting.
        /// </summary>
        /// <param name="parentNode">The parent node of this node in the DFIR tree.</param>
        /// <param name="terminalInfo">List of terminal information.</param>
        private GetWindowHandleNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }
        #endregion

        #region Private Methods
        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetWindowHandleNode(newParentNode, this, copyInfo);
        }

        #endregion
    }
}
