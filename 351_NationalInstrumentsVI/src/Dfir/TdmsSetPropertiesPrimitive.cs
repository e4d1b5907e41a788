/*
 * Describes a block diagram node that takes a TDMS file reference, group and channel names,
 * property names and property values, and passes the reference, names and an error cluster through
 * to outputs. Create and CopyNodeInto are the only ways to get an instance, and each terminal
 * property indexes Terminals by its entry's position in _terminalData. Type propagation pulls the
 * two property inputs, then gives the reference, name and error terminals fixed types. It pairs
 * property names with values: wired values decide, and otherwise the names input decides. When a
 * channel name is wired without a group name, it attaches a message to the group name terminal.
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
using NationalInstruments.Core;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the primitive block diagram function node
    /// </summary>
    public sealed class TdmsSetPropertiesPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Passes the shared _terminalData table to the base; the ten entries and their order back
        /// the Terminals[i] properties.
        /// </summary>
        private TdmsSetPropertiesPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Reached only from CopyNodeInto, forwarding nodeToCopy and copyInfo and no terminal
        /// table.
        /// </summary>
        private TdmsSetPropertiesPrimitive(Diagram newParentDiagram, TdmsSetPropertiesPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create instances of a node
        /// </summary>
        public static TdmsSetPropertiesPrimitive Create(Diagram diagram)
        {
            // The only public way to create a node, because both constructors are private.
            return new TdmsSetPropertiesPrimitive(diagram);
        }

        #region properties

        /// <summary>
        /// Terminal for : errorOut
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Terminal for : channelNameOut
        /// </summary>
        public Terminal ChannelNameOutTerminal => Terminals[1];

        /// <summary>
        /// Terminal for : groupNameOut
        /// </summary>
        public Terminal GroupNameOutTerminal => Terminals[2];

        /// <summary>
        /// Terminal for : tdmsFileOut
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        /// Terminal for : propertyValues
        /// </summary>
        public Terminal PropertyValuesTerminal => Terminals[4];

        /// <summary>
        /// Terminal for : propertyNames
        /// </summary>
        public Terminal PropertyNamesTerminal => Terminals[5];

        /// <summary>
        /// Terminal for : errorIn
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[6];

        /// <summary>
        /// Terminal for : channelName
        /// </summary>
        public Terminal ChannelNameTerminal => Terminals[7];

        /// <summary>
        /// Terminal for : groupName
        /// </summary>
        public Terminal GroupNameInTerminal => Terminals[8];

        /// <summary>
        /// Terminal for : tdmsFile
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[9];

        /// <summary>
        /// Bit mask describing the runtime behavior of this node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.InputOutput;

        #endregion

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if newParentNode is not a Diagram.
            return new TdmsSetPropertiesPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type Propogation 
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Both property inputs are pulled first, because the pairing logic below reads their
            // DataType.
            PropertyValuesTerminal.PullInputType();
            PropertyNamesTerminal.PullInputType();

            // Runs after the pulls and before any terminal type is assigned below.
            this.TestTerminalUsage();

            // The eight reference, name and error terminals get fixed types on every pass,
            // whatever is wired to them. Only the two property terminals vary.
            ReferenceInTerminal.DataType = VITypes.TDMSFileRefnum;
            ReferenceOutTerminal.DataType = VITypes.TDMSFileRefnum;

            GroupNameInTerminal.DataType = SolvaNia.String;
            GroupNameOutTerminal.DataType = SolvaNia.String;

            ChannelNameTerminal.DataType = SolvaNia.String;
            ChannelNameOutTerminal.DataType = SolvaNia.String;

            ErrorInTerminal.DataType = SolvaNia.Error;
            ErrorOutTerminal.DataType = SolvaNia.Error;
            // Wired values take precedence, and their final type fixes the names type.
            if (PropertyValuesTerminal.IsConnected)
            {
                // Values of an allowed property type keep their pulled type; any other type is
                // replaced by a 1D variant array.
                if (!TDMSTypePropagationHelper.IsAllowedTDMSPropertyDataType(PropertyValuesTerminal.DataType))
                {
                    PropertyValuesTerminal.DataType = SolvaNia.VariantArray1D;
                }
                // For example, values wired as a 1D variant array, or replaced by one, give
                // StringArray1D names, while an allowed scalar value type gives a single String
                // name.
                PropertyNamesTerminal.DataType = PropertyValuesTerminal.DataType.IsArray() ? SolvaNia.StringArray1D : SolvaNia.String;
            }
            else
            {
                // With no values wired, the names input decides: an array of names pairs with a
                // variant array, and a single or unwired name pairs with a single variant.
                if (PropertyNamesTerminal.IsConnected && PropertyNamesTerminal.DataType.IsArray())
                {
                    PropertyNamesTerminal.DataType = SolvaNia.StringArray1D;
                    PropertyValuesTerminal.DataType = SolvaNia.VariantArray1D;
                }
                else
                {
                    // This branch also covers names wired as a single value and neither input
                    // wired, so the fallback pairs one String name with one Variant.
                    PropertyNamesTerminal.DataType = SolvaNia.String;
                    PropertyValuesTerminal.DataType = SolvaNia.Variant;
                }
            }

            // Give the user a hint that they maybe want to narrow this so it connects to the group name rather than propagating unknown to output.
            if (!GroupNameInTerminal.IsConnected && ChannelNameTerminal.IsConnected)
            {
                // The message is attached to the group name terminal, where the missing wire
                // belongs. A wired group name, or neither name wired, produces no message.
                DfirMessageHelper.SetDfirMessage(GroupNameInTerminal, TdmsErrorHelper.TdmsInputTerminalUnwired);
            }
        }

        #region Structure Helpers

        /// <summary>
        /// Static and shared, with indices 0 to 9 in entry order: the four outputs first, then the
        /// six inputs. Property values, property names and tdms file are the three Required
        /// entries.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The output name terminals are Optional and default to String, the same type that
                // type propagation assigns them on every pass.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "channel name out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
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
                Name = "tdms file out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSFileRefnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "property values",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.VariantArray1D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "property names",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.StringArray1D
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
                Name = "channel name",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group name",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = VITypes.TDMSFileRefnum
            }
        };

        #endregion
    }
}
