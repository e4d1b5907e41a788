using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents the DFIR node used to publish the endpoint to the session
    /// </summary>
    internal class StreamPublishNode : StreamBaseNode
    {
        /// <summary>
        /// Term Name for the Name Input
        /// </summary>
        public const string NameTermName = "Name";

        /// <summary>
        /// Term Name for the Scope
        /// </summary>
        public const string ScopeTermName = "Scope";

        /// <summary>
        /// Initializing constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        /// <param name="dependencies"></param>
        public StreamPublishNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        public StreamPublishNode(Node parentNode, StreamPublishNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }


        /// <summary>
        ///  This method has to be overrode from the Node Base class which in turn
        ///  will be used by the copy constructor of the Node Base class.
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Recreates this node under the new parent so that copying a diagram produces a
            // StreamPublishNode and not a bare base node. This node adds no fields, so the base
            // copy constructor carries all of its state.
            return new StreamPublishNode(newParentNode, this, copyInfo);
        }


        /// <summary>
        /// Build the Decompose function for the StreamPublish Node
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="targetInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            //the decomposition for publish will be given below
            PublishEndpointNode publishEndpointNode = PublishEndpointNode.Create(diagram);
            //Associate refnum in
            publishEndpointNode.RefIn.DataType = publishEndpointNode.RefOut.DataType = this.GetTerminalByName(ReferenceInTermName).DataType;
            // The ref types are set before the terminals are associated, so the replacement node's
            // RefIn and RefOut already carry this node's ref in type. Both get the same type, so
            // the reference passes through publishing unchanged.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, publishEndpointNode.RefIn);
            //Associate refnum Out
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, publishEndpointNode.RefOut);
            //Associate Name Term
            terminalAssociator.AssociateTerminalByIdentifier(NameTermName, publishEndpointNode.NameTerm);
            //Associate Scope Term
            terminalAssociator.AssociateTerminalByIdentifier(ScopeTermName, publishEndpointNode.ScopeTerm);
            // generate the source message for the script node
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator,
                publishEndpointNode.ErrorIn, publishEndpointNode.ErrorOut, ContextHelp_resources.StreamPublish_Name);
            //return CompletedTask(because we are doing synchronous decomposition)
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Partial override of typepropagation method
        /// </summary>
        /// <param name="node"></param>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Terminals are read from the node that is passed in, not from this instance, because
            // the propagator may hand over a node other than this one.
            StreamPublishNode streamPublishNode = (StreamPublishNode)node;
            Terminal refInTerminal = streamPublishNode.GetTerminalByName(StreamBaseNode.ReferenceInTermName);
            Terminal refOutTerminal = streamPublishNode.GetTerminalByName(StreamBaseNode.ReferenceOutTermName);

            Terminal nameTerminal = streamPublishNode.GetTerminalByName(NameTermName);
            Terminal scopeTerminal = streamPublishNode.GetTerminalByName(ScopeTermName);

            //test required terminal connected
            SemanticAnalysisTools.TestRequiredTerminalConnected(nameTerminal);
            // Name, scope and ref in are all required. Ref out is an output and is not checked.
            SemanticAnalysisTools.TestRequiredTerminalConnected(scopeTerminal);
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerminal);
            //pull refnum in type
            SemanticAnalysisTools.PullInputType(refInTerminal);
            // This is the pulled type, and it may not be a stream endpoint type at all.
            ValriTor refnumDataTypeOnTerminal = refInTerminal.DataType;
            // if the type is not a required type then set it to default
            if (!StreamInterfaces.IsStreamEndpointBaseInterface(refnumDataTypeOnTerminal))
            {
                // Any type that is not a stream endpoint base interface is replaced with
                // StreamReferenceDataType, and the replacement is written back onto ref in. Ref
                // out then always carries a stream endpoint type.
                refnumDataTypeOnTerminal = StreamReferenceDataType;
                refInTerminal.DataType = refnumDataTypeOnTerminal;
            }
            //propagate the type on reft out also.
            refOutTerminal.DataType = refnumDataTypeOnTerminal;

            // All work here is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
