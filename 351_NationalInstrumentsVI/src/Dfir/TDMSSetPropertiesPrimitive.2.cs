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
    /// Node for the "TDMS Set Properties" primitive: chooses between a single-property and an
    /// array-of-properties form from what is wired to "property values" and "property names".
    /// </summary>
    public sealed class TDMSSetPropertiesPrimitive : PluginPrimitiveNode
    {
        #region Construction/Cloning

        /// <summary>
        /// Constructs the TDMS Set Properties node
        /// </summary>
        /// <param name="diagram">Parent diagram for the node (must never be null)</param>
        private TDMSSetPropertiesPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// constructs instances of this resource by cloning
        /// </summary>
        /// <param name="newParentDiagram">parent diagram for the new node</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="copyInfo">copy information for the node</param>
        private TDMSSetPropertiesPrimitive(Diagram newParentDiagram, TDMSSetPropertiesPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// factory method
        /// </summary>
        /// <param name="diagram">parent diagram for the new node</param>
        /// <returns>returns a new node</returns>
        public static TDMSSetPropertiesPrimitive Create(Diagram diagram)
        {
            // Only way to build a fresh node, since both constructors are private.
            return new TDMSSetPropertiesPrimitive(diagram);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The compiler's node resource Id for the TDMSSetProperties primitive implementation
        /// </summary>
        public static readonly int StaticResourceId = 2014;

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
            return new TDMSSetPropertiesPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The list order sets the Terminals indexes used below: "property values" is index 4,
        /// though its table number is 5, and "tdms file" is index 9, though its number is 11.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out",                       0,  6,  false,  true,   false,  false,  false,  false,  false,  PFTypes.Error),
            new TypeSpecificTerminalData("channel name out",                1,  0,  false,  false,  false,  false,  false,  false,  false,  PFTypes.String),
            new TypeSpecificTerminalData("group name out",                  2,  0,  false,  false,  false,  false,  false,  false,  false,  PFTypes.String),
            new TypeSpecificTerminalData("tdms file out",                   3,  9,  false,  true,   false,  false,  false,  false,  false,  VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("property values",                 5,  0,  true,   false,  true,   false,  false,  false,  false,  PFTypes.VariantArray1D),
            new TypeSpecificTerminalData("property names",                  7,  0,  true,   false,  true,   false,  false,  false,  false,  PFTypes.StringArray1D),
            new TypeSpecificTerminalData("error in",                        8,  0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.Error),
            new TypeSpecificTerminalData("channel name",                    9,  0,  true,   true,   false,  false,  false,  false,  false,  PFTypes.String),
            new TypeSpecificTerminalData("group name",                      10, 0,  true,   true,   false,  false,  false,  false,  false,  PFTypes.String),
            new TypeSpecificTerminalData("tdms file",                       11, 0,  true,   false,  true,   false,  false,  false,  false,  VITypes.TDMSFileRefnum)
        };

        /// <summary>
        /// Meta-data that describes the primitive
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Plugin, // Id
            0xB0, // ClientData,
            "TDMS Set Properties", // Name
            StaticResourceId,   // ResourceId

            10, // NumTerminals
            6, // NumInputTerminals
            4,  // Hard NumInputTerminals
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
        /// Gets the "channel name out" output terminal
        /// </summary>
        public Terminal ChannelNameOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the "group name out" output terminal
        /// </summary>
        public Terminal GroupNameOutTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the "tdms file out" output terminal
        /// </summary>
        public Terminal TdmsFileOutTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        /// <summary>
        /// Gets the "property values" input terminal
        /// </summary>
        public Terminal PropertyValuesTerminal
        {
            get
            {
                // Index 4 is the fifth list entry, "property values".
                return Terminals[4];
            }
        }

        /// <summary>
        /// Gets the "property names" input terminal
        /// </summary>
        public Terminal PropertyNamesTerminal
        {
            get
            {
                return Terminals[5];
            }
        }

        /// <summary>
        /// Gets the "error in" input terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// Gets the "channel name" input terminal
        /// </summary>
        public Terminal ChannelNameTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Gets the "group name" input terminal
        /// </summary>
        public Terminal GroupNameTerminal
        {
            get
            {
                return Terminals[8];
            }
        }

        /// <summary>
        /// Gets the "tdms file" input terminal
        /// </summary>
        public Terminal TdmsFileTerminal
        {
            get
            {
                return Terminals[9];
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
            // Pull the wired types first; the scalar and array decision below reads them.
            SemanticAnalysisTools.PullInputType(PropertyValuesTerminal);
            SemanticAnalysisTools.PullInputType(PropertyNamesTerminal);
            
            this.TestTerminalUsage();
            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;
            GroupNameTerminal.DataType = PFTypes.String;
            GroupNameOutTerminal.DataType = PFTypes.String;
            ChannelNameTerminal.DataType = PFTypes.String;
            ChannelNameOutTerminal.DataType = PFTypes.String;
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            // "property values" decides the form when it is wired; "property names" is made to
            // follow it, scalar or array.
            if (PropertyValuesTerminal.IsConnected)
            {
                // An unsupported wired type becomes a variant array, which also pushes names to a
                // string array below.
                if (!TDMSTypePropagationHelper.IsAllowedTDMSPropertyDataType(PropertyValuesTerminal.DataType))
                {
                    // The "property values" is connected to something that is not an allowed TDMS property data type.
                    // Replace with an array of Variants.
                    PropertyValuesTerminal.DataType = PFTypes.VariantArray1D;
                }

                // If the "property values" input is connected to an array, we know that the user wants to
                // set multiple properties, and we should therefore use the array version of the property
                // node.  Otherwise, use the non-array version.
                PropertyNamesTerminal.DataType = PropertyValuesTerminal.DataType.IsArray() ? PFTypes.StringArray1D : PFTypes.String;
            }
            else if (PropertyNamesTerminal.IsConnected && PropertyNamesTerminal.DataType.IsArray())
            {
                // The "property values" input is not connected.  If "property names" is connected
                // to an array, we will propagate to the array version of the property node.
                PropertyNamesTerminal.DataType = PFTypes.StringArray1D;
                // Only names are wired, as an array, so values take the matching variant array
                // form.
                PropertyValuesTerminal.DataType = PFTypes.VariantArray1D;
            }
            else
            {
                // The "property values" input is not connected, and the "property names" input
                // either is not connected or is connected to a scalar.
                // Revert to non-array version of node.
                PropertyNamesTerminal.DataType = PFTypes.String;
                // Nothing decisive is wired, so both terminals take the scalar form.
                PropertyValuesTerminal.DataType = PFTypes.Variant;
            }

            // A channel name with no group name is flagged on the group name terminal; the group
            // name is not required otherwise.
            if (!GroupNameTerminal.IsConnected && ChannelNameTerminal.IsConnected)
            {
                DfirMessageHelper.SetDfirMessage(GroupNameTerminal, TdmsErrorHelper.TdmsInputTerminalUnwired);
            }
            // No asynchronous work is done, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
