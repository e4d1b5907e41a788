/*
 * Describes a block diagram node that takes a TDMS file reference, a group name and an error
 * cluster, and outputs the reference, an error cluster, group names and group/channel names.
 * Create builds a new node from the static _terminalData table. CopyNodeInto makes copies through
 * the private copy constructor, so outside code cannot call a constructor directly. Each terminal
 * property reads Terminals at a fixed index that matches the position of the same-named entry in
 * _terminalData. Type propagation runs the base pass first, then retypes the two name outputs
 * according to whether group name is wired.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the primitive block diagram function node
    /// </summary>
    public sealed class TdmsListContentsPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Hands the shared static _terminalData table to the base; its seven entries, in their
        /// order, are what the Terminals[i] properties above rely on.
        /// </summary>
        private TdmsListContentsPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Reached only from CopyNodeInto. Unlike the diagram constructor, it passes no terminal
        /// table and gives the base only nodeToCopy and copyInfo.
        /// </summary>
        private TdmsListContentsPrimitive(Diagram newParentDiagram, TdmsListContentsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create instances of a node
        /// </summary>
        public static TdmsListContentsPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so this is the only way outside code gets a fresh
            // node, built for the given diagram.
            return new TdmsListContentsPrimitive(diagram);
        }

        #region properties
        /// <summary>
        /// Terminal for : errorOut
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Terminal for : groupOrChannelNames
        /// </summary>
        public Terminal GroupOrChannelNamesTerminal => Terminals[1];

        /// <summary>
        /// Terminal for : groupNames
        /// </summary>
        public Terminal GroupNamesTerminal => Terminals[2];

        /// <summary>
        /// Terminal for : tdmsFile
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        /// Terminal for : errorIn
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// Terminal for : groupName
        /// </summary>
        public Terminal GroupNameInTerminal => Terminals[5];

        /// <summary>
        /// Terminal for : tdmsFile
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[6];

        /// <summary>
        /// Bit mask describing the runtime behavior of this node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.SystemTask;

        #endregion

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode is not a Diagram, so this
            // node can only be copied into a diagram.
            return new TdmsListContentsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type Propagation 
        /// </summary>
        /// <param name="typePropagationAccessor">type propagation accessor</param>
        /// <param name="cancellationToken">cancellation token</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the types set below on the two name outputs win over
            // whatever it leaves there.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Wiring group name narrows both outputs by one dimension: group names becomes a
            // String and group/channel names a 1D string array.
            if (GroupNameInTerminal.IsConnected)
            {
                GroupNamesTerminal.DataType = SolvaNia.String;
                GroupOrChannelNamesTerminal.DataType = SolvaNia.StringArray1D;
            }
            else
            {
                // These are the same types as the defaults in _terminalData. Assigning them again
                // resets the outputs when group name is unwired after an earlier pass narrowed
                // them.
                GroupNamesTerminal.DataType = SolvaNia.StringArray1D;
                GroupOrChannelNamesTerminal.DataType = SolvaNia.StringArray2D;
            }
        }

        /// <summary>
        /// Static and shared by every instance. Entry order defines terminal indices 0 to 6, so
        /// inserting or reordering entries means updating every Terminals[i] property to match.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The three outputs come before the four inputs. Tdms file is the only entry with
                // Required usage; the other six are NormalPreferred.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group/channel names",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.StringArray2D
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group names",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.StringArray1D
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
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error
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
    }
}
