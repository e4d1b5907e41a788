/*
 * Defines an executable plugin primitive node with seven terminals: an error pair, a file refnum
 * pair, a group name String and two string-array terminals. Nodes are made through Create or
 * copied through CopyNodeInto, both using the static _terminalData list. Type propagation gives
 * fixed types to the refnum, group-name and error terminals. It then sizes the two array terminals
 * by whether GroupNameTerminal is wired: scalar String and 1D array when it is, 1D and 2D arrays
 * when it is not.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Only Create and CopyNodeInto construct instances, because both constructors are private.
    /// </summary>
    public sealed class TDMSListContentsPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Static initialization of _terminalData completes before this constructor can first run.
        /// </summary>
        private TDMSListContentsPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copying is left to the base constructor, since no instance fields are declared here.
        /// </summary>
        private TDMSListContentsPrimitive(Diagram newParentDiagram, TDMSListContentsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
    : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

        /// <summary>Creates a detached <see cref="TDMSListContentsPrimitive" />.</summary>
        /// <param name="diagram">The diagram that will become the parent of this node.</param>
        /// <returns>A new <see cref="TDMSListContentsPrimitive" />.</returns>
        public static TDMSListContentsPrimitive Create(
            Diagram diagram)
        {
            return new TDMSListContentsPrimitive(diagram);
        }

        /* Various properties of primitives that you must implement */

        /// <summary>Gets runtime behavior flags.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Executable;

        /// <summary>
        /// Virtual method that creates a copy of this node and inserts it into the given parent diagram.
        /// </summary>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws InvalidCastException.
            return new TDMSListContentsPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /**** Utility properties for accessing terminals ****/
        public Terminal ErrorOutTerminal => this.Terminals[0];
        /// <summary>
        /// These indexes match _terminalData. "group/channel names" is entry 1 and "group names"
        /// entry 2, and "group name" is entry 5.
        /// </summary>
        public Terminal GroupOrChannelNamesTerminal => this.Terminals[1];
        public Terminal GroupNamesTerminal => this.Terminals[2];
        public Terminal TdmsFileOutTerminal => this.Terminals[3];
        public Terminal ErrorInTerminal => this.Terminals[4];
        public Terminal GroupNameTerminal => this.Terminals[5];
        public Terminal TdmsFileTerminal => this.Terminals[6];

        /**** Initialization and contractual methods ****/

        public new static readonly int StaticResourceId = 2016;

        /// <summary>
        /// This field must come before _primitiveData, because static initializers run top to
        /// bottom and _primitiveData reads it.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(
                "error out",
                0,
                4,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Error),

            new TypeSpecificTerminalData(
                "group/channel names",
                1,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.StringArray2D),

            new TypeSpecificTerminalData(
                "group names",
                2,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.StringArray1D),

            new TypeSpecificTerminalData(
                "tdms file out",
                3,
                6,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                VITypes.TDMSFileRefnum),

            new TypeSpecificTerminalData(
                "error in",
                4,
                0,
                true,
                true,
                false,
                false,
                false,
                true,
                false,
                PFTypes.Error),

            new TypeSpecificTerminalData(
                "group name",
                6,
                0,
                true,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.String),

            new TypeSpecificTerminalData(
                "tdms file",
                7,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                VITypes.TDMSFileRefnum),

        };

        /// <summary>
        /// The fourth argument, 2016, equals StaticResourceId.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.PPtt,
            178,
            "TDMS List Contents",
            2016,
            7,
            3,
            4,
            4812,
            12,
            0,
            false,
            _terminalData,
            false,
            true,
            false
        );

        /// <summary>
        /// Returns the hidden static 2016.
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// The parameters are unused. After the usage test, only the two name-list terminals depend
        /// on wiring.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            this.TestTerminalUsage();

            // The refnum pair and the group name input get fixed types, whatever is wired to them.
            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;
            GroupNameTerminal.DataType = PFTypes.String;

            // Both error terminals get the Error type.
            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;

            // For example, with a group name wired, "group names" becomes a single String and
            // "group/channel names" a 1D string array. With it unwired, they take the 1D and 2D
            // array types listed in _terminalData.
            if (GroupNameTerminal.IsConnected)
            {
                GroupNamesTerminal.DataType = PFTypes.String;
                GroupOrChannelNamesTerminal.DataType = PFTypes.StringArray1D;
            }
            else
            {
                // These repeat the array types declared in _terminalData, so the unwired case
                // matches the declared layout.
                GroupNamesTerminal.DataType = PFTypes.StringArray1D;
                GroupOrChannelNamesTerminal.DataType = PFTypes.StringArray2D;
            }

            // Nothing is awaited, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
