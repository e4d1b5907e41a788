/*
 * Defines an executable plugin primitive node with twelve terminals, whose type propagation
 * switches between two shapes depending on whether PropertyNameTerminal is wired. Unwired, the
 * names and values terminals are string and variant arrays. Wired, they become a Boolean and a
 * single value, whose type comes from DataTypeTerminal when IsAllowedTDMSScalarDataType accepts
 * it, and Variant otherwise. Two wiring combinations attach a TdmsInputTerminalUnwired message.
 * Nodes are built only through Create or CopyNodeInto, both using the static _terminalData layout.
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
    /// Both constructors are private and are called only by Create and CopyNodeInto.
    /// </summary>
    public sealed class TDMSGetPropertiesPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// _terminalData is already filled here, because static initializers run before any
        /// instance constructor.
        /// </summary>
        private TDMSGetPropertiesPrimitive(Diagram diagram)
            : base(
                diagram,
                GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Copying is handled by the base constructor, since the class declares no instance fields.
        /// </summary>
        private TDMSGetPropertiesPrimitive(Diagram newParentDiagram, TDMSGetPropertiesPrimitive nodeToCopy, NodeCopyInfo copyInfo)
    : base(newParentDiagram, nodeToCopy, copyInfo)
    {
    }

        /// <summary>Creates a detached <see cref="TDMSGetPropertiesPrimitive" />.</summary>
        /// <param name="diagram">The diagram that will become the parent of this node.</param>
        /// <returns>A new <see cref="TDMSGetPropertiesPrimitive" />.</returns>
        public static TDMSGetPropertiesPrimitive Create(
            Diagram diagram)
        {
            return new TDMSGetPropertiesPrimitive(diagram);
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
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            return new TDMSGetPropertiesPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /**** Utility properties for accessing terminals ****/
        public Terminal ErrorOutTerminal => this.Terminals[0];
        /// <summary>
        /// These twelve indexes mirror the order of _terminalData. For example, "property name" is
        /// entry 7, so PropertyNameTerminal reads Terminals[7].
        /// </summary>
        public Terminal ChannelNameOutTerminal => this.Terminals[1];
        public Terminal GroupNameOutTerminal => this.Terminals[2];
        public Terminal TdmsFileOutTerminal => this.Terminals[3];
        public Terminal PropertyValuesTerminal => this.Terminals[4];
        public Terminal DataTypeTerminal => this.Terminals[5];
        public Terminal PropertyNamesTerminal => this.Terminals[6];
        public Terminal PropertyNameTerminal => this.Terminals[7];
        public Terminal ErrorInTerminal => this.Terminals[8];
        public Terminal ChannelNameTerminal => this.Terminals[9];
        public Terminal GroupNameTerminal => this.Terminals[10];
        public Terminal TdmsFileTerminal => this.Terminals[11];

        /**** Initialization and contractual methods ****/

        public new static readonly int StaticResourceId = 2015;

        /// <summary>
        /// This list must stay above _primitiveData, because static initializers run in textual
        /// order and _primitiveData reads it.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData(
                "error out",
                0,
                8,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.Error),

            new TypeSpecificTerminalData(
                "channel name out",
                1,
                9,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                PFTypes.String),

            new TypeSpecificTerminalData(
                "group name out",
                2,
                10,
                false,
                false,
                false,
                false,
                false,
                false,
                false,
                PFTypes.String),

            new TypeSpecificTerminalData(
                "tdms file out",
                3,
                11,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                VITypes.TDMSFileRefnum),

            new TypeSpecificTerminalData(
                "property values",
                4,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                PFTypes.VariantArray1D),

            new TypeSpecificTerminalData(
                "data type",
                5,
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
                "property names",
                6,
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
                "property name",
                7,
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
                "error in",
                8,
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
                "channel name",
                9,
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
                "group name",
                10,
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
                11,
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
        /// The fourth argument, 2015, equals StaticResourceId, and the twelve-entry _terminalData
        /// list is passed in.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.PPtt,
            177,
            "TDMS Get Properties",
            2015,
            12,
            6,
            6,
            4815,
            15,
            0,
            false,
            _terminalData,
            false,
            true,
            false
        );

        /// <summary>
        /// Returns the hidden static 2015.
        /// </summary>
        public override int ResourceId => StaticResourceId;

        public override TypeSpecificPrimitiveData TypeSpecificData => _primitiveData;

        /// <summary>
        /// The parameters are unused. Fixed types are set first, and then the two wiring-dependent
        /// branches overwrite the property terminals and DataTypeTerminal.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This call on DataTypeTerminal comes first. DataTypeTerminal is the only terminal not
            // given a fixed type below, and the branches later read its DataType.
            SemanticAnalysisTools.PullInputType(DataTypeTerminal);
            this.TestTerminalUsage();

            // The file refnum and the group and channel name pairs always get these fixed types.
            TdmsFileTerminal.DataType = VITypes.TDMSFileRefnum;
            TdmsFileOutTerminal.DataType = VITypes.TDMSFileRefnum;
            GroupNameTerminal.DataType = PFTypes.String;
            GroupNameOutTerminal.DataType = PFTypes.String;
            ChannelNameTerminal.DataType = PFTypes.String;
            ChannelNameOutTerminal.DataType = PFTypes.String;
            PropertyNameTerminal.DataType = PFTypes.String;


            // These are the defaults for the unwired-property-name case. The branch below
            // overwrites them when PropertyNameTerminal is wired.
            PropertyNamesTerminal.DataType = PFTypes.StringArray1D;
            PropertyValuesTerminal.DataType = PFTypes.VariantArray1D;

            ErrorInTerminal.DataType = PFTypes.Error;
            ErrorOutTerminal.DataType = PFTypes.Error;

            // When a property name is wired, PropertyNamesTerminal becomes a Boolean and
            // PropertyValuesTerminal a single value, replacing the array types.
            if (PropertyNameTerminal.IsConnected)
            {
                PropertyNamesTerminal.DataType = PFTypes.Boolean;

                // For example, a wired DataTypeTerminal whose type IsAllowedTDMSScalarDataType
                // accepts is copied onto PropertyValuesTerminal. A rejected type resets the pair
                // to Variant and String.
                if (DataTypeTerminal.IsConnected)
                {
                    PropertyValuesTerminal.DataType = DataTypeTerminal.DataType;

                    if (!TDMSTypePropagationHelper.IsAllowedTDMSScalarDataType(DataTypeTerminal.DataType, true))
                    {
                        // The rejected type is overwritten on DataTypeTerminal as well, so it does
                        // not keep the unaccepted type.
                        PropertyValuesTerminal.DataType = PFTypes.Variant;
                        DataTypeTerminal.DataType = PFTypes.String;
                    }
                }
                else
                {
                    // With no data type wired, the value comes out as a Variant.
                    PropertyValuesTerminal.DataType = PFTypes.Variant;
                    DataTypeTerminal.DataType = PFTypes.String;
                }

            }
            else
            {
                // This restates the array types already set above, so this branch leaves the
                // outputs in list form.
                PropertyNamesTerminal.DataType = PFTypes.StringArray1D;
                PropertyValuesTerminal.DataType = PFTypes.VariantArray1D;
                if (DataTypeTerminal.IsConnected)
                {
                    // A wired data type without a property name puts the message on
                    // PropertyNameTerminal, and DataTypeTerminal keeps the type it already had.
                    DfirMessageHelper.SetDfirMessage(PropertyNameTerminal, TdmsErrorHelper.TdmsInputTerminalUnwired);
                }
                else
                {
                    // With neither wired, DataTypeTerminal falls back to String.
                    DataTypeTerminal.DataType = PFTypes.String;
                }
            }


            // This check is independent of the property-name branch. A node with a channel name
            // but no group name, and a data type but no property name, carries both messages.
            if (!GroupNameTerminal.IsConnected && ChannelNameTerminal.IsConnected)
            {
                DfirMessageHelper.SetDfirMessage(GroupNameTerminal, TdmsErrorHelper.TdmsInputTerminalUnwired);
            }

            // Everything runs synchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
