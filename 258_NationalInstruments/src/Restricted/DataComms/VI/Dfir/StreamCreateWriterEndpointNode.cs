using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// The StreamCreateWriterEndpointNode 
    /// </summary>
    internal class StreamCreateWriterEndpointNode : StreamBaseNode
    {
        /// <summary>StreamConfiguration in terminal</summary>
        public Terminal RefInTerm
        {
            [DebuggerStepThrough]
            get
            {
                // Index 0 matches the first terminal added in Create. Reordering Create breaks all
                // four accessors.
                return Terminals[0];
            }
        }

        /// <summary>Error in terminal</summary>
        public Terminal ErrorInTerm
        {
            [DebuggerStepThrough]
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>Endpoint reference out terminal</summary>
        public Terminal RefOutTerm
        {
            [DebuggerStepThrough]
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>Error out terminal</summary>
        public Terminal ErrorOutTerm
        {
            [DebuggerStepThrough]
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Add the dataflow node to a diagram.
        /// </summary>
        /// <param name="diagram">diagram being added to</param>
        /// <param name="dependencies">The node's dependencies.</param>
        /// <returns>Create Writer Endpoint node added to the owner diagram</returns>
        public static StreamCreateWriterEndpointNode Create(Diagram diagram, IEnumerable<DfirDependency> dependencies)
        {
            // The order of the Add calls below fixes the Terminals indices that the properties
            // above rely on.
            IList<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminalInfos = new List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTermName,
                Direction = Direction.Input,
                DataType = StreamConfigurationReferenceDataType,
            });

            terminalInfos.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Propagation overwrites this type with a write reference specialized by element type.
            terminalInfos.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTermName,
                Direction = Direction.Output,
                DataType = ReadStreamReferenceDataType
            });

            terminalInfos.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            return new StreamCreateWriterEndpointNode(diagram, new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(terminalInfos), dependencies);
        }

        /// <summary> Constructor of the node with terminals</summary>
        public StreamCreateWriterEndpointNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary> The node constructor used for node copying. Do not use this constructor directly. </summary>
        /// <remarks> This constructor must be implemented for DIR code. </remarks>
        /// <param name="parentNode">Owning diagram the node will be copied to.</param>
        /// <param name="nodeToCopy">Node object we are copying.</param>
        /// <param name="nodeCopyInfo">Collection of information about copied nodes.</param>
        public StreamCreateWriterEndpointNode(
            Node parentNode,
            StreamCreateWriterEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Derived classes need to implement this function to create copies of themselves. </summary>
        /// <remarks> This implementation must be provided by the node designer. </remarks>
        /// <param name="newParentNode">New node to copy into.</param>
        /// <param name="copyInfo">Node copy info which might be used for nodes created and used with in node implementation.</param>
        /// <returns>New copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamCreateWriterEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implement this API to have additional semantic analysis done in FOT. This will be called during
        /// semantic analysis when current diagram will be considered for build and all nodes will be completely propagated.
        /// </summary>
        /// <remarks> This implementation must be provided node designer after visually validating GOO code.</remarks>
        /// <param name="diagram">Diagram which is being analyzed </param>
        /// <param name="terminalAssociator">Decomposition terminal associator</param>
        /// <param name="targetInfo">The target info for an SM pov call or null.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>Task.IsCompleted should be true if this node doesn't do async I/O in decomposition.</returns>
        public override Task DecomposeAsync(
            Diagram diagram, 
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            Terminal referenceInputTerminal = GetTerminalByName(ReferenceInTermName);
            Terminal errorInputTerminal = GetTerminalByName(DataCommsBaseNode.ErrorInTermName);
            Terminal referenceOutputTerminal = GetTerminalByName(ReferenceOutTermName);
            Terminal errorOutTerminal = GetTerminalByName(DataCommsBaseNode.ErrorOutTermName);

            // The writer decomposes into a single create-endpoint step with fixed access and
            // initial-value constants.
            var createEndpointNode = NationalInstruments.DataComms.VI.Dfir.CreateEndpointNode.Create(diagram);

            createEndpointNode.ConfigurationInTerminal.DataType = referenceInputTerminal.DataType;
            // Both types come from this node's propagated terminals, so the inner node agrees with
            // the outer wiring.
            createEndpointNode.RefOutTerminal.DataType = referenceOutputTerminal.DataType;

            // If the configuration is unspecific, then default to the native type
            ValriTor streamingType = PFTypes.Variant;

            // A typed configuration supplies the element type; an unspecific one leaves Variant.
            if (StreamInterfaces.IsStreamConfigurationInterface(referenceInputTerminal.DataType))
            {
                streamingType = ReferencesTypeUtilities.GetReferenceElementType(referenceInputTerminal.DataType);
            }

            // Must match the type of the constant wired below, or the initial value wire carries a
            // mismatched type.
            createEndpointNode.InitialValueTerminal.DataType = streamingType;

            // Access constant 1 distinguishes this from the reader node, which passes 0 to the
            // same create-endpoint step.
            WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)1, DataTypesUtilities.AccessDataType).OutputTerminal, createEndpointNode.AccessTerminal);
            // The initial value is the element type's default, with arrays allocated, so the
            // endpoint starts from a concrete value of the stream type.
            WiringHelpers.WireTogether(Constant.Create(diagram, streamingType.CreateDefaultValue(), streamingType).OutputTerminal, createEndpointNode.InitialValueTerminal);
            
            // Outer reference terminals are rebound to the inner node, so wires into and out of
            // this node reach the create-endpoint step.
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, createEndpointNode.ConfigurationInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceOutTermName, createEndpointNode.RefOutTerminal);

            // The error in and error out of the create step become this node's error chain and are
            // reported under the writer's name.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, createEndpointNode.ErrorIn, createEndpointNode.ErrorOut, ContextHelp_resources.StreamCreateWriterEndpoint_Name);
            
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            StreamCreateWriterEndpointNode typedNode = (StreamCreateWriterEndpointNode)node;

            Terminal configInTerm = typedNode.GetTerminalByName(ReferenceInTermName);
            Terminal refOutTerm = typedNode.GetTerminalByName(ReferenceOutTermName);
            
            // Only the configuration input is required; the error input may be left unwired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(configInTerm);
            
            // This is a static polymorphic VI but pulling input types on endpoint nodes does not cause problems.
            SemanticAnalysisTools.PullInputType(configInTerm);

            // Any non-configuration type is coerced to the generic configuration reference, so the
            // element type lookup below only sees configuration types.
            if (!StreamInterfaces.IsStreamConfigurationBaseInterface(configInTerm.DataType))
            {
                configInTerm.DataType = StreamConfigurationReferenceDataType;
            }

            // Variant is used when the configuration carries no element type.
            var streamDataType = PFTypes.Variant;
            if (StreamInterfaces.IsStreamConfigurationInterface(configInTerm.DataType))
            {
                streamDataType = ReferencesTypeUtilities.GetReferenceElementType(configInTerm.DataType);
            }

            // A configuration of Double gives a write reference of Double; an untyped
            // configuration gives a write reference of Variant.
            refOutTerm.DataType = ReferencesTypeUtilities.SpecializeReferenceType(WriteStreamReferenceDataType, streamDataType);

            return AsyncHelpers.CompletedTask;
        }
    }
}
