using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using ArgumentException = System.ArgumentException;
using Version = System.Version;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Provides access to NITDMSWrite DLLDecl Node
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly", Justification = "This is a DFIR node that will not be serialized.")]
    public sealed class TDMSWritePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The Resource ID that needs to be passed to compiler in Creator VI
        /// </summary>
        public static readonly new int StaticResourceId = 2010;
        
        /// <summary>
        /// Terminal layout comes from _terminalData, so the Terminals[n] accessors below follow its
        /// list order.
        /// </summary>
        private TDMSWritePrimitive(NationalInstruments.Dfir.Diagram diagram)
            : base(diagram, GetTerminalInfo(_terminalData))
        {
        }

        private TDMSWritePrimitive(
            NationalInstruments.Dfir.Diagram newParentDiagram,
            TDMSWritePrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create Method.
        /// </summary>
        /// <param name="diagram">Diagram the node should be owned by.</param>
        /// <returns>Created Node.</returns>
        public static TDMSWritePrimitive Create(NationalInstruments.Dfir.Diagram diagram)
        {
            return new TDMSWritePrimitive(diagram);
        }

        /// <summary>
        /// File IO property
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.FileIO;

        /// <summary>
        /// Method required to clone the node
        /// </summary>
        /// <param name="newParentNode">The new parent node of the output node.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The new node.</returns>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TDMSWritePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Terminal Properties

        /// <summary>
        /// Gets the TDMS file terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal TdmsFileTerminal
        {
            // Index order must match the entry order in _terminalData.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the DataLayout terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal DataLayoutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the TDMS file out terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal TdmsFileOutTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the group name terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal GroupNameInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Gets the group name out terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal GroupNameOutTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// Gets the channel name(s) in terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ChannelNameInTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// Gets the channel name(s) out terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ChannelNameOutTerminal
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// Gets the data terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal DataTerminal
        {
            get { return Terminals[7]; }
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ErrorInTerminal
        {
            get { return Terminals[8]; }
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NationalInstruments.Dfir.Terminal ErrorOutTerminal
        {
            get { return Terminals[9]; }
        }
        #endregion

        #region Node Interface implementation

        /// <summary>The compiler's resource id of the primitive (<see cref="StaticResourceId"/>).</summary>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>The primitive's type-specific data: its resource id and terminal count.</summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return _primitiveData; }
        }

        #endregion

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Pull from terminals to stay pure
            SemanticAnalysisTools.PullInputType(DataTerminal);
            // Channel names are pulled as well as data, because the channel-name type is chosen
            // from both.
            SemanticAnalysisTools.PullInputType(ChannelNameInTerminal);

            // Usage is checked before the fixed types are set, while the types pulled from
            // upstream still stand.
            this.TestTerminalUsage();
            // Set the Datatype of various terminals.
            TdmsFileTerminal.DataType         = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType      = VITypes.TDMSFileRefnum;
            DataLayoutTerminal.DataType       = VITypes.TDMSDataLayoutEnum;
            GroupNameInTerminal.DataType      = PFTypes.String;
            GroupNameOutTerminal.DataType     = PFTypes.String;
            ErrorInTerminal.DataType          = PFTypes.Error;
            ErrorOutTerminal.DataType         = PFTypes.Error;

            #region State setting for match pattern

            // mustBeArray allows a 1D string array of channel names. mustBeScalarString makes a
            // single string the coerced form. Together they decide the channel-name type below.
            var mustBeArray = false;
            var mustBeScalarString = false;

            var dataTerminalDataType = DataTerminal.DataType;
            if (DataTerminal.IsConnected)
            {
                if (dataTerminalDataType.IsAnalogWaveform())
                {
                    // Specific case for analog waveforms
                    mustBeArray = false;
                    // A single analog waveform is one channel, so one name is expected.
                    mustBeScalarString = true;
                }
                else if (dataTerminalDataType.IsDigitalWaveform() || dataTerminalDataType.IsDigitalTable())
                {
                    mustBeArray = true;
                    mustBeScalarString = false;
                }
                else if (dataTerminalDataType.IsArray())
                {
                    
                    var dataElementType = dataTerminalDataType.GetElementType();
                    // Waveform arrays and data of rank 2 or more hold several channels.
                    // mustBeScalarString stays false, so a non-array name wire becomes a string
                    // array.
                    if (dataElementType.IsAnalogWaveform() ||
                        dataTerminalDataType.GetRank() >= 2)
                    {
                        mustBeArray = true;
                    }
                    else if (dataTerminalDataType.GetRank() == 1 && !dataElementType.IsString())
                    {
                        // A 1D non-string array may be named either way: an already wired string
                        // array is kept, and anything else is coerced to a single string.
                        mustBeArray = true;
                        mustBeScalarString = true;
                    }
                    else if (dataTerminalDataType.IsArrayOfType(ValriTorExtensions.IsString, 1))
                    {
                        mustBeArray = false;
                        mustBeScalarString = true;
                    }
                }

                // The check runs after the flags are chosen, so flags from the original type still
                // drive channel-name typing even when the data type is overridden.
                if (!TDMSTypePropagationHelper.IsAllowedStandardTDMSReadOrWriteDataType(dataTerminalDataType, true))
                {
                    // Data of a type that cannot be written falls back to an array of analog waveforms.
                    DataTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
                }
            }
            else // not connected --then it must be a literal type analog waveform
            {
                // With no data wired, the channel-name wire decides between a single waveform and
                // a waveform array.
                if (ChannelNameInTerminal.DataType.IsString())
                {
                    mustBeArray = false;
                    mustBeScalarString = true;
                    DataTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
                }
                else
                {
                    mustBeArray = true;
                    mustBeScalarString = false;
                    DataTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
                }
            }

            if (ChannelNameInTerminal.IsConnected)
            {
                // if we don't have a special case where the "channel name" can be a wire OR array of strings,
                // then we want to propagate string data types to "channel name"
                if (!mustBeArray || !ChannelNameInTerminal.DataType.IsArrayOfType(ValriTorExtensions.IsString, 1))
                {
                    ChannelNameInTerminal.DataType = mustBeScalarString ? PFTypes.String : PFTypes.StringArray1D;
                }
            }
            else
            {
                // With no names wired, the default follows whether the data can hold several
                // channels.
                ChannelNameInTerminal.DataType = mustBeArray ? PFTypes.StringArray1D : PFTypes.String;
            }

            #endregion

            // Channel names pass through unchanged, so the output always mirrors the input type.
            ChannelNameOutTerminal.DataType   = ChannelNameInTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }

        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("tdms file", 0, 0, true, false, true, false, false, false, false, VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("data layout", 1, 0, true, true, false, false, false, false, false, VITypes.TDMSDataLayoutEnum),
            new TypeSpecificTerminalData("tdms file out", 4, 0, false, true, false, false, false, false, false, VITypes.TDMSFileRefnum),
            new TypeSpecificTerminalData("group name in", 5, 0, true, true, false, false, false, true, false, PFTypes.String),
            new TypeSpecificTerminalData("group name out", 6, 3, false, false, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("channel name(s) in", 7, 0, true, true, false, false, false, true, false, PFTypes.StringArray1D),
            new TypeSpecificTerminalData("channel name(s) out", 8, 0, false, false, false, false, false, false, false, PFTypes.StringArray1D),
            new TypeSpecificTerminalData("data", 9, 0, true, false, true, false, false, false, false, SolvaNia.DoubleAnalogWaveformArray1D),
            new TypeSpecificTerminalData("error in", 11, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("error out", 15, 8, false, true, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary>
        /// The resource id 2010 here matches StaticResourceId, and the terminal count 10 matches
        /// the entries in _terminalData.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.DLLDecl, 172, "TDMS Write", 2010, 10, 6, 4, 4833, 33, 0, false, _terminalData, false, true, false);
    }
}
