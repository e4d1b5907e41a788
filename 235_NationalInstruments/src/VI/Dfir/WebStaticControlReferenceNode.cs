using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Common;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node representing a static control reference within a WebVI.
    /// </summary>
    public sealed class WebStaticControlReferenceNode : StaticControlReferenceNode
    {
        /// <summary>
        /// Creates an instance of <see cref="WebStaticControlReferenceNode"/>
        /// </summary>
        /// <param name="diagram"> Diagram in which node resides </param>
        /// <param name="proxyInfo"> Type info of create node </param>
        /// <param name="dataItem"> The dataitem to create the proxy for </param>
        /// <param name="proxyFactoryName"> String to look up the proxy factory (for registration in proxy host) </param>
        /// <param name="host">Composition host</param>
        /// <param name="controlSourceId">ContentId of control source</param>
        /// <param name="isPointingToUnplacedControl">If the reference is pointing to unplaced control</param>
        /// <returns> Control reference node </returns>
        public static StaticControlReferenceNode Create(Diagram diagram, ControlReferenceProxyTypeInformation proxyInfo,
            DataItem dataItem, string proxyFactoryName, NationalInstruments.Composition.ICompositionHost host, ContentId controlSourceId, bool isPointingToUnplacedControl)
        {
            // Both constructors are private, so this factory is the only way to create a fresh
            // node from outside the class. The diagram is passed as the parent node.
            return new WebStaticControlReferenceNode(diagram, proxyInfo, dataItem, proxyFactoryName, host, controlSourceId, isPointingToUnplacedControl);
        }

        //This constructor should only be used by the factory for creating fresh nodes of this type.
        //DO NOT use it for copying old nodes. Use the copy constructor instead.
        private WebStaticControlReferenceNode(Node parentNode, ControlReferenceProxyTypeInformation proxyInformation,
            DataItem dataItem, string proxyFactoryName, NationalInstruments.Composition.ICompositionHost host, ContentId controlSourceId, bool isPointingToUnplacedControl)
            : base(parentNode, proxyInformation, dataItem, host, controlSourceId, isPointingToUnplacedControl)
        {
        }

        //This constructor should only be used when copying this node. Other construction modes are
        //handled by the factory method (Create*) only.
        private WebStaticControlReferenceNode(Node parentNode, WebStaticControlReferenceNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Decomposition is always asynchronous. The target info is not consulted, so every target
        /// gets the same strategy.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) => DecomposeStrategy.DecomposeAsynchronously;

        /// <summary>
        /// Not reached: <see cref="DecomposeWhen"/> keeps the node whole, and the web code generator emits it itself.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken) =>
            throw new NotSupportedException(nameof(WebStaticControlReferenceNode) + " is not decomposed; the web code generator emits it.");

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies must go through the copy constructor, never the fresh-node one. That way the
            // copy stays a WebStaticControlReferenceNode and takes its state from this node.
            return new WebStaticControlReferenceNode(newParentNode, this, copyInfo);
        }
    }
}
