using System;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents custom node to write to a writer endpoint.
    /// </summary>
    public class WriteEndpointNode : EndpointAccessorBaseNode
    {
        /// <summary>
        /// The timestamp terminal name.
        /// </summary>
        public const string TimestampTerminalName = "timestamp";

        /// <summary>
        /// The state out terminal name.
        /// </summary>
        public const string StateTerminalName = "State";

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteEndpointNode" /> class.
        /// </summary>
        /// <param name="parent">The parent node.</param>
        /// <param name="hasTimestampTerminal">Determine if the node has timestamp terminal.</param>
        public WriteEndpointNode(Node parent, bool hasTimestampTerminal)
            : base(parent)
        {
            // The order differs from ReadEndpointNode: the timestamp input sits between Data and
            // Reference Out. The timestamp name here is lowercase "timestamp", and lookups use
            // this class's constant.
            CreateTerminal(ReferenceInTerminalName, Direction.Input, DataCommsRefnumTypes.MakeWriteEndpoint(DefaultDataType));
            CreateTerminal(DataTerminalName, Direction.Input, DefaultDataType);
            if (hasTimestampTerminal)
                CreateTerminal(TimestampTerminalName, Direction.Input, PFTypes.Timestamp);
            CreateTerminal(ReferenceOutTerminalName, Direction.Output, DataCommsRefnumTypes.MakeWriteEndpoint(DefaultDataType));
            CreateTerminal(StateTerminalName, Direction.Output, PFTypes.UInt16);
        }

        /// <summary>
        /// Creates a <see cref="WriteEndpointNode" />.
        /// </summary>
        /// <param name="diagram">Diagram to create the node on.</param>
        /// <param name="hasTimestampTerminal">timestamp terminal.</param>
        /// <returns>A newly created node.</returns>
        public static WriteEndpointNode Create(Diagram diagram, bool hasTimestampTerminal)
        {
            // The timestamp terminal exists only when hasTimestampTerminal is true.
            return new WriteEndpointNode(diagram,hasTimestampTerminal);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteEndpointNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent DFIR node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Copy operation planner.</param>
        public WriteEndpointNode(Node parentNode, WriteEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="WriteEndpointNode"/> when copying/cloning.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="copyInfo">Copy operation planner</param>
        /// <returns>Returns a new node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WriteEndpointNode(newParentNode, this, copyInfo);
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
        /// Timestamp Terminal.
        /// </summary>
        public Terminal Timestamp
        {
            get
            {
                return GetTerminalByName(TimestampTerminalName);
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
        /// State Terminal.
        /// </summary>
        public Terminal StateOut
        {
            get
            {
                return GetTerminalByName(StateTerminalName);
            }
        }

        /// <summary>
        /// Whether this accessor is a Reader or Writer.
        /// </summary>
        public override bool IsReader
        {
            get 
            {
                return false;
            }            
        }

        /// <summary>
        /// Represents the application specific data type of the <see cref="WriteEndpointNode"/>.
        /// </summary>
        public override ValriTor DataType
        {
            get { return this.Data.DataType;}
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
            WriteEndpointNode writeEndpointNode = (WriteEndpointNode)node;
            writeEndpointNode.RefIn.TestRequiredTerminalConnected();
            // Unlike the reader's Data In, the data input must be wired.
            writeEndpointNode.Data.TestRequiredTerminalConnected();
            // The upstream type is pulled after both connection checks and before the interface
            // test below.
            writeEndpointNode.RefIn.PullInputType();

            //Ensure input variant is a write refnum
            var refInDataType = writeEndpointNode.RefIn.DataType;
                
            // Any refnum that is not a write-base interface falls back to a write endpoint of the
            // default Int32 type, so Data still gets a type.
            if (!Restricted.DataComms.DataTypes.DataCommsInterfaces.IsWriteBaseInterface(refInDataType))
            {

                refInDataType = DataCommsRefnumTypes.MakeWriteEndpoint(DataCommsCoreBaseNode.DefaultDataType);
            }

            // Outside RunOnce readiness the state output keeps the UInt16 type from the
            // constructor.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.RunOnce))
                writeEndpointNode.StateOut.DataType = await DataComms.DataTypes.DataTypesUtilities.GetEndpointStateDataTypeAsync(node.ParentDiagram);

            writeEndpointNode.RefIn.DataType = refInDataType;
            // Reference Out mirrors Reference In, so the refnum passes through unchanged.
            writeEndpointNode.RefOut.DataType = refInDataType;
            // Data takes the refnum's element type. A write endpoint of String makes Data a
            // String.
            writeEndpointNode.Data.DataType = refInDataType.GetReferenceElementType();

        }

        /// <summary>
        /// Decompose a writer node.
        /// </summary>
        /// <param name="diagram">The DFIR diagram.</param>
        /// <param name="terminalAssociator">Object to associate terminals between the two nodes being decomposed.</param>
        /// <param name="targetInfo">Provides information about the target for which the node is being decomposed.</param>
        /// <param name="cancellationToken">Cancellation Token to provide the option to abort this operation midway</param>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            //createPrimitive
            var optionalTimestampTerm = GetTerminalByName(TimestampTerminalName);
            // The primitive gets a timestamp input only when this node has a timestamp terminal.
            var writeEndpointDfirNode = WriteEndpointPrimitiveWrapper.Create(diagram, RefIn.DataType, optionalTimestampTerm != null);

            //Convert data to variant
            //Wire conversion to DataTerm
            //Associate data input
            if (GetTerminalByName(DataTerminalName).IsConnected)
            {
                var dataConversionNode = ToVariantPrimitive.Create(diagram);
                // The converter's input is typed from Data after association, so the variant wraps
                // the wired type.
                terminalAssociator.AssociateTerminalByIdentifier(DataTerminalName, dataConversionNode.InputTerminal);
                dataConversionNode.InputTerminal.DataType = GetTerminalByName(DataTerminalName).DataType;

                WiringHelpers.WireTogether(dataConversionNode.OutputTerminal, writeEndpointDfirNode.DataTerminal, default(SourceModelIdSource));
            }
            else
            {
                // When Data is unwired, it maps straight onto the primitive's data input with no
                // conversion.
                terminalAssociator.AssociateTerminalByIdentifier(DataTerminalName, writeEndpointDfirNode.DataTerminal);
            }

            //Wire Timestamp to TimestampTerm
            //Associate icon adapted terminals
            if (optionalTimestampTerm != null)
            {
                // A wired timestamp is passed through, and false goes to
                // GenerateTimestampTerminal.
                if (optionalTimestampTerm.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByIdentifier(TimestampTerminalName, writeEndpointDfirNode.TimestampTerminal);
               
                    Constant falseConstant = Constant.Create(diagram, false, PFTypes.Boolean);
                    WiringHelpers.WireTogether(falseConstant.OutputTerminal, writeEndpointDfirNode.GenerateTimestampTerminal, default(SourceModelIdSource));
                }
                else
                {
                    // An unwired timestamp sends true to GenerateTimestampTerminal and a default
                    // timestamp constant to the timestamp input, so no primitive input is left
                    // open.
                    Constant trueConstant = Constant.Create(diagram, true, PFTypes.Boolean);
                    WiringHelpers.WireTogether(trueConstant.OutputTerminal, writeEndpointDfirNode.GenerateTimestampTerminal, default(SourceModelIdSource));
                    Constant timestampConstant = Constant.Create(diagram, PFTypes.Timestamp.CreateDefaultValue(), PFTypes.Timestamp);
                    WiringHelpers.WireTogether(timestampConstant.OutputTerminal, writeEndpointDfirNode.TimestampTerminal, default(SourceModelIdSource));
                }
            }            

            // An unwired Error In is replaced by a default-valued error constant.
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(GetTerminalByName(ErrorInTerminalName), writeEndpointDfirNode.ErrorInTerminal, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, writeEndpointDfirNode.ErrorOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, writeEndpointDfirNode.RefInTerminal);
            // Reference Out is mapped to whatever feeds Reference In rather than to a primitive
            // output.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTerminalName, ReferenceOutTerminalName);
            terminalAssociator.AssociateTerminalByIdentifier(StateTerminalName, writeEndpointDfirNode.StateOutTerminal);
  
            return AsyncHelpers.CompletedTask;
        }
    }
}
