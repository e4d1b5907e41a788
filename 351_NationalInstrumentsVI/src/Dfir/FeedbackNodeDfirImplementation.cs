using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.CommonModel;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DfirImplementation of the Feedback Node plugin node
    /// </summary>
    public class FeedbackNodeDfirImplementation : PluginNode
    {
        /// <summary>
        /// Gets the class used for initializing the node
        /// </summary>
        public InitializerType InitializerType
        {
            get { return _initializerType; }
        }

        /// <summary>
        /// Gets bool that determines if Enable Terminal is visible
        /// </summary>
        public bool EnableTerminalVisible { get; set; }

        /// <summary>
        /// Gets int that determines the total delay in the feedback nodes
        /// </summary>
        public int DelayCount { get; set; }

        /// <summary>
        /// Gets ValriTor for data type to feedback
        /// </summary>
        public ValriTor DataType { get; set; }

        /// <summary>
        /// Defaults to OnFirstCall, the only initializer value the constructor accepts.
        /// </summary>
        readonly InitializerType _initializerType = InitializerType.OnFirstCall;

        #region Constructor

        /// <summary>
        /// Constructor for Feedback Node
        /// </summary>
        /// <param name="parentNode">Specifies the parent node in Dfir tree</param>
        /// <param name="terminalInfo">Contains terminals related to FeedbackNode</param>
        /// <param name="initializerType">Specifies the input used for initializing</param>
        /// <param name="enableTerminalVisible">Specifies if enable terminal is visible or not</param>
        /// <param name="delayCount">Specifies the delay in the feedback nodes</param>
        /// <param name="dataType">Specifies the datatype of the Feedback Node</param>
        public FeedbackNodeDfirImplementation(Node parentNode, PluginNodeTerminalInfo terminalInfo, InitializerType initializerType,
            bool enableTerminalVisible, int delayCount, ValriTor dataType) 
            : base(parentNode, terminalInfo)
        {
            // Any other initializer is rejected when the node is built, so the OnCreation branch
            // in DecomposeAsync is never taken for nodes built here.
            if (initializerType != InitializerType.OnFirstCall)
            {
                throw new NotSupportedException("only OnFirstCall is supported from UI right now");
            }

            _initializerType = initializerType;
            EnableTerminalVisible = enableTerminalVisible;
            DelayCount = delayCount;
            DataType = dataType;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public FeedbackNodeDfirImplementation(
            Node parentNode,
            FeedbackNodeDfirImplementation nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The initializer is copied without the check above, since the source node has already
            // passed it.
            _initializerType = nodeToCopy.InitializerType;
            EnableTerminalVisible = nodeToCopy.EnableTerminalVisible;
            DelayCount = nodeToCopy.DelayCount;
            DataType = nodeToCopy.DataType;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackNodeDfirImplementation(newParentNode, this, copyInfo);
        }

        #endregion

        /// <inheritdoc />
        public override bool SynchronizeAtNodeBoundaries => false;

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Decomposition happens before type propagation, so the stored DataType is used here
            // rather than a propagated one.
            var node = FeedbackInputNode.Create(diagram, EnableTerminalVisible, DelayCount,
                InitializerType == InitializerType.OnFirstCall ? InitializationStyle.InitializeOnFirstCall : InitializationStyle.InitializeOnCompileLoad, null, DataType);
            var outputNode = node.OutputNode;

            terminalAssociator.AssociateTerminalByIdentifier("initial value", outputNode.InitialValueInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier("input", node.FeedbackTerminal);
            terminalAssociator.AssociateTerminalByIdentifier("output", outputNode.OutputTerminal);
            // The enable terminal exists only when it is visible, so it is associated only in that
            // case.
            if (EnableTerminalVisible)
            {
                terminalAssociator.AssociateTerminalByIdentifier("enable?", node.EnableTerminal);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }
    }
}
