using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node for the "TDMS Open" primitive: nine terminals, all with fixed types, so type
    /// propagation only reasserts them.
    /// </summary>
    public sealed class TDMSOpenPrimitive : PluginPrimitiveNode
    {
        #region Construction/Cloning

        /// <summary>
        /// Constructs the TDMS Open node
        /// </summary>
        /// <param name="diagram">Parent diagram for the node (must never be null)</param>
        private TDMSOpenPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// constructs instances of this resource by cloning
        /// </summary>
        /// <param name="newParentDiagram">parent diagram for the new node</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="copyInfo">copy information for the node</param>
        private TDMSOpenPrimitive(Diagram newParentDiagram, TDMSOpenPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// factory method
        /// </summary>
        /// <param name="diagram">parent diagram for the new node</param>
        /// <returns>returns a new node</returns>
        public static TDMSOpenPrimitive Create(Diagram diagram)
        {
            // Only way to build a fresh node, since both constructors are private.
            return new TDMSOpenPrimitive(diagram);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The compiler's node resource Id for the TDMSOpen primitive implementation
        /// </summary>
        public static readonly int StaticResourceId = 2012;

        /// <summary>
        /// Runtime behavior flags
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // The same two flags as the other TDMS primitives.
                return RuntimeBehaviorFlags.CanAbortExecution |
                                RuntimeBehaviorFlags.OkToScheduleOffDiagramThread;
            }
        }

        /// <summary>
        /// Required method to override for copying implementation of the node.
        /// </summary>
        /// <param name="newParentNode">New parent node</param>
        /// <param name="copyInfo">The copy information object containing information about from where to where objects are copied.</param>
        /// <returns>The new node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            return new TDMSOpenPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The order of this list fixes the Terminals indexes used below, starting with "error out"
        /// at index 0. The second number is a separate value; "file path" is 11 here but
        /// Terminals[8].
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",                       0,  5,  false,  true,   false,  false,  false,  false,  false,  PFTypes.Error),
            new TypeSpecificTerminalData("tdms file out",                   3,  0,  false,  true,   false,  false,  false,  false,  false,  VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("create index file",               5,  0,  true,   true,   false,  false,  false,  false,  false,  PFTypes.Boolean),
            new TypeSpecificTerminalData("disable buffering",               6,  0,  true,   true,   false,  false,  false,  false,  false,  PFTypes.Boolean),
            new TypeSpecificTerminalData("file format version",             7,  0,  true,   true,   false,  false,  false,  false,  false,  VITypes.TDMSFileVersionEnum),
            new TypeSpecificTerminalData("error in",                        8,  0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.Error),
            new TypeSpecificTerminalData("byte order",                      9,  0,  true,   true,   false,  false,  false,  false,  false,  VITypes.TDMSByteOrderEnum),
            new TypeSpecificTerminalData("operation",                       10, 0,  true,   true,   false,  false,  false,  false,  false,  VITypes.TDMSFileOperationEnum),
            new TypeSpecificTerminalData("file path",                       11, 0,  true,   false,  true,   false,  false,  false,  false,  PFTypes.Path)
        };

        /// <summary>
        /// Meta-data that describes the primitive
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Plugin, // Id
            0xAE, // ClientData,
            "TDMS Open", // Name
            StaticResourceId,   // ResourceId

            9, // NumTerminals
            7, // NumInputTerminals
            2,  // Hard NumInputTerminals
            4815, // Terminal Hash
            0x0F, // Persistent Id
            0,  // Obsolete Type Spec Id

            // Misc. properties
            false,  // IsFunctional
            _terminalData,  // Terminal properties
            false,  // GenerateOutOfPlaceNode
            true,   // GenerateDeclarations
            false   // GenerateDefaultDeallocator
            );

        /// <summary>
        /// Gets the "error out" output terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Index 0 is the first list entry, "error out", even though it is an output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the "tdms file out" output terminal
        /// </summary>
        public Terminal TdmsFileOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the "create index file" input terminal
        /// </summary>
        public Terminal CreateIndexFileTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the "disable buffering" input terminal
        /// </summary>
        public Terminal DisableBufferingTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Gets the "file format version" input terminal
        /// </summary>
        public Terminal FileFormatVersionTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Gets the "error in" input terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// Gets the "byte order" input terminal
        /// </summary>
        public Terminal ByteOrderTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// Gets the "operation" input terminal
        /// </summary>
        public Terminal OperationTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Gets the "file path" input terminal
        /// </summary>
        public Terminal FilePathTerminal
        {
            get
            {
                // Index 8 is the last list entry, "file path", whose table number is 11.
                return Terminals[8];
            }
        }

        /// <summary>
        /// Gets the resource id to use for this node
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // Each vi.lib primitive needs to have a unique resource id.
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets this primitive's type data.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        #endregion

        #region Type Inference

        /// <summary>
        /// Perform type propagation for the primitive.  Called whenever a typed wire exists or is deleted.
        /// </summary>
        /// <param name="node">Primitive whose type inference is to be performed.</param>
        /// <param name="typePropagationAccessor">An accessor instance used to access type propagation services.</param>
        /// <param name="cancellationToken">Cancellation token that should be checked / flowed as appropriate.</param>
        public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // No input here can change another terminal's type, so each terminal is simply set to
            // the type its table entry declares.
            this.TestTerminalUsage();

            FilePathTerminal.DataType = PFTypes.Path;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;
            OperationTerminal.DataType = VITypes.TDMSFileOperationEnum;
            ByteOrderTerminal.DataType = VITypes.TDMSByteOrderEnum;
            FileFormatVersionTerminal.DataType = VITypes.TDMSFileVersionEnum;
            CreateIndexFileTerminal.DataType = PFTypes.Boolean;
            DisableBufferingTerminal.DataType = PFTypes.Boolean;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            // No asynchronous work is done, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
