using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// A node representing a Message Create Endpoint VI
    /// </summary>
    internal class MessageCreateEndpointNode : MessageBaseNode
    {
        /// <summary>
        /// Provider used only during type propagation to turn an endpoint class name into a type.
        /// The copy constructor shares it by reference, so copies resolve classes through the same
        /// provider.
        /// </summary>
        private DataCommsRefnumProvider _dataCommsProvider;
        //---------------------------------------------------------------------
        //                           Node Factory
        //--------------------------------------------------------------------- 
        #region Node Factory

        /// <summary>
        /// Name of the Role Terminal
        /// </summary>
        public const string RoleTermName = "role";

        /// <summary>
        /// Creates a <see cref="MessageCreateEndpointNode"/>.
        /// </summary>
        /// <param name="parentDiagram">Parent diagram node.</param>
        /// <param name="dataCommsProvider">Provider used to resolve DataComms types.</param>
        /// <param name="signatureDependencies">The signature dependencies.</param>
        /// <returns>The new node.</returns>
        public static MessageCreateEndpointNode Create(
            Node parentDiagram,
            DataCommsRefnumProvider dataCommsProvider,
            IEnumerable<DfirDependency> signatureDependencies)
        {
            // Terminal names are the lookup keys used by decomposition and propagation. The
            // declared types are generic placeholders that propagation narrows.
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTermName, Direction = Direction.Input, DataType = MessageConfigurationGenericDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = RoleTermName, Direction = Direction.Input, DataType = DataTypesUtilities.MessageRoleDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTermName, Direction = Direction.Output, DataType = MessageEndpointGenericDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error
            });

            return new MessageCreateEndpointNode(
                parentDiagram,
                new PluginNodeTerminalInfo(terminalInfos),
                dataCommsProvider,
                signatureDependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageCreateEndpointNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="terminalInfo">Terminals of the node.</param>
        /// <param name="dataCommsProvider">Provider used to resolve DataComms types.</param>
        /// <param name="signatureDependencies">The signature dependencies.</param>
        public MessageCreateEndpointNode(Node parentNode,
            PluginNodeTerminalInfo terminalInfo,
            DataCommsRefnumProvider dataCommsProvider,
            IEnumerable<DfirDependency> signatureDependencies)
            : base(parentNode, terminalInfo, signatureDependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageCreateEndpointNode"/> class as a copy of another
        /// <see cref="MessageCreateEndpointNode"/>.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy information.</param>
        public MessageCreateEndpointNode(Node parentNode, MessageCreateEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <summary>
        /// Copy this node object (but not the terminals)
        /// </summary>
        /// <param name="newParentNode">new parent node for the copy</param>
        /// <param name="copyInfo">copy information</param>
        /// <returns>A copy of this node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageCreateEndpointNode(newParentNode, this, copyInfo);
        }

        #endregion
        //---------------------------------------------------------------------
        //                           Decomposition
        //---------------------------------------------------------------------
        #region Decomposition

        /// <summary>
        /// Performs decomposition on a DFIR node by decomposing the node into different DFIR nodes.
        /// The terminalAssociator is used to associate terminals between the current node and the newly
        /// created DFIR nodes in a reversible way
        /// </summary>
        /// <param name="diagram">Diagram containing this node.</param>
        /// <param name="terminalAssociator">Terminal association retainer that holds terminal mappings between new and old nodes.</param>
        ///  <param name="targetInfo">Build targets attached to the original node.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            var refIn = GetTerminalByName(ReferenceInTermName);
            var roleTerm = GetTerminalByName(RoleTermName);
            var errorIn = GetTerminalByName(DataCommsBaseNode.ErrorInTermName);
            var refOut = GetTerminalByName(ReferenceOutTermName);
            var errorOut = GetTerminalByName(DataCommsBaseNode.ErrorOutTermName);
            ValriTor initialValueDataType = PFTypes.Variant;
            // A generic configuration supplies its element type as the initial value type; any
            // other configuration type keeps the Variant default.
            if(MessageInterfaces.IsMessageConfigurationGeneric(refIn.DataType))
            {
                initialValueDataType = ReferencesTypeUtilities.GetReferenceElementType(refIn.DataType);
            }
            else
            {
                initialValueDataType = PFTypes.Variant;
            }

            // Create a DataComms Create Endpoint VI
            var createEndpointNode = CreateEndpointNode.Create(diagram, DataCommsEndpointState.Idle);
            // Types are copied from this node's terminals, so decomposition relies on type
            // propagation having already run.
            createEndpointNode.ConfigurationInTerminal.DataType = refIn.DataType;
            createEndpointNode.RefOutTerminal.DataType = refOut.DataType;
            createEndpointNode.InitialValueTerminal.DataType = initialValueDataType;

            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, createEndpointNode.ConfigurationInTerminal);
            // The initial value is always the default of its type, with arrays allocated, because
            // this node exposes no initial value terminal.
            WiringHelpers.WireTogether(
                Constant.Create(diagram, initialValueDataType.CreateDefaultValue(), initialValueDataType).OutputTerminal,
                createEndpointNode.InitialValueTerminal);

            // The setter is typed from the propagated endpoint output. It runs on the newly
            // created endpoint, chained after creation through its reference and error wires.
            var setScopePrimitiveWrapper = EndpointSetPropertyPrimitiveWrapper.Create(diagram, EndpointSetPropertyCase.SetInt32, refOut.DataType);

            WiringHelpers.WireTogether(
                createEndpointNode.RefOutTerminal,
                setScopePrimitiveWrapper.RefInTerm);

            WiringHelpers.WireTogether(
                createEndpointNode.ErrorOut,
                setScopePrimitiveWrapper.ErrorInTerm);

            WiringHelpers.WireTogether(
                Constant.Create(
                    diagram,
                    DataCommsConstants.LinkingRoleEndpointPropertyName).OutputTerminal,
                setScopePrimitiveWrapper.PropertyNameInTerm);

            // Passed as an Int32 constant to match the SetInt32 case chosen above.
            WiringHelpers.WireTogether(
                Constant.Create(diagram, 3).OutputTerminal,
                setScopePrimitiveWrapper.ValueInTerm);

            // Property usage is passed as a ushort constant.
            WiringHelpers.WireTogether(
                Constant.Create(diagram, (ushort)1).OutputTerminal, 
                setScopePrimitiveWrapper.PropertyUsageTerm);
            
            // A wired role goes straight to the access terminal. An unwired role gets the constant
            // (ushort)2 typed as the message role, so the access terminal is never left unwired.
            if (roleTerm.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(RoleTermName, createEndpointNode.AccessTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(
                    Constant.Create(diagram,
                        (ushort)2,
                        DataTypesUtilities.MessageRoleDataType).OutputTerminal,
                    createEndpointNode.AccessTerminal);
            }

            terminalAssociator.AssociateTerminalByIdentifier(DataCommsBaseNode.ErrorInTermName, createEndpointNode.ErrorIn);
            // The caller's reference output is bound to the same create-node output that also
            // feeds the setter.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, createEndpointNode.RefOutTerminal);            

            // Add the 'Send Script Error' VI
            ScriptErrorSourceGenerationHelper(
                diagram,
                terminalAssociator,
                createEndpointNode.ErrorIn,
                setScopePrimitiveWrapper.ErrorOutTerm,
                ContextHelp_resources.MessageCreateEndpoint_Name);

            // Decomposition does no asynchronous work, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
        //---------------------------------------------------------------------
        //                      Type Propagation
        //-------------------------------------------------------------------- 
        #region Type Propagation

        /// <summary>
        /// Performs the core type propagation for this node.
        /// This method may call ITypePropagationAccessor.Propagate...() methods to propagate the types of
        /// a node's terminals. This must be performed by the node itself according to whatever rules are
        /// necessary to make type propagation succeed. This method is not responsible for traversing through neighbors.
        /// </summary>
        /// <param name="node">The node to propagate - allows this static code to be used to propagate a copied node.</param>
        /// <param name="typePropagationAccessor">Accessor used to request propagations on the terminals.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminals are read from the node passed in, which may be a copy, rather than from
            // this instance.
            var thisNode = (MessageCreateEndpointNode)node;
            var refInTerm = thisNode.GetTerminalByName(ReferenceInTermName);
            var refOutTerm = thisNode.GetTerminalByName(ReferenceOutTermName);

            // Test to make sure that we have required terminals connected
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);
            SemanticAnalysisTools.PullInputType(refInTerm);
            
            // Fallback so the rest of propagation always runs on a configuration type, even when
            // the wired type is wrong.
            if (!MessageInterfaces.IsMessageConfiguration(refInTerm.DataType))
            {
                // This is error case, we expect someone (compiler?) to have already propagated
                // this type, due to usage in DecomposeAsync or give an error just like it fails here.
                refInTerm.DataType = MessageConfigurationDataType;
            }

            // Derive the Message Endpoint part of the type
            var builder = MessageRefnumTypes.DefineMessageEndpoint();
            ValriTor messageContent;
            // Only a configuration reference that carries an element type makes the endpoint
            // generic over that same element type.
            if(ReferencesTypeUtilities.TryGetReferenceElementType(refInTerm.DataType, out messageContent))
            {
                builder.SetRootConstraint(MessageInterfaces.MessageEndpointGenericType);
                builder.SetGenericParameter(messageContent);
            }

            // Derives the endpoint class from the configuration class by swapping the suffix. For
            // example, "Foo_Configuration" becomes "Foo_Endpoint": 14 characters are cut and
            // "_Endpoint" is appended. The match ignores case, so "Foo_configuration" also becomes
            // "Foo_Endpoint".
            string fullClassName = RefnumAttributes.GetRefnumUdrClass(refInTerm.DataType);

            if (fullClassName.EndsWith("_Configuration", StringComparison.OrdinalIgnoreCase))
            {
                fullClassName = fullClassName.Substring(0, fullClassName.Length - "_Configuration".Length)  + "_Endpoint";

                ValriTor udref;
                // An unset generic parameter means no element type was found above, so the
                // non-generic class is looked up. Otherwise the generic class is used, and it
                // replaces the root constraint set from the element type. Names without the suffix
                // keep that earlier constraint, or none.
                if (builder.GenericParameter.IsUnset())
                {
                    udref = _dataCommsProvider.GetClass(fullClassName);
                }
                else
                {
                    udref = _dataCommsProvider.GetGenericClass(fullClassName);
                }
                builder.SetRootConstraint(udref);
            }

            // Every endpoint produced by this node gets both read and write access.
            builder.AddReadAccess()
                .AddWriteAccess();

            // The output type is always rebuilt from the input here. It never comes from
            // downstream, so changing the input type changes the endpoint type.
            refOutTerm.DataType = builder.CreateType();

            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
