using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A DFIR node for inserting a panel into another panel.
    /// </summary>
    public sealed class InsertVIPanelNode : ControlMethodNodeBase
    {
        #region Private Members

        /// <summary>
        /// Name of the required VI reference input, which sits at index 4 after the common
        /// terminals.
        /// </summary>
        internal const string VIReferenceInTerminalName = "vi reference";

        /// <summary>
        /// Built once and shared by every instance, since the sub-panel reference type does not
        /// vary per node.
        /// </summary>
        private static readonly ValriTor _subPanelProxyValriTor = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(SubPanelProxy), null, null, new NationalInstruments.PanelCommon.DataTypes.ControlProxyPropertyTypeResolver());

        #endregion

        #region Public Properties

        /// <summary>
        /// Accessor to the input VI Reference Terminal.
        /// </summary>
        public Terminal VIReferenceInTerminal
        {
            get
            {
                // Index 4 assumes CreateTerminalInfoCore supplies four terminals before this one
                // is appended.
                return Terminals[4];
            }
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Flagged exception-free with local side effects.
            get
            {
                // This node cannot throw runtime exceptions AND can cause local side effects.
                return RuntimeBehaviorFlags.LocalSideEffects | RuntimeBehaviorFlags.NoRuntimeException;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Method to generate the terminal information for the node; building off the generic error
        /// in/out terminals from the base class.
        /// </summary>
        /// <returns>List of terminal data.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            List<CommonPluginNodeTerminalInfo> commonCommonPluginNodeTerminalInfo = CreateTerminalInfoCore(_subPanelProxyValriTor);

            commonCommonPluginNodeTerminalInfo.Add(new CommonPluginNodeTerminalInfo()
            {
                DataType = DfirTypes.VIReference,
                Direction = Direction.Input,
                Name = VIReferenceInTerminalName,
                Usage = TerminalUsage.Required,
            });

            return commonCommonPluginNodeTerminalInfo;
        }

        /// <summary>
        /// Method that creates the <see cref="InsertVIPanelNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram in which the new node should be present.</param>
        /// <returns> Newly created <see cref="InsertVIPanelNode"/>.</returns>
        public static InsertVIPanelNode Create(Diagram diagram)
        {
            return new InsertVIPanelNode(diagram, CreateTerminalInfo());
        }

        /// <inheritdoc/>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Accepts either a plain or a strict VI reference and pulls its type onto the input.
            SemanticAnalysisTools.PullCompatibleInputType(VIReferenceInTerminal, 
                t => (VITypes.IsVIReference(t) || VITypes.IsStrictVIReference(t)));

            // Reference terminals are typed against the sub-panel proxy, matching the type used to
            // build the terminals.
            DoTypePropagationForReferenceTerminals(typeof(SubPanelProxy));
        }
        #endregion

        #region Private Constructors

        /// <summary>
        /// Minimal constructor to remove any code generation heavy lifting.
        /// </summary>
        /// <param name="parentNode">The parent node of this node in the DFIR tree.</param>
        /// <param name="terminalInfo">List of terminal information.</param>
        private InsertVIPanelNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Standard copy constructor.
        /// </summary>
        /// <param name="parentNode">Node to be the parent of the copied node.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">Information about the current copy.</param>
        private InsertVIPanelNode(
            Node parentNode,
            InsertVIPanelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        #region Private Methods

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InsertVIPanelNode(newParentNode, this, copyInfo);
        }
        #endregion
    }
}
