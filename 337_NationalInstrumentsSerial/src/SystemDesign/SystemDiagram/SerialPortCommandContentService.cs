/*
 * Builds the configuration-pane commands for a serial interface in the system diagram, keeping
 * only those interfaces from the base class that have a value set for IsPortStandardRS232.
 * CreateConfigurationPaneCommandContentCore first lets the base class build its content, then
 * removes the documentation group if any such interface exists. AddSerialPortCommandsForInterface
 * fills one advanced port details group with FIFO, bias, COM port and transceiver commands. Each
 * of these commands is added only when its symbol has a value on the interface. Buffer sizes use
 * an editable combo box on Windows and static text elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.Serial.SystemDesign.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    internal sealed class SerialPortCommandContentService : SerialInterfaceCommandContentServiceBase
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // This calls the filtered override below, so only RS-232-flagged interfaces count
            // here. With none, the documentation group is left in place.
            if (GetContentsWithSerialPortBinding(content).Any())
            {
                using (context.AddConfigurationPaneContent())
                {
                    // The removal is done inside the scope opened by AddConfigurationPaneContent
                    // and closes when that scope is disposed.
                    context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
                }
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<ISystemModelContent> GetContentsWithSerialPortBinding(ISystemModelContent content)
        {
            // The filter tests only that the value is present, not that it is true, so an
            // interface whose flag is set to false still passes.
            return base.GetContentsWithSerialPortBinding(content).Where(c => c.IsValueSet(SerialSymbols.IsPortStandardRS232));
        }

        /// <inheritdoc />
        protected override void AddSerialPortCommandsForInterface(ICommandPresentationContext context, 
            ISystemModelContent serialInterface)
        {
            // Disposing the using scope closes the group, so every command added inside it falls
            // under the advanced port details header.
            using (context.AddGroup(SerialAdvancedSettingCommands.AdvancedPortDetailsGroupHeader))
            {
                // The buffer commands below depend only on IsForceFifoEnabled having a value. They
                // still appear when the force-FIFO checkbox itself is not supported.
                if (serialInterface.IsValueSet(SerialSymbols.IsForceFifoEnabled))
                {
                    // CheckValueIsTrue needs the support flag to be true, not merely set, before
                    // the checkbox, the compatibility note and their separator are shown.
                    if (serialInterface.CheckValueIsTrue(SerialSymbols.SupportsForceFifoEnable))
                    {
                        context.Add(SerialAdvancedSettingCommands.BuildIsForceFifoEnabledCommand(serialInterface),
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(
                            SerialAdvancedSettingCommands.RequiresCompatibleUart, _noLabelStaticTextFactory.Value);
                        // This separator and the one after the buffer ranges carry explicit Weight
                        // values of 0.03 and 0.07. The bias separator has no Weight.
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.03 });
                    }
                    AddWithEditableComboBoxOrStaticText(
                        context, SerialAdvancedSettingCommands.BuildFifoRxBufferCommand(serialInterface));
                    context.Add(SerialAdvancedSettingCommands.BuildFifoRxBufferRangeCommand(serialInterface), 
                        StaticTextFactory.ForConfigurationPaneSubText);
                    AddWithEditableComboBoxOrStaticText(
                        context, SerialAdvancedSettingCommands.BuildFifoTxBufferCommand(serialInterface));
                    context.Add(SerialAdvancedSettingCommands.BuildFifoTxBufferRangeCommand(serialInterface), 
                        StaticTextFactory.ForConfigurationPaneSubText);
                    context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.07 });
                }

                if (serialInterface.IsValueSet(SerialSymbols.BiasEnabled))
                {
                    context.Add(SerialAdvancedSettingCommands.BuildBiasEnabledCommand(serialInterface),
                        CheckBoxFactory.ForConfigurationPane);
                    context.Add(CommandHelpers.SeparatorItem);
                }

                if (serialInterface.IsValueSet(DiscoverySymbols.SerialPortBinding))
                {
                    context.Add(SerialAdvancedSettingCommands.BuildComPortCommand(serialInterface),
                        StaticTextFactory.ForConfigurationPane);
                }

                if (serialInterface.IsValueSet(SerialSymbols.TransceiverMode))
                {
                    // No visual factory is passed, so the context chooses how the transceiver mode
                    // command is shown.
                    context.Add(SerialAdvancedSettingCommands.BuildTransceiverModeCommand(serialInterface));
                }
            }
        }

        // Buffers are Editable Combo Box for windows. Stick with static text for other OS's
        private static void AddWithEditableComboBoxOrStaticText(ICommandPresentationContext context, ICommandEx command)
        {
            // The OS is checked on each call. For example, on Linux both the Rx and Tx buffer
            // commands become read-only static text.
            var visual = OSInformation.OSType == OSType.Windows
                ? ChoiceComboBoxFactory.ForConfigurationPaneEditable
                : (ICommandVisualFactory)StaticTextFactory.ForConfigurationPane;
            context.Add(command, visual);
        }

        /// <summary>
        /// One factory is shared by all instances and built on first use. CreateLabel is false, so
        /// the compatibility note shows without a label.
        /// </summary>
        private static readonly Lazy<StaticTextFactory> _noLabelStaticTextFactory =
            new Lazy<StaticTextFactory>(() => new StaticTextFactory { CreateLabel = false });
    }
}
