/*
 * Builds the configuration-pane controls for editing the serial settings of VISA serial
 * interfaces. CreateConfigurationPaneCommandContentCore opens a configuration-pane scope and
 * gathers the serial interfaces at or below the selected content that have a port binding, falling
 * back to ancestor VISA devices when none are found. It sorts them and adds one group per
 * interface, holding a combo box for each serial setting that already has a value. The combo-box
 * commands are static and shared, and each is built by CreateChoiceComboBoxCommand. Their
 * can-execute delegate loads the choices and mirrors the stored value, and their execute delegate
 * writes the picked value back asynchronously.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using SR = NationalInstruments.Visa.SystemDesigner.LocalizedStrings;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// Stateless apart from its static readonly commands and choice arrays, which every use of the
    /// service shares; each Add call binds a command to one content item through its parameter.
    /// </summary>
    internal sealed class VisaSerialPortCommandContentService : CommandContentService
    {
        /// <summary>
        /// Everything added inside the using block lands in the configuration pane, and disposing
        /// the scope closes it, so content must be added before the block ends.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                AddSerialPortContent(context, content);
            }
        }

        private static void AddSerialPortContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Unrooted content produces no serial groups at all.
            if (!content.IsRooted())
            {
                return;
            }

            // Lazy query, so it is enumerated again by Any here and by the sorting and foreach
            // that follow.
            var orderedSerialInterfaces = content.SelfAndDescendantContent.OfKind(SerialInterfaceKind.Instance)
                .Where(VisaPortBindingIsSet);

            if (!orderedSerialInterfaces.Any())
            {
                // if there are no serial interfaces, use the deviceKind and try again
                orderedSerialInterfaces = content.AncestorContent.OfKind(VisaDeviceKind.Instance)
                    .Where(VisaPortBindingIsSet);
            }

            // An empty sequence passes through harmlessly and adds no groups.
            AddOrderedSerialPortCommands(context, GetOrderedSerialInterfaces(orderedSerialInterfaces));
        }

        /// <summary>
        /// Sorts numerically by slot only when every interface has a positive slot, for example
        /// slots 10 and 2 give 2 then 10; if any slot is missing or zero, sorts by label text
        /// instead, so "10: X" precedes "2: Y" and unslotted labels mix in by their binding text.
        /// Empty input satisfies All and returns an empty ordering.
        /// </summary>
        internal static IOrderedEnumerable<ISystemModelContent> GetOrderedSerialInterfaces(IEnumerable<ISystemModelContent> interfaces)
        {
            if (interfaces.All(intf => GetSlotOrDefault(intf) > 0))
            {
                return interfaces.OrderBy(GetSlotOrDefault);
            }

            return interfaces.OrderBy(GetFormattedLabelForSerialPort);
        }

        private static void AddOrderedSerialPortCommands(ICommandPresentationContext context,
            IOrderedEnumerable<ISystemModelContent> orderedSerialInterfaces)
        {
            // Groups get weights 0.1, 0.11, 0.12 and so on, so the pane shows them in the sorted
            // order.
            const double weight = 0.1;
            const double weightIncrement = 0.01;
            // We've already checked that the orderedSerialInterfaces is filtered for serialInterfaces and RooteContent
            var weightCounter = 0.0;
            var i = 0;
            foreach (ISystemModelContent sysModelContent in orderedSerialInterfaces)
            {
                // Appending the index keeps group ids distinct (base id plus 0, 1, 2 …), and the
                // title adds the formatted port label after the shared group label.
                var command = PortDetailsGroupCommand.SetUniqueId(PortDetailsGroupCommand.UniqueId + i)
                        .SetLabelTitle(PortDetailsGroupCommand.LabelTitle + ": " + GetFormattedLabelForSerialPort(sysModelContent))
                        .SetWeight(weight + weightCounter);

                using (context.AddGroup(command, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // A setting gets a combo box only if the content already holds a value for it;
                    // baud rate alone uses the editable factory, so typed rates are allowed and
                    // later parsed as uint.
                    if (sysModelContent.IsValueSet(VisaSymbols.BaudRate))
                    {
                        context.Add(SerialBaudRateCommand.SetParameter(sysModelContent), ChoiceComboBoxFactory.ForConfigurationPaneEditable);
                    }

                    if (sysModelContent.IsValueSet(VisaSymbols.DataBits))
                    {
                        context.Add(SerialDataBitsCommand.SetParameter(sysModelContent), ChoiceComboBoxFactory.ForConfigurationPane);
                    }

                    if (sysModelContent.IsValueSet(VisaSymbols.Parity))
                    {
                        context.Add(SerialParityCommand.SetParameter(sysModelContent), ChoiceComboBoxFactory.ForConfigurationPane);
                    }

                    if (sysModelContent.IsValueSet(VisaSymbols.StopBits))
                    {
                        context.Add(SerialStopBitsCommand.SetParameter(sysModelContent), ChoiceComboBoxFactory.ForConfigurationPane);
                    }

                    if (sysModelContent.IsValueSet(VisaSymbols.FlowControl))
                    {
                        context.Add(SerialFlowControlCommand.SetParameter(sysModelContent), ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                }

                weightCounter += weightIncrement;
                i++;
            }
        }

        /// <summary>
        /// Returns -1 when no slot is stored, so unslotted content fails the greater-than-zero
        /// checks used for sorting and labelling.
        /// </summary>
        private static int GetSlotOrDefault(ISystemModelContent content)
        {
            return content.IsValueSet(Symbols.SlotNumber) ? content.GetValue(Symbols.SlotNumber) : -1;
        }

        internal static string GetVisaPortBindingOrDefault(ISystemModelContent content)
        {
            // An unset binding becomes the empty string, which VisaPortBindingIsSet treats as
            // unbound.
            return content.IsValueSet(VisaSymbols.SerialPortBinding) ? content.GetValue(VisaSymbols.SerialPortBinding) : string.Empty;
        }

        internal static bool VisaPortBindingIsSet(ISystemModelContent content)
        {
            return !string.IsNullOrEmpty(GetVisaPortBindingOrDefault(content));
        }

        /// <summary>
        /// Slot 3 with binding "PORT1" gives "3: PORT1"; with no slot, or slot 0, the label is just
        /// "PORT1".
        /// </summary>
        internal static string GetFormattedLabelForSerialPort(ISystemModelContent content)
        {
            int slot = GetSlotOrDefault(content);
            string visaName = GetVisaPortBindingOrDefault(content);
            return slot > 0 ? string.Format("{0}: {1}", slot, visaName) : visaName;
        }

        /// <summary>
        /// The choices, symbol, parser and editable flag are captured by the two delegates, so one
        /// command instance serves every content item it is bound to.
        /// </summary>
        private static ShellSelectionRelayCommand CreateChoiceComboBoxCommand<TValue>(
            string labelTitle,
            string uniqueId, ChoiceCommandParameterChoice[] choices,
            DynamicPropertySymbol<TValue> symbol,
            string commandToolTip,
            ValueParser<TValue> converter = null,
            bool isEditableComboBox = false)
        {
            var command = new ShellSelectionRelayCommand(
                (parameter, selection, host, site) =>
                {
                    // Execute path: parses or casts the picked choice and stores it on the bound
                    // content.
                    ChangeSymbolValueChoiceComboBox(parameter, symbol, converter);
                },
                (parameter, selection, host, site) =>
                {
                    // Can-execute path, which also refreshes the combo's choices, shown value and
                    // tooltip.
                    return CanChangeSymbolValueChoiceComboBox(parameter, choices, symbol, isEditableComboBox, commandToolTip);
                })
            {
                LabelTitle = labelTitle,
                UniqueId = uniqueId,
                SupportsMultipleSelection = false
            };

            return command;
        }

        /// <summary>
        /// With a parser, Chosen is read as text, so "9600" stores 9600 while "abc" or a non-string
        /// choice fails the parse and nothing is written. Without a parser, Chosen is cast straight
        /// to TValue, so choice values must be boxed as exactly that type.
        /// </summary>
        private static void ChangeSymbolValueChoiceComboBox<TValue>(ICommandParameter parameter, DynamicPropertySymbol<TValue> symbol, ValueParser<TValue> valueParser)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var content = (ISystemModelContent)parameter.Parameter;
            TValue chosen;
            bool validParse;
            if (valueParser != null)
            {
                validParse = valueParser(choiceParameter.Chosen as string, out chosen);
            }
            else
            {
                chosen = (TValue)choiceParameter.Chosen;
                validParse = true;
            }

            if (validParse)
            {
                // The write is started and not awaited; the name string labels the ignored task.
                AsyncHelpers.IgnoreAwait(content.SetValueOnContentAsync(symbol, chosen, null), "ChangeSymbolValueChoiceComboBox");
            }
        }

        /// <summary>
        /// Choices are assigned only when the parameter has none, but Chosen is rewritten on every
        /// query so the combo follows the model. If the symbol has no value, TryGetValue leaves the
        /// default of TValue, which is then shown. Always reports the command as enabled.
        /// </summary>
        private static bool CanChangeSymbolValueChoiceComboBox<TValue>(ICommandParameter parameter,
            IEnumerable<ChoiceCommandParameterChoice> choices,
            DynamicPropertySymbol<TValue> symbol,
            bool isEditableComboBox, string commandToolTip)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var content = (ISystemModelContent)parameter.Parameter;

            if (choiceParameter.Choices == null)
            {
                choiceParameter.Choices = choices;
            }

            TValue chosen;
            content.TryGetValue(symbol, out chosen);
            // Editable combo boxes hold text, so the value is converted to its string form to
            // match the string-valued baud choices.
            choiceParameter.Chosen = isEditableComboBox ? chosen.ToString() : (object)chosen;

            // Skipped when the associated visual is missing or is not a FrameworkElement.
            ConfigureElementToShowToolTip(parameter.AssociatedVisual as FrameworkElement, commandToolTip);

            return true;
        }

        private static void ConfigureElementToShowToolTip(FrameworkElement element, string toolTipMessage)
        {
            if (element != null)
            {
                InfoTipHelper.SetupInfoTip(
                    element, new CustomInfoTipProvider(string.Empty, toolTipMessage, null));
                // ShowDuration is in milliseconds, so the tip stays up for 30 seconds.
                ToolTipService.SetShowDuration(element, 30000);
                ToolTipService.SetHasDropShadow(element, false);
            }
        }

        /// <summary>
        /// Shaped like uint.TryParse so that method can be passed directly as the parser.
        /// </summary>
        private delegate bool ValueParser<TValue>(string text, out TValue value);

        #region Serial management

        /// <summary>
        /// Has no execute action; its id and label are the bases that each per-interface group copy
        /// extends.
        /// </summary>
        public static readonly ICommandEx PortDetailsGroupCommand = new ShellSelectionRelayCommand(null)
        {
            UniqueId = "NI:VISA:PortDetailsGroupCommand",
            LabelTitle = SR.VisaSerialPortDetailsGroupLabel,
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Values are strings, equal to their display text, because the editable baud combo
        /// exchanges text and uint.TryParse converts it on execute.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] SerialBaudRateChoices =
        {
            new ChoiceCommandParameterChoice("75", null, "75"),
            new ChoiceCommandParameterChoice("110", null, "110"),
            new ChoiceCommandParameterChoice("134", null, "134"),
            new ChoiceCommandParameterChoice("150", null, "150"),
            new ChoiceCommandParameterChoice("300", null, "300"),
            new ChoiceCommandParameterChoice("600", null, "600"),
            new ChoiceCommandParameterChoice("1200", null, "1200"),
            new ChoiceCommandParameterChoice("1800", null, "1800"),
            new ChoiceCommandParameterChoice("2400", null, "2400"),
            new ChoiceCommandParameterChoice("4800", null, "4800"),
            new ChoiceCommandParameterChoice("7200", null, "7200"),
            new ChoiceCommandParameterChoice("9600", null, "9600"),
            new ChoiceCommandParameterChoice("14400", null, "14400"),
            new ChoiceCommandParameterChoice("19200", null, "19200"),
            new ChoiceCommandParameterChoice("28800", null, "28800"),
            new ChoiceCommandParameterChoice("38400", null, "38400"),
            new ChoiceCommandParameterChoice("56000", null, "56000"),
            new ChoiceCommandParameterChoice("57600", null, "57600"),
            new ChoiceCommandParameterChoice("115200", null, "115200"),
            new ChoiceCommandParameterChoice("128000", null, "128000"),
            new ChoiceCommandParameterChoice("230400", null, "230400")
        };

        /// <summary>
        /// Static fields initialise in textual order, so each choices array must stay declared
        /// above the command that reads it, or the command would capture null.
        /// </summary>
        public static readonly ICommandEx SerialBaudRateCommand = CreateChoiceComboBoxCommand(
            SR.BaudRate,
            "NI:VISA:SerialBaudRateCommand",
            SerialBaudRateChoices,
            VisaSymbols.BaudRate,
            SR.BaudRateCommand_ToolTip,
            uint.TryParse,
            isEditableComboBox: true);

        /// <summary>
        /// Values are boxed uint because this command has no parser and its execute path casts
        /// Chosen directly to the symbol's type.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] SerialDataBitsChoices =
        {
            new ChoiceCommandParameterChoice(5U, null, "5"),
            new ChoiceCommandParameterChoice(6U, null, "6"),
            new ChoiceCommandParameterChoice(7U, null, "7"),
            new ChoiceCommandParameterChoice(8U, null, "8")
        };

        /// <summary>
        /// Typed as ShellSelectionRelayCommand instead of ICommandEx, so callers can reach its
        /// concrete members.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SerialDataBitsCommand = CreateChoiceComboBoxCommand(
            SR.DataBits,
            "NI:VISA:SerialDataBitsCommand",
            SerialDataBitsChoices,
            VisaSymbols.DataBits,
            SR.DataBitsCommand_ToolTip);

        /// <summary>
        /// Enum values are stored as chosen; only the display text is localised.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] SerialParityChoices =
        {
            new ChoiceCommandParameterChoice(SerialParity.None, null, SR.ParityNone),
            new ChoiceCommandParameterChoice(SerialParity.Odd, null, SR.ParityOdd),
            new ChoiceCommandParameterChoice(SerialParity.Even, null, SR.ParityEven),
            new ChoiceCommandParameterChoice(SerialParity.Mark, null, SR.ParityMark),
            new ChoiceCommandParameterChoice(SerialParity.Space, null, SR.ParitySpace)
        };

        public static readonly ICommandEx SerialParityCommand = CreateChoiceComboBoxCommand(
            SR.Parity,
            "NI:VISA:SerialParityCommand",
            SerialParityChoices,
            VisaSymbols.Parity,
            SR.ParityCommand_ToolTip);

        /// <summary>
        /// The enum values (10, 15, 20) are ten times the bit count, and the 1.5 label comes from
        /// localised text.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] SerialStopBitsChoices =
        {
            new ChoiceCommandParameterChoice(SerialStopBits.One, null, "1"),
            new ChoiceCommandParameterChoice(SerialStopBits.OneAndOneHalf, null, SR.StopBits15),
            new ChoiceCommandParameterChoice(SerialStopBits.Two, null, "2")
        };

        public static readonly ICommandEx SerialStopBitsCommand = CreateChoiceComboBoxCommand(
            SR.StopBits,
            "NI:VISA:SerialStopBitsCommand",
            SerialStopBitsChoices,
            VisaSymbols.StopBits,
            SR.StopBitsCommand_ToolTip);

        /// <summary>
        /// Although the enum is a flags type, each choice is a single mode, so the combo never
        /// selects a combination.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] SerialFlowControlChoices =
        {
            new ChoiceCommandParameterChoice(SerialFlowControlModes.None, null, SR.FlowControlNone),
            new ChoiceCommandParameterChoice(SerialFlowControlModes.XOnXOff, null, SR.FlowControlXonXoff),
            new ChoiceCommandParameterChoice(SerialFlowControlModes.RtsCts, null, SR.FlowControlRtsCts),
            new ChoiceCommandParameterChoice(SerialFlowControlModes.DtrDsr, null, SR.FlowControlDtrDsr)
        };

        public static readonly ICommandEx SerialFlowControlCommand = CreateChoiceComboBoxCommand(
            SR.FlowControl,
            "NI:VISA:SerialFlowControlCommand",
            SerialFlowControlChoices,
            VisaSymbols.FlowControl,
            SR.FlowControlCommand_ToolTip);

        #endregion
    }
}
