/*
 * A primitive node that reads properties through a TDMS file refnum, with optional group and
 * channel name inputs. It can read either one named property or every property. Its type
 * propagation picks the output types from which inputs are wired. With a property name wired, it
 * yields one value typed from the data type input, falling back to Variant. With no name wired, it
 * yields parallel arrays of names and variant values. It also attaches unwired-terminal errors
 * when wiring is inconsistent. Unlike the other TDMS primitives here, its runtime flags do not
 * mark it as unremovable.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;
namespace NationalInstruments.VI.Dfir
{
    public sealed class TdmsGetPropertiesPrimitive : PluginPrimitiveNode
    {   
        /// <summary>
        /// Private construction: new nodes come from Create, and copies come from CopyNodeInto.
        /// </summary>
        private TdmsGetPropertiesPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private TdmsGetPropertiesPrimitive(
            Diagram newParentDiagram,
            TdmsGetPropertiesPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static TdmsGetPropertiesPrimitive Create(Diagram diagram)
        {
            return new TdmsGetPropertiesPrimitive(diagram);
        }

        /// <summary>
        /// Indices 0 to 4 and 6 are outputs; 5 and 7 to 11 are inputs. This follows _terminalData,
        /// where the data type input sits between two outputs.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        public Terminal ChannelNameOutTerminal => Terminals[1];

        public Terminal GroupNameOutTerminal => Terminals[2];

        public Terminal ReferenceOutTerminal => Terminals[3];

        public Terminal PropertyValuesTerminal => Terminals[4];

        public Terminal TypeTerminal => Terminals[5];

        public Terminal PropertyNamesTerminal => Terminals[6];

        public Terminal PropertyNameTerminal => Terminals[7];

        public Terminal ErrorInTerminal => Terminals[8];

        public Terminal ChannelNameTerminal => Terminals[9];

        public Terminal GroupNameInTerminal => Terminals[10];

        public Terminal ReferenceInTerminal => Terminals[11];

        /// <summary>
        /// Only two flags are requested here, without CannotBeRemoved.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RequiresStrongImmediacy | RuntimeBehaviorFlags.RequiresCurrentExecution;

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TdmsGetPropertiesPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Cases, traced: name and supported type wired gives a Boolean names output and a value of
        /// that type; name and unsupported type wired, or name wired with no type, gives a Variant
        /// value with the type terminal set to String; no name wired gives a string array and a
        /// variant array, with an error on the name terminal if a type is wired. Separately, a
        /// channel name without a group name raises an error on the group terminal.
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Pulling first puts the wired type on the data type terminal, so the IsConnected
            // branches below read the real wired type.
            SemanticAnalysisTools.PullInputType(TypeTerminal);
            if (PropertyNameTerminal.IsConnected)
            {
                // With a single property requested, the names output becomes a Boolean rather than
                // a name list.
                PropertyNamesTerminal.DataType = SolvaNia.Boolean;

                if (TypeTerminal.IsConnected)
                {
                    // The value output takes the wired type as is, but the check below may replace
                    // it.
                    PropertyValuesTerminal.DataType = TypeTerminal.DataType;

                    //Switch value out to Variant if TDM type is not supported
                    if (!TDMSTypePropagationHelper.IsAllowedTDMSScalarDataType(TypeTerminal.DataType, true))
                    {
                        PropertyValuesTerminal.DataType = SolvaNia.Variant;
                        // Setting the data type terminal back to String keeps it matching the
                        // default for cases where the wired type is rejected.
                        TypeTerminal.DataType = SolvaNia.String;
                    }

                }
                else //Default Settings Unwired Type
                {
                    PropertyValuesTerminal.DataType = SolvaNia.Variant;
                    TypeTerminal.DataType = SolvaNia.String;  
                }
            }
            else //Default Settings Unwired Property
            {
                // With no property name, the outputs revert to the declared list types: every name
                // paired with a variant value.
                PropertyNamesTerminal.DataType = SolvaNia.StringArray1D;
                PropertyValuesTerminal.DataType = SolvaNia.VariantArray1D;
                //If there is a type but no property then puts an error
                if (TypeTerminal.IsConnected)
                {
                    // A wired data type with no property name is reported on the property name
                    // terminal, not on the type terminal. Output types still keep the list form.
                    PropertyNameTerminal.SetDfirMessage(TdmsErrorHelper.TdmsInputTerminalUnwired);
                }
                else //Output Type is default to String
                {
                    TypeTerminal.DataType = SolvaNia.String;
                }
            }

            //Puts an error for unwired group terminal if channel is wired
            if (!GroupNameInTerminal.IsConnected)
            {
                if (ChannelNameTerminal.IsConnected)
                {
                    GroupNameInTerminal.SetDfirMessage(TdmsErrorHelper.TdmsInputTerminalUnwired);
                }
            }
        }

        /// <summary>
        /// The declared types are the no-property-name defaults; propagation may retype the
        /// property names, property values and data type terminals.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "channel name out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NonHighlightedDisplay,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group name out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NonHighlightedDisplay,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = VITypes.TDMSFileRefnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "property values",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.VariantArray1D,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "data type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "property names",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.StringArray1D,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "property name",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "channel name",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "group name",
                Direction = Direction.Input,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file",
                Direction = Direction.Input,
                Usage = TerminalUsage.Output,
                DataType = VITypes.TDMSFileRefnum,
            }
        };
    }
}
