using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

using Resources = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a Node used to decompose to the target specific Node used to perfom the CLIP calls for WaitForState.
    /// </summary>
    public class TagWaitForStateNode : TagBaseNode
    {
        #region Constants

        /// <summary>
        /// Terminals are looked up by these exact strings in Create, in DecomposeAsync and in
        /// DoTypePropagationAsync, so a name changed here changes every lookup at once.
        /// </summary>
        public const string StateTerminalName = "State";
        public const string TimeoutTerminalName = "Timeout";
        public const string StateOutTerminalName = "State Out";
        public const string TimedOutTerminalName = "Timed out";
        /// <summary>
        /// Wired as a constant into the lower-level timeout input when this node's Timeout terminal
        /// has no source, which is why Timeout is only a recommended terminal.
        /// </summary>
        public const int TimeoutDefaultValue = 10000;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the State input Terminal on this Node.
        /// </summary>
        public Terminal StateTerminal
        {
            get
            {
                return GetTerminalByName(StateTerminalName);
            }
        }

        /// <summary>
        /// Gets the State output Terminal on this Node.
        /// </summary>
        public Terminal StateOutTerminal
        {
            get
            {
                return GetTerminalByName(StateOutTerminalName);
            }
        }

        /// <summary>
        /// Gets the Timeout input Terminal on this Node.
        /// </summary>
        public Terminal TimeoutTerminal
        {
            get
            {
                return GetTerminalByName(TimeoutTerminalName);
            }
        }
        
        /// <summary>
        /// Gets the Timed out output Terminal on this Node.
        /// </summary>
        public Terminal TimedOutTerminal
        {
            get
            {
                return GetTerminalByName(TimedOutTerminalName);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Factory method for creating a new TagWaitForStateNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram that will own the Node.</param>
        /// <param name="dependencies">The dependencies needed to populate the BuildSpec for this Node.</param>
        /// <returns>The newly created TagWaitForStateNode.</returns>
        public static TagWaitForStateNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // These types are starting points: type propagation replaces the UInt16 state types
            // with the endpoint state enum and narrows the generic reference to the endpoint type
            // that is wired.
            IList<CommonPluginNodeTerminalInfo> terminals = new List<CommonPluginNodeTerminalInfo>();
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ReferenceInTerminalName, Direction = Direction.Input, DataType = TagReferenceGenericDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = StateTerminalName, Direction = Direction.Input, DataType = PFTypes.UInt16 });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = TimeoutTerminalName, Direction = Direction.Input, DataType = PFTypes.Int32 });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ReferenceOutTerminalName, Direction = Direction.Output, DataType = TagReferenceGenericDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = StateOutTerminalName, Direction = Direction.Output, DataType = PFTypes.UInt16 });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = TimedOutTerminalName, Direction = Direction.Output, DataType = PFTypes.Boolean });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error });

            return new TagWaitForStateNode(parentDiagram, new PluginNodeTerminalInfo(terminals), dependencies);
        }

        /// <summary>
        /// Constructor for TagWaitForStateNode. Used to create new instances as well as copies.
        /// </summary>
        /// <param name="parentNode">Parent Node that will own the newly constructed Node.</param>
        /// <param name="terminalInfo">Specifies the terminals for this new Node.</param>
        /// <param name="dependencies">Dependencies to populate the BuildSpec for this Node.</param>
        public TagWaitForStateNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of the copy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy info.</param>
        public TagWaitForStateNode(Node parentNode, TagWaitForStateNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Class factory to create a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent Node to receive a copy of this instance.</param>
        /// <param name="copyInfo">Information required to copy this instance.</param>
        /// <returns>A new instance that is a copy of this instance.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagWaitForStateNode(newParentNode, this, copyInfo);
        }
        #endregion

        #region Decomposition & Type Propagation
        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The single lower-level node takes the reference type from ref out, which type
            // propagation has already set to the wired endpoint type or to the generic fallback.
            WaitForStateNode restrictedWaitForStateNode = WaitForStateNode.Create(diagram);
            
            //Set the Reference Out data type to the Reference In data type which is the Tag Endpoint the user wired in.
            restrictedWaitForStateNode.RefIn.DataType = restrictedWaitForStateNode.RefOut.DataType = GetTerminalByName(ReferenceOutTerminalName).DataType;

            //Associate the input terminal names to the input terminals.
            terminalAssociator.AssociateTerminalByIdentifier(StateTerminalName, restrictedWaitForStateNode.StateInTerm);
            // Only the input side of ref in goes to the lower node; ref out is fed straight from
            // ref in below, not from the lower node's RefOut.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, restrictedWaitForStateNode.RefIn);

            // Assuming diagram to be a diagram of this node's DFIR scripting function. The associator will not
            // wire this node's optional terminal if source is not wired.
            terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(TimeoutTerminalName), restrictedWaitForStateNode.TimeoutInTerm, TimeoutDefaultValue, diagram);
            
            //Wire the Reference In terminal to the Ref Out terminal so that the transaction will work
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);

            //Associate the output terminal names to the output terminals.
            terminalAssociator.AssociateTerminalByIdentifier(StateOutTerminalName, restrictedWaitForStateNode.StateOutTerm);
            // Error in and error out are not associated by name; the helper below receives the
            // lower node's ErrorIn and ErrorOut to build this node's error source.
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, restrictedWaitForStateNode.TimedOutTerm);

            //Create the error source
            this.ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, restrictedWaitForStateNode.ErrorIn, restrictedWaitForStateNode.ErrorOut, NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources.TagWaitForState_Name);

            // All scripting above is synchronous, so an already completed task is returned.
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Calculates the data types of the node generically, but calculates the reference refnum type in a modifiable mannaer.
        /// </summary>
        /// <param name="node">the node to propagate on</param>
        /// <param name="typePropagationAccessor">typeProagationHandle for setting types.</param>
        /// <param name="cancellationToken">Token used to cancel out of build asynchronously</param>
        /// <returns>a task</returns>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Propagation works on the node passed in, not on this instance; any other node type
            // throws InvalidCastException here.
            TagWaitForStateNode thisWaitForWriteNode = (TagWaitForStateNode)node;

            Terminal refInTerminal = thisWaitForWriteNode.GetTerminalByName(ReferenceInTerminalName);
            Terminal refOutTerminal = thisWaitForWriteNode.GetTerminalByName(ReferenceOutTerminalName);
            Terminal stateTerminal = thisWaitForWriteNode.GetTerminalByName(StateTerminalName);
            Terminal stateOutTerminal = thisWaitForWriteNode.GetTerminalByName(StateOutTerminalName);
            Terminal timeoutTerminal = thisWaitForWriteNode.GetTerminalByName(TimeoutTerminalName);

            //state in and state out is the enum Endpoint State
            stateTerminal.DataType = stateOutTerminal.DataType = await DataTypesUtilities.GetEndpointStateDataTypeAsync(node.ParentDiagram);
            
            //test if the terminals are connected and update the warning message with an error if needed on terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerminal);
            // State must be wired, but an unwired Timeout only draws a recommendation because
            // decomposition supplies TimeoutDefaultValue.
            SemanticAnalysisTools.TestRequiredTerminalConnected(stateTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(timeoutTerminal);

            //propagate types
            SemanticAnalysisTools.PullInputType(refInTerminal);

            // A wired type that is not a tag endpoint is replaced on ref in as well, so both
            // reference terminals carry the generic Int32 endpoint instead.
            ValriTor refInDataType = refInTerminal.DataType;

            //always set up the ref out.
            if (!TagInterfaces.IsTagEndpoint(refInDataType))
            {
                refInDataType = TagReferenceGenericDataType;
                refInTerminal.DataType = refInDataType;
            }

            // Ref out always mirrors ref in, matching the pass-through wiring set up in
            // DecomposeAsync.
            refOutTerminal.DataType = refInDataType;
        }
        #endregion
    }
}
