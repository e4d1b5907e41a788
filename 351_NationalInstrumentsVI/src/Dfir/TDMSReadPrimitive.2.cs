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
    /// Node for the "TDMS Read" primitive: declares its fourteen terminals and, during type
    /// propagation, settles whether it reads one channel or many from what is wired to "data type"
    /// and "channel name(s) in".
    /// </summary>
    public sealed class TDMSReadPrimitive : PluginPrimitiveNode
    {
        #region Construction/Cloning

        /// <summary>
        /// Constructs the TDMS Read node
        /// </summary>
        /// <param name="diagram">Parent diagram for the node (must never be null)</param>
        private TDMSReadPrimitive(Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// constructs instances of this resource by cloning
        /// </summary>
        /// <param name="newParentDiagram">parent diagram for the new node</param>
        /// <param name="nodeToCopy">the node to copy</param>
        /// <param name="copyInfo">copy information for the node</param>
        private TDMSReadPrimitive(Diagram newParentDiagram, TDMSReadPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// factory method
        /// </summary>
        /// <param name="diagram">parent diagram for the new node</param>
        /// <returns>returns a new node</returns>
        public static TDMSReadPrimitive Create(Diagram diagram)
        {
            // Only way to build a fresh node, since both constructors are private; the terminal
            // set always comes from the static terminal table.
            return new TDMSReadPrimitive(diagram);
        }
        #endregion

        #region Properties

        /// <summary>
        /// The compiler's node resource Id for the TDMSRead primitive implementation
        /// </summary>
        public static readonly int StaticResourceId = 2011;

        /// <summary>
        /// Runtime behavior flags
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The same two flags are returned by all four TDMS primitives, so the node may be
            // aborted and scheduled off the diagram thread.
            get
            {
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
            // The cast assumes the new parent is a Diagram; any other node type throws
            // InvalidCastException.
            return new TDMSReadPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The order of this list fixes the Terminals indexes used by the properties below: entry 0
        /// is Terminals[0], entry 13 is Terminals[13]. The second number is not that index; "data"
        /// sits at 10 here but is Terminals[8]. Reordering entries shifts every accessor below.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("tdms file",                   0,  0,  true,   false,  true,   false,  false,  false,  false,  VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("offset",                      1,  0,  true,   false,  false,  false,  false,  false,  false,  PFTypes.Int64),
            new TypeSpecificTerminalData("count",                       2,  0,  true,   false,  false,  false,  false,  false,  false,  PFTypes.Int64),
            new TypeSpecificTerminalData("tdms file out",               4,  0,  false,  true,   false,  false,  false,  false,  false,  VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("group name in",               5,  0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.String),
            new TypeSpecificTerminalData("group name out",              6,  4,  false,  false,  false,  false,  false,  false,  false,  PFTypes.String),
            new TypeSpecificTerminalData("channel name(s) in",          7,  0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.StringArray1D),
            new TypeSpecificTerminalData("channel name(s) out",         8,  0,  false,  false,  false,  false,  false,  false,  false,  PFTypes.StringArray1D),
            new TypeSpecificTerminalData("data",                        10, 0,  false,  true,   false,  false,  false,  false,  false,  SolvaNia.DoubleAnalogWaveformArray1D),
            new TypeSpecificTerminalData("error in",                    11, 0,  true,   true,   false,  false,  false,  true,   false,  PFTypes.Error),
            new TypeSpecificTerminalData("data type",                   12, 0,  true,   true,   false,  false,  false,  false,  false,  SolvaNia.DoubleAnalogWaveformArray1D),
            new TypeSpecificTerminalData("return channels in file order",  13, 0,  true,   false,  false,  false,  false,  false,  false,  PFTypes.Boolean),
            new TypeSpecificTerminalData("end of file?",                14, 0,  false,  false,  false,  false,  false,  false,  false,  PFTypes.Boolean),
            new TypeSpecificTerminalData("error out",                   15, 9,  false,  true,   false,  false,  false,  false,  false,  PFTypes.Error)
        };

        /// <summary>
        /// Meta-data that describes the primitive
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.Plugin, // Id
            0xAD, // ClientData,
            "TDMS Read", // Name
            StaticResourceId,   // ResourceId

            14, // NumTerminals
            8, // NumInputTerminals
            6,  // Hard NumInputTerminals
            4833, // Terminal Hash
            0x21, // Persistent Id
            0,  // Obsolete Type Spec Id

            // Misc. properties
            false,  // IsFunctional
            _terminalData,  // Terminal properties
            false,  // GenerateOutOfPlaceNode
            true,   // GenerateDeclarations
            false   // GenerateDefaultDeallocator
            );

        /// <summary>
        /// Gets the "tdms file" input terminal
        /// </summary>
        public Terminal TdmsFileTerminal
        {
            get
            {
                // Index 0 matches the first entry of _terminalData; every accessor below depends
                // on that list order.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the "offset" input terminal
        /// </summary>
        public Terminal OffsetTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the "count" input terminal
        /// </summary>
        public Terminal CountTerminal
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
        /// Gets the "group name in" input terminal
        /// </summary>
        public Terminal GroupNameInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }
        
        /// <summary>
        /// Gets the "group name out" output terminal
        /// </summary>
        public Terminal GroupNameOutTerminal
        {
            get
            {
                // Index 5 is the sixth list entry, "group name out", not the connector number 6
                // given for it in the table.
                return Terminals[5];
            }
        }

        /// <summary>
        /// Gets the "channel name(s) in" input terminal
        /// </summary>
        public Terminal ChannelNameInTerminal
        {
            get
            {
                return Terminals[6];
            }
        }


        /// <summary>
        /// Gets the "channel name(s) out" output terminal
        /// </summary>
        public Terminal ChannelNameOutTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Gets the "data" output terminal
        /// </summary>
        public Terminal DataTerminal
        {
            get
            {
                // Index 8 is the ninth list entry, "data"; its table number 10 is a different
                // value.
                return Terminals[8];
            }
        }

        /// <summary>
        /// Gets the "error in" input terminal
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[9];
            }
        }

        /// <summary>
        /// Gets the "data type" input terminal
        /// </summary>
        public Terminal DataTypeTerminal
        {
            get
            {
                return Terminals[10];
            }
        }

        /// <summary>
        /// Gets the "return channels in file order" input terminal
        /// </summary>
        public Terminal ReturnChannelsInFileOrderTerminal
        {
            get
            {
                return Terminals[11];
            }
        }

        /// <summary>
        /// Gets the "end of file?" output terminal
        /// </summary>
        public Terminal IsEndOfFileTerminal
        {
            get
            {
                return Terminals[12];
            }
        }

        /// <summary>
        /// Gets the "error out" output terminal
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return Terminals[13];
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
            // Pull the wired types first so that the checks below see what is actually connected
            // to "data type" and "channel name(s) in".
            SemanticAnalysisTools.PullInputType(DataTypeTerminal);
            SemanticAnalysisTools.PullInputType(ChannelNameInTerminal);

            // Fixed-type terminals are reset on every pass, so a stale wire type never lingers on
            // them.
            this.TestTerminalUsage();

            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;

            GroupNameInTerminal.DataType = PFTypes.String;
            GroupNameOutTerminal.DataType = PFTypes.String;

            ReturnChannelsInFileOrderTerminal.DataType = PFTypes.Boolean;
            IsEndOfFileTerminal.DataType = PFTypes.Boolean;

            CountTerminal.DataType = PFTypes.Int64;
            OffsetTerminal.DataType = PFTypes.Int64;

            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;
            
            // Defaults to a single channel; only the branches below switch it to the multi-channel
            // string array form.
            bool getMultipleChannels = false;
            
            var dataType = DataTypeTerminal.DataType;
            if (DataTypeTerminal.IsConnected)
            {
                if (dataType.IsArray())
                {
                    // An array counts as multi-channel when its elements are analog waveforms or
                    // when its rank is 2 or more, e.g. a 2D double array; a 1D array of plain
                    // numbers stays single-channel.
                    if (dataType.GetElementType().IsAnalogWaveform() || dataType.GetRank() >= 2)
                    {
                        // We're reading a waveform array.  We must return back a bundle so we 
                        // can preserve the other entries in the array that are not part of the tdms file.
                        getMultipleChannels = true;


                    }
                }
                else if (dataType.IsDigitalTable() || dataType.IsDigitalWaveform())
                {
                    // We're reading digital data.  We must return back a bundle so we 
                    // can preserve the attributes on the table.
                    getMultipleChannels = true;
                }

                // This check runs whether or not a multi-channel form was chosen above, so an
                // unsupported wired type still keeps the getMultipleChannels value it picked.
                if (!TDMSTypePropagationHelper.IsAllowedStandardTDMSReadOrWriteDataType(dataType, isMatrix: false))
                {
                    // There is a connected type that is not a supported standard TDMS read type.
                    // Default to an analog waveform, an array of them for several channels.
                    DataTypeTerminal.DataType = getMultipleChannels ? SolvaNia.DoubleAnalogWaveformArray1D : SolvaNia.DoubleAnalogWaveform;
                }
            }
            else if (ChannelNameInTerminal.DataType.IsString())
            {
                // If the "channel name(s)" input is connected to a string, we know that the user only wants to read one channel,
                // and we should therefore use the non-bundle "data type" input terminal.
                getMultipleChannels = false;
                // With nothing on "data type", a string on "channel name(s) in" selects the single
                // waveform type.
                DataTypeTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }
            else
            {
                // Use the bundle version output of the TDMS Read Primitive, unless the user told us otherwise.
                getMultipleChannels = true;
                // With neither input giving a hint, the node falls back to an array of analog
                // waveforms and an array of channel names.
                DataTypeTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
            }

            // The channel name terminals are derived last, so they always agree with the data form
            // chosen above.
            ChannelNameInTerminal.DataType = getMultipleChannels ? PFTypes.StringArray1D : PFTypes.String;
            ChannelNameOutTerminal.DataType = ChannelNameInTerminal.DataType;

            // "data" mirrors "data type", including any fallback applied above, so the output
            // always has the requested type.
            DataTerminal.DataType = DataTypeTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
