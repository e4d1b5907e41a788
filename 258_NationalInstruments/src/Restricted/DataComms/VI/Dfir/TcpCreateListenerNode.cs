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
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using Node = NationalInstruments.Dfir.Node;
using Diagram = NationalInstruments.Dfir.Diagram;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// This class models the TCP Create Listener node - this node decomposes into LegacyPrimitive
    /// and a string to IP node when a string must be converted to an IP address.
    /// </summary>
    internal class TcpCreateListenerNode : PluginNode
    {
        #region Private State
        /// <summary>
        /// Terminal table for the node. Entry order is terminal order: the accessors use fixed
        /// indexes, CreateLegacyPrimitive maps entry i to primitive terminal i, and DecomposeAsync
        /// wires index 3 as the net address. Unlike UDP Write, the port and the service name are
        /// separate terminals with fixed types.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
             {
                 new TypeSpecificTerminalData(
                     "error out", 0, 4, false, true, false, false, false, false, false,
                     PFTypes.Error),
                 new TypeSpecificTerminalData(
                     "actual port", 2, 0, false, true, false, false, false, false, false,
                     PFTypes.UInt16),
                 new TypeSpecificTerminalData(
                     "listener ID", 3, 0, false, true, false, false, false, false, false,
                     TcpNetworkConnectionRefnum),
                 new TypeSpecificTerminalData(
                     "net address", 7, 0, true, false, false, false, false, false, false,
                     PFTypes.UInt32),
                 new TypeSpecificTerminalData(
                     "error in", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
                 new TypeSpecificTerminalData(
                     "timeout ms", 9, 0, true, true, false, false, false, false, false,
                     PFTypes.Int32),
                 new TypeSpecificTerminalData(
                     "port", 10, 0, true, false, true, false, false, false, false, PFTypes.UInt16),
                 new TypeSpecificTerminalData(
                     "service name", 11, 0, true, true, false, false, false, false, false,
                     PFTypes.String),
             };

        /// <summary>
        /// NumberOfTerminals from this description bounds the terminal loops and the index check, so it
        /// must agree with the length of _terminalData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Miscellaneous, 84, "TCP Create Listener", 1717, 8, 5, 3, 4815, 15, 0, false,
            _terminalData, false, true, false
            );

        /// <summary>
        /// The TCP Create Listener node local id.
        /// </summary>
        public static readonly int StaticResourceId = 1717;
        #endregion

        #region Construction

        /// <summary>
        /// Private constructor for creating this node in a Dfir.
        /// </summary>
        /// <param name="diagram">The containing Dfir diagram.</param>
        private TcpCreateListenerNode(Diagram diagram)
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
            // The node itself shows net address as String, but the table keeps UInt32.
            // CreateLegacyPrimitive gives the primitive's terminal that UInt32 type.
            return new PluginNodeTerminalInfo(
                terminalData.Select(
                    data =>
                    new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
                    {
                        Name = data.Name,
                        Direction = data.TerminalDirection,
                        // Configure NetAddress as string and later convert to UInt32
                        DataType = data.Name.Equals("net address") ? PFTypes.String : data.DefaultDataType
                    }).ToList());
        }

        /// <summary>
        /// Private constructor for copying this node and putting it into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copying information.</param>
        private TcpCreateListenerNode(Diagram newParentDiagram, TcpCreateListenerNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method; required for object graph.
        /// </summary>
        /// <param name="diagram">The diagram to add the node to.</param>
        /// <returns>The newly created node.</returns>
        public static TcpCreateListenerNode Create(Diagram diagram)
        {
            return new TcpCreateListenerNode(diagram);
        }
        #endregion

        #region Properties
        /// <summary>Gets the node local ID.</summary>
        public int ResourceId { get { return TcpCreateListenerNode.StaticResourceId; } }

        /// <summary>Gets the built-in static primitive data.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>Gets the type-specific node data.</summary>
        public TypeSpecificPrimitiveData TypeSpecificData { get { return TcpCreateListenerNode.StaticTypeSpecificData; } }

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
            return TcpCreateListenerNode.GetStaticTypeSpecificTerminalData(index);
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
            return new TcpCreateListenerNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Node Terminals

        /// <summary>
        /// Gets the error out terminal of this node.<br />
        /// This was named 'error out' in the prototype.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals.ElementAt(0); } }

        /// <summary>
        /// Gets the actual port terminal of this node.<br />
        /// This was named 'actual port' in the prototype.
        /// </summary>
        public Terminal ActualPortTerminal { get { return Terminals.ElementAt(1); } }

        /// <summary>
        /// Gets the listener id terminal of this node.<br />
        /// This was named 'listener ID' in the prototype.
        /// </summary>
        public Terminal ListenerIDTerminal { get { return Terminals.ElementAt(2); } }

        /// <summary>
        /// Gets the net address terminal of this node.<br />
        /// This was named 'net address' in the prototype.
        /// </summary>
        public Terminal NetAddressTerminal { get { return Terminals.ElementAt(3); } }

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
        /// Gets the port terminal of this node.<br />
        /// This was named 'port' in the prototype.
        /// </summary>
        public Terminal PortTerminal { get { return Terminals.ElementAt(6); } }

        /// <summary>
        /// Gets the service name terminal of this node.<br />
        /// This was named 'service name' in the prototype.
        /// </summary>
        public Terminal ServiceNameTerminal { get { return Terminals.ElementAt(7); } }
        #endregion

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
            // argument, so its order must match the table.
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

            // Pull the net address input type and settle it on UInt32 or String
            SemanticAnalysisTools.PullInputType(NetAddressTerminal);
            // Only the net address type is settled here, while port and service name keep their
            // table types. A numeric wire such as UInt8 becomes UInt32, and anything else, such as
            // a host name, becomes String.
            if (NetAddressTerminal.DataType.IsNumeric())
            {
                NetAddressTerminal.DataType = PFTypes.UInt32;
            }
            else
            {
                NetAddressTerminal.DataType = PFTypes.String;
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Create and configure a legacy primitive.
        /// </summary>
        /// <param name="diagram">The containing diagram.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="associateNetAddressTerminal">Set to true to associate the net address terminal. Only one of the graph children can be associated with a parent terminal.</param>
        /// <returns>The newly created <see cref="LegacyPrimitive"/>.</returns>
        private LegacyPrimitive CreateLegacyPrimitive(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, bool associateNetAddressTerminal = true)
        {
            // The primitive is built from the static description, with one terminal per table
            // entry so the loop below can index each of them.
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

                // Table defaults apply, so the primitive's net address is always UInt32. A String
                // input reaches it only through the conversion node.
                terminal.DataType = data.DefaultDataType;
                terminal.Direction = data.TerminalDirection;

                // Only one of the graph children can be associated with a parent terminal - either the net address is associated with create listener or with the string prim
                if (data.Name != "net address" || associateNetAddressTerminal)
                {
                    // When associateNetAddressTerminal is false, the primitive's net address is
                    // skipped here and wired to the conversion node instead.
                    terminalAssociator.AssociateTerminalByIdentifier(data.Name, terminal);
                }
            }
            return node;
        }

        /// <summary>
        /// Decompose this node.
        /// </summary>
        /// <param name="diagram">The diagram to add the decomposed nodes to.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">A token used to signal cancellation.</param>
        /// <returns>Task that represents the asynchronous operation.</returns>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The node's net address starts as String, so the IsConnected test is what keeps an
            // unwired input off the conversion path and sends it straight to the primitive.
            if (NetAddressTerminal.DataType.IsUInt32() || !NetAddressTerminal.IsConnected)
            {
                CreateLegacyPrimitive(diagram, terminalAssociator);
            }
            else
            {
                // The conversion node receives the parent's net address text and produces the
                // UInt32 the primitive expects.
                var stringPrim = StringToIpWithZeroDefaultValue.Create(diagram);
                var node = CreateLegacyPrimitive(diagram, terminalAssociator, false);
                // Default value terminal corresponds to value of input at compile time
                terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringPrim.NameTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringPrim.DefaultNameTerminal);
                // Index 3 is the "net address" entry in _terminalData, so this index must change
                // if that entry moves.
                WiringHelpers.WireTogether(stringPrim.NetAddressTerminal, node.Terminals.ElementAt(3));
            }

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determine when the node should decompose.
        /// </summary>
        /// <param name="targetInfo">The target info being checked.</param>
        /// <returns>The decompose strategy.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.IfTargetHasNativeMocPath;
        }
    }
}
