using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Common base class for all Plugin Nodes.
    /// </summary>
    public abstract class PluginNode : Node, ITypePropagationImplementation, IDecomposeImplementation
    {
        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="parentNode">The parent of this constructor.</param>
        /// <param name="terminalInfo">Structure which describes the structure of the Plugin Node.</param>
        protected PluginNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : this(parentNode, terminalInfo, null)
        {
        }

        /// <summary>
        /// Constructs an instance of this class from the terminal descriptions of a scripted plugin node (351's DFIR plugin
        /// implementations pass them so).
        /// </summary>
        protected PluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : this(parentNode, new List<CommonPluginNodeTerminalInfo>(terminalInfo.TerminalInfos), null)
        {
        }

        /// <summary>
        /// Creates a plug-in node with the terminals of <paramref name="terminalInfo"/> and the given dependencies.
        /// </summary>
        protected PluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : this(parentNode, new List<CommonPluginNodeTerminalInfo>(terminalInfo.TerminalInfos), dependencies)
        {
        }

        /// <summary>
        /// Constructs an instance of this class from a plugin node's description (its terminals, in order).
        /// </summary>
        protected PluginNode(Node parentNode, NationalInstruments.CommonModel.CommonPluginNodeInfo nodeInfo) : this(parentNode, new List<CommonPluginNodeTerminalInfo>(nodeInfo.Terminals), null)
        {
        }

        /// <summary>
        /// Constructs an instance of this class.
        /// </summary>
        /// <param name="parentNode">The parent of this constructor.</param>
        /// <param name="terminalInfo">Structure which describes the structure of the Plugin Node.</param>
        /// <param name="dependencies">Dependencies which can be used in Code Generation</param>
        protected PluginNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, dependencies)
        {
            // A null list is rejected before any terminal is made; an empty list yields a node
            // with no terminals.
            Verifier.VerifyArgumentIsNotNull(terminalInfo, nameof(terminalInfo));
            TerminalInfo = terminalInfo;
            // Terminals are created in list order, so terminal N matches TerminalInfo[N]; the Zip
            // pairing and index lookups elsewhere rely on this.
            foreach (CommonPluginNodeTerminalInfo terminalInfoElement in TerminalInfo)
            {
                CreateTerminal(terminalInfoElement.Direction, terminalInfoElement.DataType,
                    terminalInfoElement.Name);
            };
        }

        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="parentNode">The parent of this node.</param>
        /// <param name="nodeToCopy">The node instance to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info. The ICodeElementCopyContext instance (if any) managed by this NodeCopyInfo should be a CodeBlockCopyContext.</param>
        protected PluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The description list is shared with the copied node, not cloned; the terminals
            // themselves are copied by the base constructor.
            TerminalInfo = nodeToCopy.TerminalInfo;
        }

        /// <summary>
        /// Copies this node instance into the specified new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node of the new node instance.</param>
        /// <param name="copyInfo">The copy info. The ICodeElementCopyContext instance (if any) managed by this NodeCopyInfo should be a CodeBlockCopyContext.</param>
        protected internal override abstract Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo);

        /// <summary>
        ///  The terminal info of this node.
        /// </summary>
        public IReadOnlyList<CommonPluginNodeTerminalInfo> TerminalInfo { get; protected set; }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitPluginNode(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitPluginNodeAsync(this);
        }


        /// <inheritdoc />
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Indexes TerminalInfo by the terminal's position, which holds only while terminals
            // and descriptions stay in the same order and count.
            if (TerminalInfo[terminal.Index].SideIndex.IsValid())
            {
                return TerminalInfo[terminal.Index].SideIndex;
            }
            else
            {
                // An invalid side index in the description means the node falls back to the
                // default layout for that terminal.
                return this.ComputeDefaultSideIndexFromTerminal(terminal);
            }
        }

        /// <inheritdoc />
        public virtual bool SynchronizeAtNodeBoundaries => true;

        #region Type Propagation

        /// <inheritdoc />
        public virtual Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return DoTypePropagationAsync(this, typePropagationAccessor, cancellationToken);
        }

        /// <summary>
        /// Types the terminals of a node (this one): the plug-in nodes of the VI model override this form.
        /// </summary>
        /// <param name="node">The node (this one).</param>
        /// <param name="typePropagationAccessor">Gives access to the types of the node's inputs.</param>
        /// <param name="cancellationToken">The compile's cancellation token.</param>
        /// <returns>A task that completes once the terminals are typed.</returns>
        public virtual Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Wiring is checked before types are set, so usage messages are attached whatever type
            // the description gives.
            this.TestTerminalUsage();
            this.SetTerminalTypes();
            // All work is synchronous; the task is already complete when returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion Type Propagation

        #region Decomposition

        /// <inheritdoc />
        public abstract DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo);

        /// <inheritdoc />
        public abstract Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken);

        #endregion Decomposition
    }
}
