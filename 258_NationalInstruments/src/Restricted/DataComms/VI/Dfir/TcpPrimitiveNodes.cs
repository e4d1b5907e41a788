using System;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Primitive node representing the TCP Open Connection VI.
    /// </summary>
    public sealed class TcpOpenConnectionPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Resource ID of TCP Open Connection.
        /// </summary>
        public static readonly int StaticResourceId = 1715;

        #region Constructors
        /// <summary>
        /// Terminals are built from _terminalData, so its order fixes the Terminals indices the
        /// accessors below rely on. The static fields initialise in textual order, so _terminalData
        /// is ready before _primitiveData uses it.
        /// </summary>
        private TcpOpenConnectionPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Terminals come from nodeToCopy through the base copy constructor; _terminalData is not
        /// consulted again.
        /// </summary>
        private TcpOpenConnectionPrimitive(Diagram newParentDiagram, TcpOpenConnectionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Method to create and add the primitive node to the diagram
        /// </summary>
        public static TcpOpenConnectionPrimitive Create(Diagram diagram)
        {
            return new TcpOpenConnectionPrimitive(diagram);
        }
        #endregion

        #region Node Interface Implementations
        /// <summary>
        /// Get runtime behavior flags of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Both flags are reported regardless of wiring. The node has a timeout input
                // (60000 ms by its label), so it is flagged as blocking as well as data
                // communication.
                return RuntimeBehaviorFlags.CanBlock
                    | RuntimeBehaviorFlags.InputOutput;
            }
        }

        /// <summary>
        /// Copy the primitive into a new model.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type throws
            // InvalidCastException.
            return new TcpOpenConnectionPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #region Input/Output Terminal Accessors

        /// <summary>
        /// Error out terminal on the primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Each index equals the entry's position in _terminalData. Reordering that list
                // silently shifts every accessor in this class.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Connection ID terminal on the primitive.
        /// </summary>
        public Terminal ConnectionIDTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Local port terminal on the primitive.
        /// </summary>
        public Terminal LocalPortTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Error in terminal on the primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Timeout(ms) terminal on the primitive.
        /// </summary>
        public Terminal TimeoutMsTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Remote port/service terminal on the primitive.
        /// </summary>
        public Terminal RemotePortOrServiceNameTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// Address terminal on the primitive.
        /// </summary>
        public Terminal AddressTerminal
        {
            get
            {
                // Last of the seven entries, so valid indices run 0 to 6.
                return Terminals[6];
            }
        }
        #endregion
        #region Plugin Provider Interface Implementations

        /// <summary>
        /// Returns the resource ID of TCP Open Connection.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // Must match the StaticResourceId passed into _primitiveData.
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Returns the type-specific data of TCP Open Connection Primitive
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        #endregion

        #region Type Propagation
        /// <inheritdoc />
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so that the override below is applied after the default
            // types are in place.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Takes on the type of whatever is wired to the remote port input.
            SemanticAnalysisTools.PullInputType(RemotePortOrServiceNameTerminal);

            // Only a string is kept as it is. An unwired terminal, or a numeric such as Int32,
            // ends up typed UInt16, so the input is either a service name or a 16-bit port number.
            if (!RemotePortOrServiceNameTerminal.DataType.IsString())
            {
                RemotePortOrServiceNameTerminal.DataType = PFTypes.UInt16;
            }
        }
        #endregion
        #region TypeSpecificData

        /// <summary> Type-specific terminal data array used to build the terminals.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("connection ID", 3, 0, false, true, false, false, false, false, false, TcpNetworkConnectionRefnum),
            new TypeSpecificTerminalData("local port", 6, 0, true, false, false, false, false, false, false, PFTypes.UInt16),
            new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("timeout ms (60000)", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("remote port or service name", 10, 0, true, false, true, false, false, false, false, PFTypes.UInt16),
            new TypeSpecificTerminalData("address", 11, 0, true, false, false, false, false, false, false, PFTypes.String),
        };

        /// <summary> Type-specific primitive data.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Miscellaneous, // Primitive
            82, // Debugging Method Index
            "TCP Open Connection", // Display name
            StaticResourceId, 7, 5, 2, 4815, 15, 0, false,
            _terminalData, // Terminal Data
            false, true, false
        );
        #endregion
    }

    /// <summary>
    /// Primitive node representing the TCP Read VI.
    /// </summary>
    public sealed class TcpReadPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Resource ID of TCP Read.
        /// </summary>
        public static readonly int StaticResourceId = 1716;

        #region Constructors
        /// <summary>
        /// As with TcpOpenConnectionPrimitive, terminal order and accessor indices come from
        /// _terminalData.
        /// </summary>
        private TcpReadPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        private TcpReadPrimitive(Diagram newParentDiagram, TcpReadPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Method to create and add the primitive node to the diagram
        /// </summary>
        public static TcpReadPrimitive Create(Diagram diagram)
        {
            return new TcpReadPrimitive(diagram);
        }
        #endregion

        #region Node Interface Implementations

        /// <summary>
        /// Get runtime behavior flags of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Reported unconditionally. The read has a timeout input (25000 ms by its label),
                // like the open.
                return RuntimeBehaviorFlags.CanBlock
                    | RuntimeBehaviorFlags.InputOutput;
            }
        }

        /// <summary>
        /// Copy the primitive into a new model.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            return new TcpReadPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion
        #region Input/Output Terminal Accessors

        /// <summary>
        /// Error out terminal on the primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Outputs occupy indices 0 to 2 and inputs 3 to 7, in _terminalData order.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Data out terminal on the primitive.
        /// </summary>
        public Terminal DataOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Connection ID out terminal on the primitive.
        /// </summary>
        public Terminal ConnectionIDOutTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Mode terminal on the primitive.
        /// </summary>
        public Terminal ModeTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Error in terminal on the primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Timeout(ms) terminal on the primitive.
        /// </summary>
        public Terminal TimeoutMsTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// Bytes to read terminal on the primitive.
        /// </summary>
        public Terminal BytesToReadTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// Connection ID terminal on the primitive.
        /// </summary>
        public Terminal ConnectionIDTerminal
        {
            get
            {
                // The input reference at index 7 is distinct from ConnectionIDOutTerminal at index
                // 2.
                return Terminals[7];
            }
        }
        #endregion

        #region Plugin Provider Interface Implementations
        /// <summary>
        /// Returns the resource ID of TCP Read.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Returns the type-specific data of TCP Read Primitive
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        #endregion

        #region Type Propagation
        /// <inheritdoc />
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The mode terminal is declared Void in _terminalData. It receives its enum type here
            // after every base pass, so whatever is wired to it never decides its type.
            ModeTerminal.DataType = TcpReadModeEnum;
        }
        #endregion

        #region TypeSpecificData

        /// <summary> Type-specific terminal data array used to build the terminals.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("data out", 2, 0, false, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("connection ID out", 3, 7, false, true, false, false, false, false, false, TcpNetworkConnectionRefnum),
            new TypeSpecificTerminalData("mode (standard)", 7, 0, true, true, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("error in (no error)", 8, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("timeout ms (25000)", 9, 0, true, true, false, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("bytes to read", 10, 0, true, false, true, false, false, false, false, PFTypes.Int32),
            new TypeSpecificTerminalData("connection ID", 11, 0, true, false, true, false, false, false, false, TcpNetworkConnectionRefnum),
        };

        /// <summary> Type-specific primitive data.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Miscellaneous, // Primitive
            83, // Debugging Method Index
            "TCP Read", // Display name
            StaticResourceId, 8, 5, 3, 4815, 15, 0, false,
            _terminalData, // Terminal Data
            false, true, false
        );
        #endregion
    }
}
