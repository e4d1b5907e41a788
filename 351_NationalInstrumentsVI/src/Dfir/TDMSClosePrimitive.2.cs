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
    /// Node for the "TDMS Close" primitive: takes a file reference and error in, and outputs a file
    /// path and error out, all with fixed types.
    /// </summary>
    public sealed class TDMSClosePrimitive : PluginPrimitiveNode
    {
        #region Construction/Cloning

        /// <summary>
        /// Constructs the TDMS Close node
        /// </summary>
        /// <param name="diagram">Parent diagram for the node (must never be null)</param>
        private TDMSClosePrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// constructs instances of this resource by cloning
        /// </summary>
        /// <param name="newParentDiagram">parent diagram for the new node</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="copyInfo">copy information for the node</param>
        private TDMSClosePrimitive(Diagram newParentDiagram, TDMSClosePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// factory method
        /// </summary>
        /// <param name="diagram">parent diagram for the new node</param>
        /// <returns>returns a new node</returns>
        public static TDMSClosePrimitive Create(Diagram diagram)
        {
            // Only way to build a fresh node, since both constructors are private.
            return new TDMSClosePrimitive(diagram);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The compiler's node resource Id for the TDMSClose primitive implementation
        /// </summary>
        public static readonly int StaticResourceId = 2013;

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
            return new TDMSClosePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The list order sets the Terminals indexes: "error out" 0, "file path out" 1, "error in"
        /// 2, "tdms file" 3. The second numbers (0, 3, 8, 11) are separate table values, not these
        /// indexes.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",                       0,  2,  false,  true,   false,  false,  false,  false,  false,  PFTypes.Error),
            new TypeSpecificTerminalData("file path out",  3,  0,  false,  true,   false,  false,  false,  false,  false,  PFTypes.Path),
            new TypeSpecificTerminalData("error in",                        8,  0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.Error),
            new TypeSpecificTerminalData("tdms file",                            11, 0,  true,   false,  true,   false,  false,  false,  false,  VITypes.TDMSFileRefnum)
        };

        /// <summary>
        /// Meta-data that describes the primitive
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Plugin, // Id
            0xAF, // ClientData,
            "TDMS Close", // Name
            StaticResourceId,   // ResourceId

            4, // NumTerminals
            2, // NumInputTerminals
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
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the "file path out" output terminal
        /// </summary>
        public Terminal FilePathOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the "error in" input terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the "tdms file" input terminal
        /// </summary>
        public Terminal TdmsFileTerminal
        {
            get
            {
                // Index 3 is the last list entry, the "tdms file" input, whose table number is 11.
                return Terminals[3];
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
            // Every terminal has one fixed type, so propagation just reasserts it whatever is
            // wired.
            this.TestTerminalUsage();

            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            FilePathOutTerminal.DataType = PFTypes.Path;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;

            // No asynchronous work is done, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
