using System;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Node = NationalInstruments.Dfir.Node;
using Diagram = NationalInstruments.Dfir.Diagram;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// This class models the UDP Write DFIR node - this node decomposes into LegacyPrimitive
    /// and a string to IP node when a string must be converted to an IP address.
    /// </summary>
    internal class UdpWriteNode : PluginNode
    {
        #region Private state.

        /// <summary>
        /// Terminal table for the node. Entry order is terminal order: the accessors below read
        /// fixed indexes 0 to 7, DoTypePropagationAsync pairs entry i with node terminal i,
        /// CreateLegacyPrimitive configures primitive terminal i from entry i, and DecomposeAsync
        /// wires index 3 as the address. Reordering entries shifts every one of those mappings.
        /// Address and port start numeric, and type propagation may switch either to String.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData(
                    "error out", 0, 4, false, true, false, false, false, false, false,
                    PFTypes.Error),
                new TypeSpecificTerminalData(
                    "connection ID out", 3, 7, false, true, false, false, false, false, false,
                    UdpNetworkConnectionRefnum),
                new TypeSpecificTerminalData(
                    "port or service name", 5, 0, true, false, true, false, false, false, false,
                    PFTypes.UInt16),
                new TypeSpecificTerminalData(
                    "address", 7, 0, true, false, true, false, false, false, false, PFTypes.UInt32),
                new TypeSpecificTerminalData(
                    "error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
                new TypeSpecificTerminalData(
                    "timeout ms", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
                new TypeSpecificTerminalData(
                    "data in", 10, 0, true, true, false, false, false, false, false, PFTypes.String),
                new TypeSpecificTerminalData(
                    "connection ID", 11, 0, true, false, true, false, false, false, false,
                    UdpNetworkConnectionRefnum),
            };

        /// <summary>
        /// Static description of the native primitive. Its NumberOfTerminals bounds the terminal loops
        /// and the index check below, so it must agree with the length of _terminalData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Miscellaneous, 105, "UDP Write", 1725, 8, 6, 2, 4815, 15, 0, false,
            _terminalData, false, true, false);

        /// <summary>
        /// The UDP Write node local id.
        /// </summary>
        public static readonly int StaticResourceId = 1725;

        #endregion

        #region Construction

        /// <summary>
        /// Private constructor for creating this node in a Dfir.
        /// </summary>
        /// <param name="diagram">The containing Dfir diagram.</param>
        private UdpWriteNode(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Make a <see cref="PluginNodeTerminalInfo"/> for a resource node from the <see cref="TypeSpecificTerminalData"/>.
        /// </summary>
        /// <param name="terminalData">The <see cref="TypeSpecificTerminalData"/>.</param>
        /// <returns>The <see cref="PluginNodeTerminalInfo"/>.</returns>
        protected static PluginNodeTerminalInfo GetTerminalInfo(IEnumerable<TypeSpecificTerminalData> terminalData)
        {
            // A new node takes the table defaults, so address starts as UInt32 and port as UInt16
            // until type propagation settles them from the wires.
            return new PluginNodeTerminalInfo(
                terminalData.Select(
                    data =>
                    new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
                    {
                        Name = data.Name,
                        Direction = data.TerminalDirection,
                        DataType = data.DefaultDataType
                    }).ToList());
        }

        /// <summary>
        /// Private constructor for copying this node and putting it into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copying information.</param>
        private UdpWriteNode(Diagram newParentDiagram, UdpWriteNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method; required for object graph.
        /// </summary>
        /// <param name="diagram">The diagram to add the node to.</param>
        /// <returns>The newly created node.</returns>
        public static UdpWriteNode Create(Diagram diagram)
        {
            return new UdpWriteNode(diagram);
        }
        #endregion

        #region Properties

        /// <summary>Gets the node local ID.</summary>
        public int ResourceId { get { return UdpWriteNode.StaticResourceId; } }

        /// <summary>Gets the built-in static primitive data.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>Gets the type-specific node data.</summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return UdpWriteNode.StaticTypeSpecificData; } }

        /// <summary>
        /// Gets the specified built-in static type-specific terminal data.
        /// </summary>
        /// <param name="index">The index of type-specific terminal data.</param>
        /// <returns>The type specific terminal data.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Indexes outside 0 to NumberOfTerminals - 1 are rejected as out of range before the list
            // is read.
            Verifier.Verify(index, index < _primitiveData.NumberOfTerminals && index >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type-specific terminal data at the given index.
        /// </summary>
        /// <param name="index">The index of the type-specific terminal.</param>
        /// <returns>The type-specific terminal data.</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return UdpWriteNode.GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copy this node into the specified diagram, from another diagram.
        /// </summary>
        /// <param name="newParentNode">The parent node to put the node in.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor needs a Diagram, so copying into a parent that is not a Diagram
            // throws InvalidCastException here.
            return new UdpWriteNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion
        #region Node Terminals

        /// <summary>
        /// Gets the error out terminal of this node.<br />
        /// This was named 'error out' in the prototype.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals.ElementAt(0); } }

        /// <summary>
        /// Gets the connection id out terminal of this node.<br />
        /// This was named 'connection ID out' in the prototype.
        /// </summary>
        public Terminal ConnectionIDOutTerminal { get { return Terminals.ElementAt(1); } }

        /// <summary>
        /// Gets the port or service name terminal of this node.<br />
        /// This was named 'port or service name' in the prototype.
        /// </summary>
        public Terminal PortOrServiceNameTerminal { get { return Terminals.ElementAt(2); } }

        /// <summary>
        /// Gets the address terminal of this node.<br />
        /// This was named 'address' in the prototype.
        /// </summary>
        public Terminal AddressTerminal { get { return Terminals.ElementAt(3); } }

        /// <summary>
        /// Gets the error in terminal of this node.<br />
        /// This was named 'error in' in the prototype.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals.ElementAt(4); } }

        /// <summary>
        /// Gets the timeout ms terminal of this node.<br />
        /// This was named 'timeout ms' in the prototype.
        /// </summary>
        public Terminal TimeoutMsTerminal { get { return Terminals.ElementAt(5); } }

        /// <summary>
        /// Gets the data in terminal of this node.<br />
        /// This was named 'data in' in the prototype.
        /// </summary>
        public Terminal DataInTerminal { get { return Terminals.ElementAt(6); } }

        /// <summary>
        /// Gets the connection id terminal of this node.<br />
        /// This was named 'connection ID' in the prototype.
        /// </summary>
        public Terminal ConnectionIDTerminal { get { return Terminals.ElementAt(7); } }
        #endregion
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.IfTargetHasNativeMocPath;
        }

        /// <summary>
        /// Run type propagation on the given node.<br />
        /// This method is required by the execution frameworks.
        /// </summary>
        /// <param name="node">The node to perform type propagation for (could be the block diagram itself if this node is a subdiagram parent).</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">Can be used by async code to signal cancellation.</param>
        public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Checks wiring against the table. Required terminals must be connected, and
            // recommended ones are checked only when they are inputs. Terminals come from the node
            // argument, so that node must have the same terminal order as the table.
            for (int i = 0; i < this.TypeSpecificData.NumberOfTerminals; i++)
            {
                var terminal = node.Terminals[i];
                var data = this.GetTypeSpecificTerminalData(i);

                if (data.Required)
                {
                    SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                }

                if (data.Recommended && terminal.IsInput)
                {
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(terminal);
                }
            }

            // Pull destination type and propagate address and port or service types
            SemanticAnalysisTools.PullInputType(AddressTerminal);
            // Any numeric wire settles on UInt32 and anything else on String. For example, a wired
            // Int16 address becomes UInt32, while a wired host name stays String and is converted
            // to an IP address in DecomposeAsync.
            AddressTerminal.DataType = AddressTerminal.DataType.IsNumeric() ? PFTypes.UInt32 : PFTypes.String;

            SemanticAnalysisTools.PullInputType(PortOrServiceNameTerminal);
            // The same rule applies to the port: numeric wires become UInt16 and anything else is
            // treated as a String service name. CreateLegacyPrimitive carries this type onto the
            // primitive.
            PortOrServiceNameTerminal.DataType = PortOrServiceNameTerminal.DataType.IsNumeric() ? PFTypes.UInt16 : PFTypes.String;

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create and configure a legacy primitive.
        /// </summary>
        /// <param name="diagram">The containing diagram.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="associateAddressTerminal">Set to true to associate the address terminal. Only one of the graph children can be associated with a parent terminal.</param>
        /// <returns>The newly created <see cref="LegacyPrimitive"/>.</returns>
        private LegacyPrimitive CreateLegacyPrimitive(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, bool associateAddressTerminal = true)
        {
            var node = LegacyPrimitive.Create(
                   diagram,
                   this.TypeSpecificData.ResourceName,
                   this.ResourceId,
                   this.TypeSpecificData.Functional,
                   this.TypeSpecificData.Async,
                   this.TypeSpecificData.NumberOfTerminals);

            for (int i = 0; i < this.TypeSpecificData.NumberOfTerminals; i++)
            {
                var data = this.GetTypeSpecificTerminalData(i);
                var terminal = node.Terminals[i];

                // Every terminal starts from its table default. The primitive's address terminal
                // therefore stays UInt32 even when the node's address is a String, and the
                // string-to-IP node supplies that number.
                terminal.DataType = data.DefaultDataType;
                terminal.Direction = data.TerminalDirection;

                // Only one of the graph children can be associated with a parent terminal
                if (data.Name != "address" || associateAddressTerminal)
                {
                    if (data.Name == "port or service name")
                    {
                        // The decomposed port or service name terminal takes the propagated type
                        terminal.DataType = PortOrServiceNameTerminal.DataType;
                    }
                    // With associateAddressTerminal false, the primitive's address terminal is not
                    // associated here and is fed by a wire from the conversion node instead.
                    terminalAssociator.AssociateTerminalByIdentifier(data.Name, terminal);
                }
            }
            return node;
        }

        /// <summary>
        /// Decompose this node asynchronously.
        /// </summary>
        /// <param name="diagram">The diagram to add the decomposed nodes to.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">A token used to signal cancellation.</param>
        /// <returns>Task that represents the asynchronous operation.</returns>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // A UInt32 address, or an unwired one, goes straight to a single primitive. Any other
            // case means the address settled on String and needs conversion first.
            if (AddressTerminal.DataType.IsUInt32() || !AddressTerminal.IsConnected)
            {
                CreateLegacyPrimitive(diagram, terminalAssociator);
            }
            else
            {
                // The conversion node receives the parent's address text and produces the numeric
                // address the primitive expects.
                var stringPrim = StringToIpWithZeroDefaultValue.Create(diagram);
                var node = CreateLegacyPrimitive(diagram, terminalAssociator, false);
                // Default value terminal corresponds to value of input at compile time
                terminalAssociator.AssociateTerminalByIdentifier(AddressTerminal.Name, stringPrim.NameTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(AddressTerminal.Name, stringPrim.DefaultNameTerminal);
                // Index 3 is the "address" entry in _terminalData, so this index must change if
                // that entry moves.
                WiringHelpers.WireTogether(stringPrim.NetAddressTerminal, node.Terminals.ElementAt(3));
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }
    }
}
