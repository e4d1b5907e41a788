/*
 * Describes a block diagram node that reads from a TDMS file reference, with offset, count, group,
 * channel name, data type and file-order inputs. It outputs data, names, an end-of-file flag, the
 * reference and an error cluster. Create and CopyNodeInto are the only ways to get an instance,
 * and each terminal property indexes Terminals by the position of its entry in _terminalData. Type
 * propagation runs the base pass, then pulls the data type and channel name inputs. From them it
 * decides whether channel names are a single string or a 1D string array, and what type the data
 * output carries. The data type input decides when it is wired; otherwise the channel name input
 * does.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the primitive block diagram function node
    /// </summary>
    public sealed class TdmsReadPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Passes the shared _terminalData table to the base; the fourteen entries and their order
        /// back the Terminals[i] properties.
        /// </summary>
        private TdmsReadPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Reached only from CopyNodeInto, forwarding nodeToCopy and copyInfo and no terminal
        /// table.
        /// </summary>
        private TdmsReadPrimitive(Diagram newParentDiagram, TdmsReadPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create instances of a node
        /// </summary>
        public static TdmsReadPrimitive Create(Diagram diagram)
        {
            // The only public way to create a node, because both constructors are private.
            return new TdmsReadPrimitive(diagram);
        }

        #region properties

        /// <summary>
        /// Terminal for : tdmsFile
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[0];

        /// <summary>
        /// Terminal for : offset
        /// </summary>
        public Terminal OffsetTerminal => Terminals[1];

        /// <summary>
        /// Terminal for : count
        /// </summary>
        public Terminal CountTerminal => Terminals[2];

        /// <summary>
        /// Terminal for : tdmsFileOut
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        /// Terminal for : groupNameIn
        /// </summary>
        public Terminal GroupNameInTerminal => Terminals[4];

        /// <summary>
        /// Terminal for : groupOut
        /// </summary>
        public Terminal GroupNameOutTerminal => Terminals[5];

        /// <summary>
        /// Terminal for : channelNameIn
        /// </summary>
        public Terminal ChannelNameInTerminal => Terminals[6];

        /// <summary>
        /// Terminal for : channelNameOut
        /// </summary>
        public Terminal ChannelNameOutTerminal => Terminals[7];

        /// <summary>
        /// Terminal for : data
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[8];

        /// <summary>
        /// Terminal for : errorIn
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[9];

        /// <summary>
        /// Terminal for : dataType
        /// </summary>
        public Terminal TypeTerminal => Terminals[10];

        /// <summary>
        /// Terminal for : orderByFile
        /// </summary>
        public Terminal ReturnChannelsInFileOrderTerminal => Terminals[11];

        /// <summary>
        /// Terminal for : EOF
        /// </summary>
        public Terminal IsEndOfFileTerminal => Terminals[12];

        /// <summary>
        /// Terminal for : errorOut
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[13];

        /// <summary>
        /// Bit mask describing the runtime behavior of this node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.InputOutput;

        #endregion

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if newParentNode is not a Diagram.
            return new TdmsReadPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type Propogation 
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so every assignment below overrides what it leaves on
            // these terminals.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Both inputs are pulled before the logic below reads TypeTerminal.DataType and
            // ChannelNameInTerminal.DataType.
            TypeTerminal.PullInputType();
            ChannelNameInTerminal.PullInputType();

            // Decides whether channel name in and out become a 1D string array or a single string.
            // It starts false and is set by the data type when that is wired, or by the channel
            // name input otherwise.
            bool channelNameIsArray = false;
            // Captured once after the pull, so every check below tests the pulled type, even after
            // TypeTerminal.DataType is replaced for a disallowed type.
            ValriTor type = TypeTerminal.DataType;
            if (TypeTerminal.IsConnected)
            {
                // Only the array and digital checks set the flag. A wired type that is neither an
                // array nor a digital table or waveform leaves it false.
                if (type.IsArray())
                {
                    // For example, a 2D double array has rank 2 and sets the flag, and a 1D array
                    // of analog waveforms sets it by its element type. A 1D double array sets
                    // neither, so channel names stay a single string.
                    if (type.GetElementType().IsAnalogWaveform() || type.GetRank() >= 2)
                    {
                        channelNameIsArray = true;
                    }
                }
                else if(type.IsDigitalTable() || type.IsDigitalWaveform())
                {
                    // Digital tables and digital waveforms that are not arrays also take an array
                    // of channel names.
                    channelNameIsArray = true;
                }

                // If the dataType is not an allowed standard TDMS type well convert it to Double analog waveform. 
                // This is the most constraining of the TDMS read allowed data types because it is both a waveform and a double. 
                // This will at least give us a valid wire to connect and constrain to something. 
                if (!TDMSTypePropagationHelper.IsAllowedStandardTDMSReadOrWriteDataType(type, false))
                {
                    // The replacement keeps the array choice made above. A flagged type becomes a
                    // 1D array of double analog waveforms, and anything else becomes a single
                    // double analog waveform. For example, a disallowed 2D array becomes the 1D
                    // waveform array.
                    TypeTerminal.DataType = channelNameIsArray ? SolvaNia.DoubleAnalogWaveformArray1D : SolvaNia.DoubleAnalogWaveform;
                }
            }
            else if (ChannelNameInTerminal.DataType.IsString())
            {
                // Data type is unwired and channel name in is a string, so a single double analog
                // waveform is chosen as the data type.
                channelNameIsArray = false;
                TypeTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }
            else
            {
                // Reached when data type is unwired and channel name in is not a string, such as a
                // string array. The chosen type matches the data type default in _terminalData.
                channelNameIsArray = true;
                TypeTerminal.DataType = SolvaNia.DoubleAnalogWaveformArray1D;
            }

            // Channel name in is overwritten from the flag even if its wire pulled a different
            // type, and channel name out mirrors it.
            ChannelNameInTerminal.DataType = channelNameIsArray ? SolvaNia.StringArray1D : SolvaNia.String;
            ChannelNameOutTerminal.DataType = ChannelNameInTerminal.DataType;
            // The data output always carries the final data type, including any replacement made
            // above.
            ValueOutTerminal.DataType = TypeTerminal.DataType; 
        }


        #region Structure Helpers

        /// <summary>
        /// Static and shared, with indices 0 to 13 in entry order. Inputs and outputs are
        /// interleaved, so the Terminals[i] properties must follow any reorder exactly.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // Tdms file is the only Required entry. Offset, count, group name out, channel
                // name(s) out, return channels in file order and end of file? are Optional. Data
                // type and data both default to DoubleAnalogWaveformArray1D.
                Name = "tdms file",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = VITypes.TDMSFileRefnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "offset",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "count",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSFileRefnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group name in",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group name out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "channel name(s) in",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.StringArray1D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "channel name(s) out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.StringArray1D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "data",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.DoubleAnalogWaveformArray1D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "data type",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.DoubleAnalogWaveformArray1D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "return channels in file order",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "end of file?",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error,
            }
        };
        #endregion
    }
}
