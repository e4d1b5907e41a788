using System;
using System.Linq;
 
using NationalInstruments.Restricted.DataComms.VI.Dfir;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents custom node to read from a reader endpoint.
    /// </summary>
    public class ReadEndpointNode : EndpointAccessorBaseNode
    {
        /// <summary>
        /// The state out terminal name.
        /// </summary>
        public const string StateTerminalName = "State";
      
        /// <summary>
        /// The timestamp terminal name.
        /// </summary>
        public const string TimestampTerminalName = "Timestamp";

        /// <summary>
        /// The Data In terminal name.
        /// </summary>
        public const string DataInTerminalName = "Data In";

        /// <summary>
        /// Initialize a new instance of <see cref="ReadEndpointNode"/>.
        /// </summary>
        /// <param name="parent">Parent DFIR node.</param>
        /// <param name="hasTimestampTerminal">Determine if the node has timestamp terminal.</param>
        public ReadEndpointNode(Node parent, bool hasTimestampTerminal)
            : base(parent)
        {
            // Error In and Error Out already exist from the base constructor. The Int32 endpoint
            // and data types set here are placeholders until type propagation replaces them.
            CreateTerminal(ReferenceInTerminalName, Direction.Input, DataCommsRefnumTypes.MakeReadEndpoint(DefaultDataType));
            CreateTerminal(ReferenceOutTerminalName, Direction.Output, DataCommsRefnumTypes.MakeReadEndpoint(DefaultDataType));
            CreateTerminal(DataTerminalName, Direction.Output, DefaultDataType);
            CreateTerminal(StateTerminalName, Direction.Output, PFTypes.UInt16);           
            // Without the flag no timestamp terminal exists. Decompose detects this by the name
            // lookup returning null.
            if (hasTimestampTerminal)
                CreateTerminal(TimestampTerminalName, Direction.Output, PFTypes.Timestamp);

            // Data In is created after the optional timestamp, so its position depends on the
            // flag. Always reach it by name, never by index.
            CreateTerminal(DataInTerminalName, Direction.Input, DefaultDataType);
        }

        /// <summary>
        /// Creates a <see cref="ReadEndpointNode" />.
        /// </summary>
        /// <param name="diagram">Diagram to create the node on.</param>
        /// <param name="hasTimestampTerminal">timestamp terminal.</param>
        /// <returns>A newly created node.</returns>
        public static ReadEndpointNode Create(Diagram diagram, bool hasTimestampTerminal)
        {
            return new ReadEndpointNode(diagram, hasTimestampTerminal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadEndpointNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Copy operation planner.</param>
        public ReadEndpointNode(Node parentNode, ReadEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="ReadEndpointNode"/> when copying/cloning.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="copyInfo">Copy operation planner</param>
        /// <returns>Returns a new node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ReadEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// RefIn Terminal.
        /// </summary>
        public override Terminal RefIn
        {
            get
            {
                return GetTerminalByName(ReferenceInTerminalName);
            }
        }

        /// <summary>
        /// RefOut Terminal.
        /// </summary>
        public override Terminal RefOut
        {
            get
            {
                return GetTerminalByName(ReferenceOutTerminalName);
            }
        }

        /// <summary>
        /// Data Terminal.
        /// </summary>
        public override Terminal Data
        {
            get
            {
                return GetTerminalByName(DataTerminalName);
            }
        }

        /// <summary>
        /// State Terminal.
        /// </summary>
        public Terminal StateTerminal
        {
            get
            {
                return GetTerminalByName(StateTerminalName);
            }
        }

        /// <summary>
        /// Timestamp Terminal.
        /// </summary>
        public Terminal TimestampTerminal
        {
            get
            {
                return GetTerminalByName(TimestampTerminalName);
            }
        }

        /// <summary>
        /// Data In Terminal.
        /// </summary>
        public Terminal DataInTerminal
        {
            get
            {
                return GetTerminalByName(DataInTerminalName);
            }
        }

        /// <summary>
        /// Whether this accessor is a Reader or Writer.
        /// </summary>
        public override bool IsReader
        {
            get 
            {
                return true;
            }            
        }
              
        /// <summary>
        /// Represents the application specific data type of the <see cref="ReadEndpointNode"/>.
        /// </summary>
        public override ValriTor DataType
        {
            get { return this.Data.DataType; }
        }

        /// <summary>
        /// Do the type propagation.
        /// </summary>
        /// <param name="node">Node on which type propogation needs to be performed.</param>
        /// <param name="typePropagationAccessor">Accessor to do the type propagation.</param>
        /// <param name="cancellationToken">Cancellation Token to provide the option to abort this operation midway</param>
        /// <returns>Task that is executed when the operation is completed.</returns>
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            ReadEndpointNode readEndpointNode = (ReadEndpointNode)node;
            // The refnum input must be wired. The upstream type is pulled first so the checks
            // below see the actual wired type.
            readEndpointNode.RefIn.TestRequiredTerminalConnected();
            readEndpointNode.RefIn.PullInputType();
                     
            //Verify that the input has the correct type.
            //We only care if it's a read refnum right now, we don't need to know that it matches the DataType input
            var refInDataType = readEndpointNode.RefIn.DataType;

            // If the input is not a read endpoint, for example unwired or a writer refnum, fall
            // back to a read endpoint of the default Int32 type. The remaining terminals still get
            // a usable type.
            if (!DataCommsInterfaces.IsReadInterface(refInDataType))
            {
                refInDataType = DataCommsRefnumTypes.MakeReadEndpoint(DataCommsCoreBaseNode.DefaultDataType); 
            }

            // Outside RunOnce readiness the state output keeps the UInt16 type from the
            // constructor.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.RunOnce))
                readEndpointNode.StateTerminal.DataType = await DataComms.DataTypes.DataTypesUtilities.GetEndpointStateDataTypeAsync(node.ParentDiagram);
         
            // Reference Out carries the same type as Reference In, so the refnum passes through
            // unchanged.
            readEndpointNode.RefIn.DataType = refInDataType;

            readEndpointNode.RefOut.DataType = refInDataType;

            // Data and Data In both take the refnum's element type. A read endpoint of Double
            // gives Double on both.
            readEndpointNode.Data.DataType = refInDataType.GetReferenceElementType();
            readEndpointNode.DataInTerminal.DataType = readEndpointNode.Data.DataType;
        }

        /// <summary>
        /// Decompose a reader node
        /// </summary>
        /// <param name="diagram">The DFIR diagram.</param>
        /// <param name="terminalAssociator">Object to associate terminals between the two nodes being decomposed.</param>
        /// <param name="targetInfo">Provides information about the target for which the node is being decomposed.</param>
        /// <param name="cancellationToken">Cancellation Token to provide the option to abort this operation midway</param>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            //createPrimitive
            var optionalTimestampTerm = GetTerminalByName(TimestampTerminalName);
            // The primitive gets a timestamp output only when this node has a timestamp terminal.
            var readEndpointDfirNode = ReadEndpointPrimitiveWrapper.Create(diagram, RefIn.DataType, optionalTimestampTerm != null);


            //Wire Data In to DataTerm
            VariantToDataPrimitive dataPrimitive;
            var dataInTerm = GetTerminalByName(DataInTerminalName);
            // A wired Data In is converted to a variant before it reaches the primitive. An
            // unwired one gets a default variant constant.
            if (dataInTerm.IsConnected)
            {
                var dataInConversionNode = ToVariantPrimitive.Create(diagram);
                dataInConversionNode.InputTerminal.DataType = dataInTerm.DataType;
                WiringHelpers.WireTogether(dataInConversionNode.OutputTerminal, readEndpointDfirNode.DataInTerm, default(SourceModelIdSource));
                terminalAssociator.AssociateTerminalByIdentifier(DataInTerminalName, dataInConversionNode.InputTerminal);
            }
            else
            {
                terminalAssociator.AssociateOrWireConstantWithValue(GetTerminalByName(DataInTerminalName), readEndpointDfirNode.DataInTerm, PFTypes.Variant.CreateDefaultValue(), PFTypes.Variant, diagram);
            }

            //Convert data back to Data
            dataPrimitive = VariantToDataPrimitive.Create(diagram);
            // The variant read result is converted back to the Data type. Both the type input and
            // the output of the conversion use that type.
            dataPrimitive.TypeTerminal.DataType = dataPrimitive.ValueOutTerminal.DataType = GetTerminalByName(DataTerminalName).DataType;
            WiringHelpers.WireTogether(readEndpointDfirNode.DataOutTerm, dataPrimitive.VariantInTerminal, default(SourceModelIdSource));
            // Errors from the read flow through the conversion, so Error Out below reports read
            // and conversion errors together.
            WiringHelpers.WireTogether(readEndpointDfirNode.ErrorOutTerm, dataPrimitive.ErrorInTerminal, default(SourceModelIdSource));

            //Associate data output
            terminalAssociator.AssociateTerminalByIdentifier(DataTerminalName, dataPrimitive.ValueOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, dataPrimitive.ErrorOutTerminal);
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(GetTerminalByName(ErrorInTerminalName), readEndpointDfirNode.ErrorInTerm, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, readEndpointDfirNode.RefInTerm);
            // Reference Out is mapped to whatever feeds Reference In rather than to a primitive
            // output.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);
            terminalAssociator.AssociateTerminalByIdentifier(StateTerminalName, readEndpointDfirNode.StateTerm);
            if (optionalTimestampTerm != null)
                terminalAssociator.AssociateTerminalByIdentifier(TimestampTerminalName, readEndpointDfirNode.TimestampTerm);


            return AsyncHelpers.CompletedTask;
        }        
    }
}
