using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Serial.Resources;
using NationalInstruments.Serial.SystemManagement;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Serial.SystemDiagram.Design
{
    /// <summary>
    /// This class provides command content for serial ports.
    /// </summary>
    internal sealed class SerialPortCommandContentService : CommandContentService
    {
        /// <summary>
        /// This command contains all properties of a serial port
        /// </summary>
        public static readonly ICommandEx AdvancedPortDetailsGroupCommand = new ShellSelectionRelayCommand(null)
        {
            UniqueId = "NI:Serial:AdvancedPortDetailsGroupCommand",
            LabelTitle = LocalizedStrings.SerialAdvancedPortDetailsGroupLabel
        };

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            //content should never be null in the following method calls.
            {
                AddSerialPortContent(context, content);
            }
        }

        private void AddSerialPortContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Content not attached to a root gets no serial port rows.
            if (!content.IsRooted())
            {
                return;
            }

            // Gets that serial ports that are set. 
            var serialInterfaces = from serialInterface in content.SelfAndDescendantContent.OfKind<SerialInterfaceKind>() where SerialModulePortIsSet(serialInterface) select serialInterface;

            // serialInterfaces is a deferred query. Any, All and OrderBy each re-run the filter
            // over the descendants.
            if (!serialInterfaces.Any())
            {
                return;
            }

            // We show the serial port advanced properties separately so that meta diagram does not also show it.
            context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);

            // If all serial ports are present, order them by slot, otherwise sort them in Lexicographical order.
            var orderedSerialInterfaces = serialInterfaces.All(intf => GetSlotOrDefault(intf) > 0)
                ? serialInterfaces.OrderBy(GetSlotOrDefault)
                : serialInterfaces.OrderBy(GetFormattedLabelForSerialPort);

            // Slot order is used only when every port has a slot above zero. A single unslotted
            // port switches all ports to label order, where slotted labels start with the slot
            // number, so "10: …" sorts before "2: …".
            AddOrderedAdvancedSerialPortCommands(context, orderedSerialInterfaces);
        }

        /// <summary>
        /// A port is listed only if it has a non-empty binding and IsPortStandardRS232 is set,
        /// whatever that value is.
        /// </summary>
        private static bool SerialModulePortIsSet(ISystemModelContent content)
           => !string.IsNullOrEmpty(GetSerialPortBindingOrDefault(content)) && IsPortStandardRS232Set(content);

        private static bool IsPortStandardRS232Set(ISystemModelContent content)
           => content.IsValueSet(SerialSymbols.IsPortStandardRS232);

        private static string GetSerialPortBindingOrDefault(ISystemModelContent content)
        {
            content.TryGetValue(SerialSymbols.SerialPortBinding, out string serialHardwareResourceBinding);
            return serialHardwareResourceBinding;
        }

        private static void AddOrderedAdvancedSerialPortCommands(ICommandPresentationContext context, IOrderedEnumerable<ISystemModelContent> orderedSerialInterfaces)
        {
            // Group weights start at 0.101 and rise by 0.01 per port (0.101, 0.111, 0.121),
            // keeping the port groups in the chosen order.
            double weightOffset = 0.101;
            var portIndex = 0;
            foreach (var serialInterface in orderedSerialInterfaces)
            {
                // Each group gets a distinct id by appending the index, e.g.
                // AdvancedPortDetailsGroupCommand0, then 1. Its label appends the formatted port
                // name, e.g. "…: 2: COM3".
                ShellCommandInstance portDetailsGroup = AdvancedPortDetailsGroupCommand
                       .SetUniqueId(AdvancedPortDetailsGroupCommand.UniqueId + portIndex)
                       .SetLabelTitle(AdvancedPortDetailsGroupCommand.LabelTitle + ": " + GetFormattedLabelForSerialPort(serialInterface))
                       .SetWeight(weightOffset);
                // Commands added inside this using block belong to this port's group.
                using (context.AddGroup(portDetailsGroup, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // Serial interface checkbox will be disabled if the paired slot of MXI port is empty.
                    // The LabView MVC architecture moves IsEnabled property of the label as well as 
                    // all model properties to the visual of the configuration pane content, hence we cannot
                    // disable individual controls. So we omit the checkbox from the GUI instead making it 
                    // disabled
                    if (serialInterface.IsValueSet(SerialSymbols.IsForceFifoEnable))
                    {
                        // Commands that read port values get the port content as their parameter.
                        // Rows that only set fixed text, like the next one, do not need it.
                        context.Add(SerialAdvancedSettingCommands.IsForceFifoEnableCommand.SetParameter(serialInterface), CheckBoxFactory.ForConfigurationPane);
                        context.Add(SerialAdvancedSettingCommands.RequiresCompatibleUartCommand, new StaticTextFactory() { CreateLabel = false });
                        context.Add(CommandHelpers.SeparatorItem);

                        // Buffer Section
                        context.Add(SerialAdvancedSettingCommands.ReceiveAndTransmitBuffersCommand, new StaticTextFactory() { CreateLabel = false });
                        // Buffer sizes are shown only when IsForceFifoEnable is set on the port.
                        context.Add(SerialAdvancedSettingCommands.FifoRxBufferCommand.SetParameter(serialInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(SerialAdvancedSettingCommands.FifoTxBufferCommand.SetParameter(serialInterface), StaticTextFactory.ForConfigurationPane);
                        context.Add(CommandHelpers.SeparatorItem);
                    }

                    // Bias Enabled
                    if (serialInterface.IsValueSet(SerialSymbols.BiasEnabled))
                    {
                        // Bias is shown only for ports where BiasEnabled is set, with its own
                        // separator.
                        context.Add(SerialAdvancedSettingCommands.BiasEnabledCommand.SetParameter(serialInterface), CheckBoxFactory.ForConfigurationPane);
                        context.Add(CommandHelpers.SeparatorItem);
                    }

                    // Com Port for the port index
                    if (serialInterface.IsValueSet(SerialSymbols.SerialPortBinding))
                    {
                        context.Add(SerialAdvancedSettingCommands.ComPortCommand.SetParameter(serialInterface), StaticTextFactory.ForConfigurationPane);
                    }

                    // Transceiver mode only for Serial ports that support altering Transceiver Mode
                    if (serialInterface.IsValueSet(SerialSymbols.TransceiverMode))
                    {
                        context.Add(SerialAdvancedSettingCommands.TransceiverModeCommand.SetParameter(serialInterface), StaticTextFactory.ForConfigurationPane);
                    }

                }
                weightOffset += 0.01;
                portIndex++;
            }
        }

        /// <summary>
        /// Returns 0 when the slot number is unset, and callers treat 0 as no slot.
        /// </summary>
        private static int GetSlotOrDefault(ISystemModelContent content)
        {
            content.TryGetValue(Symbols.SlotNumber, out int slot);
            return slot;
        }

        private static string GetFormattedLabelForSerialPort(ISystemModelContent content)
        {
            var numOfSlots = GetSlotOrDefault(content);
            var serialPortName = GetSerialPortBindingOrDefault(content);

            // Without a slot the label is the binding alone, e.g. "COM3". With slot 2 it becomes
            // "2: COM3".
            if (numOfSlots > 0)
            {
                return string.Format("{0}: {1}", numOfSlots, serialPortName);
            }

            return serialPortName;
        }
    }
}
