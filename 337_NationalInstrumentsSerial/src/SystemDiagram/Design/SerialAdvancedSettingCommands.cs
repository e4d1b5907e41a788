/*
 * Builds the commands behind each serial port's advanced-settings panel in the configuration pane,
 * and the callbacks that fill them in. Each command gets null as its first constructor argument
 * and one of the private callbacks below as its second. SerialPortCommandContentService sets a
 * command's parameter to the port's system model content. The callback reads one symbol from that
 * content, writes it into the parameter as checked state or display text, and attaches an info tip
 * to the command's visual. Most callbacks go through one of two shared helpers: one for checkboxes
 * and one for read-only text. Both helpers end in ConfigureElementToShowToolTip.
 */
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Serial.Resources;
using NationalInstruments.Serial.SystemManagement;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemDesigner.Editing;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Serial.SystemDiagram.Design
{
    /// <summary>
    /// This command class defines properties that are used to expose attributes for a serial port
    /// </summary>
    public static class SerialAdvancedSettingCommands
    {
        /// <summary>
        /// This command checks if FIFO or max slots uart should be enabled
        /// </summary>
        public static readonly ICommandEx IsForceFifoEnableCommand = new ShellSelectionRelayCommand(
            null,
            CanUpdateIsForceFifoEnable)
        {
            LabelTitle = LocalizedStrings.UseFifoBuffers,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:IsForceFifoEnable"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        /// <summary>
        /// This command displays text that requires port to change to standard 
        /// </summary>
        public static readonly ICommandEx RequiresCompatibleUartCommand = new ShellSelectionRelayCommand(
            null,
            CanDisplayRequiresCompatibleUart)
        {
            UniqueId = "NI:Serial:RequiresCompatibleUart",
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// This command displays text that pertains to buffer setting
        /// </summary>
        public static readonly ICommandEx ReceiveAndTransmitBuffersCommand = new ShellSelectionRelayCommand(
          null,
          CanReceiveAndTransmitBuffers)
        {
            UniqueId = "NI:Serial:ReceiveAndTransmitBuffers",
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// This command updates the FIFO Receive buffer value 
        /// </summary>
        public static readonly ICommandEx FifoRxBufferCommand = new ShellSelectionRelayCommand(
            null,
            OnUpdateFifoRxBuffer)
        {
            LabelTitle = LocalizedStrings.ReceiveBuffer,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:FifoRxBuffer"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// This command updates the FIFO Transmit buffer value
        /// </summary>
        public static readonly ICommandEx FifoTxBufferCommand = new ShellSelectionRelayCommand(
            null,
            OnUpdateFifoTxBuffer)
        {
            LabelTitle = LocalizedStrings.TransmitBuffer,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:FifoTxBuffer"),
            SupportsMultipleSelection = false,
        };

        /// <summary>
        /// This command updates the COM Port value 
        /// </summary>
        public static readonly ICommandEx ComPortCommand = new ShellSelectionRelayCommand(
            null,
            OnUpdateComPort)
        {
            LabelTitle = LocalizedStrings.ComPort,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:ComPort"),
            SupportsMultipleSelection = false,
            UIType = "textBox"
        };

        /// <summary>
        /// This command updates the transceiver mode for the serial items
        /// </summary>
        public static readonly ICommandEx TransceiverModeCommand = new ShellSelectionRelayCommand(
            null,
            CanUpdateTransceiverMode)
        {
            LabelTitle = LocalizedStrings.TransceiverMode,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:TransceiverMode"),
            SupportsMultipleSelection = false,
            UIType = "textBox"
        };

        /// <summary>
        /// This command enables or disables bias for serial ports
        /// </summary>
        public static readonly ICommandEx BiasEnabledCommand = new ShellSelectionRelayCommand(
            null,
            CanUpdateBiasEnabled)
        {
            LabelTitle = LocalizedStrings.BiasEnabled,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("Serial.SD", "NI:Serial:BiasEnabled"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        /// <summary>
        /// Drives the force-FIFO checkbox from the port's boolean IsForceFifoEnable value and
        /// attaches its tooltip. It returns true in every case, so the checkbox stays available
        /// even when the value is missing.
        /// </summary>
        private static bool CanUpdateIsForceFifoEnable(
           ICommandParameter parameter,
           IEnumerable<IViewModel> selection,
           Composition.ICompositionHost host,
           DocumentEditSite site)
        {
            return parameter.CanUpdatePropertyForCheckBoxCommand(LocalizedStrings.IsForceFifoEnableCommand_ToolTip, SerialSymbols.IsForceFifoEnable);
        }

        /// <summary>
        /// Puts a fixed italic note into the parameter, and the command stays available in every
        /// case. Only a TextCommandParameter receives the text; any other parameter type is left
        /// untouched.
        /// </summary>
        private static bool CanDisplayRequiresCompatibleUart(
          ICommandParameter parameter,
          IEnumerable<IViewModel> selection,
          Composition.ICompositionHost host,
          DocumentEditSite site)
        {
            // The 'as' cast gives null for other parameter types rather than throwing, so the null
            // check is what prevents a failure here.
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                textParameter.Text = LocalizedStrings.RequiresCompatibleUart;
                textParameter.Italicize = true;
            }

            return true;
        }

        /// <summary>
        /// Supplies the heading text for the buffer section. Nothing is read from the port content,
        /// so the command has no parameter to check and always returns true.
        /// </summary>
        private static bool CanReceiveAndTransmitBuffers(
          ICommandParameter parameter,
          IEnumerable<IViewModel> selection,
          Composition.ICompositionHost host,
          DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.ReceiveAndTransmitBuffers);
            return true;
        }

        /// <summary>
        /// Shows the FIFO receive-buffer size as read-only text through the static-text helper. It
        /// returns false when the parameter carries no system model content.
        /// </summary>
        private static bool OnUpdateFifoRxBuffer(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            return parameter.CanUpdatePropertyForStaticTextCommand(LocalizedStrings.ReceiveBufferCommand_ToolTip, SerialSymbols.FifoRxBuffer);
        }

        /// <summary>
        /// Same as the receive side, but it reads the FifoTxBuffer symbol and uses the transmit
        /// tooltip.
        /// </summary>
        private static bool OnUpdateFifoTxBuffer(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            return parameter.CanUpdatePropertyForStaticTextCommand(LocalizedStrings.TransmitBufferCommand_ToolTip, SerialSymbols.FifoTxBuffer);
        }

        /// <summary>
        /// Shows the port's SerialPortBinding string, which is its hardware resource binding, as
        /// the COM port text.
        /// </summary>
        private static bool OnUpdateComPort(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            return parameter.CanUpdatePropertyForStaticTextCommand(LocalizedStrings.ComPortCommand_ToolTip, SerialSymbols.SerialPortBinding);
        }

        /// <summary>
        /// Unlike the shared text helper, this turns the enum into display text through
        /// SerialTransceiverMap rather than ToString. It also picks one of two tooltips, depending
        /// on whether the port is standard RS-232.
        /// </summary>
        private static bool CanUpdateTransceiverMode(
           ICommandParameter parameter,
           IEnumerable<IViewModel> selection,
           Composition.ICompositionHost host,
           DocumentEditSite site)
        {
            // This is a direct cast. A null Parameter becomes null and hits the false return
            // below, but a non-null parameter of another type would throw InvalidCastException.
            var systemModelContent = (ISystemModelContent)parameter.Parameter;
            SerialPortTransceiverModes serialTransceiverMode;
            string commandToolTip;
            var isStandardRS232 = false;

            if (systemModelContent == null)
            {
                return false;
            }
            // When no mode is stored, the text is left as it was, but the tooltip below is still
            // attached.
            if (systemModelContent.TryGetValue(SerialSymbols.TransceiverMode, out serialTransceiverMode))
            {
                TextCommandParameter.SetText(parameter, SerialTransceiverMap.SerialTransceiverModeMap[serialTransceiverMode]);
            }
            // The return value is ignored and only the out value matters. For example, true
            // selects the RS-232 tooltip and false selects the RS-485 tooltip.
            systemModelContent.TryGetValue(SerialSymbols.IsPortStandardRS232, out isStandardRS232);
            commandToolTip = isStandardRS232 ? LocalizedStrings.Rs232TransceiverModeCommand_ToolTip : LocalizedStrings.Rs485TransceiverModeCommand_ToolTip;

            ConfigureElementToShowToolTip(parameter.AssociatedVisual as FrameworkElement, commandToolTip);
            return true;
        }

        /// <summary>
        /// Drives the bias checkbox from the boolean BiasEnabled value, using the same checkbox
        /// helper as force-FIFO.
        /// </summary>
        private static bool CanUpdateBiasEnabled(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            return parameter.CanUpdatePropertyForCheckBoxCommand(LocalizedStrings.BiasEnabledCommand_ToolTip, SerialSymbols.BiasEnabled);
        }

        /// <summary>
        /// Shared checkbox helper. The box is checked only when content exists, the value is set,
        /// and the value is true. Trace: null content makes '?.' yield null and '?? false' yield
        /// false, so the box is unchecked. Content with the value unset makes TryGetValue return
        /// false, so it is unchecked whatever the out value is. Content with the value set to true
        /// makes it checked. It always returns true.
        /// </summary>
        private static bool CanUpdatePropertyForCheckBoxCommand(this ICommandParameter parameter, string commandToolTip, DynamicPropertySymbol<bool> serialSymbol)
        {
            var propertyChecked = false;
            var systemModelContent = (ISystemModelContent)parameter.Parameter;
            // Combining the TryGetValue result with the value keeps a failed lookup from checking
            // the box.
            var arePortsSelected = systemModelContent?.TryGetValue(serialSymbol, out propertyChecked) ?? false;
            CheckableCommandParameter.SetChecked(parameter, arePortsSelected && propertyChecked);
            ConfigureElementToShowToolTip(parameter.AssociatedVisual as FrameworkElement, commandToolTip);
            return true;
        }

        /// <summary>
        /// Shared read-only text helper for a value of any type, rendered with ToString. It returns
        /// false only when the parameter holds no system model content; the 'as' cast means other
        /// types give false instead of throwing. When the symbol is unset, the text stays unchanged
        /// but the tooltip is still set.
        /// </summary>
        private static bool CanUpdatePropertyForStaticTextCommand<TValue>(this ICommandParameter parameter, string commandToolTip, DynamicPropertySymbol<TValue> serialSymbol)
        {
            var valueParameter = (ValueCommandParameter)parameter;
            var propertyValue = default(TValue);
            var systemModelContent = parameter.Parameter as ISystemModelContent;
            if (systemModelContent == null)
            {
                return false;
            }
            if (systemModelContent.TryGetValue(serialSymbol, out propertyValue))
            {
                // Values such as buffer sizes or the binding string are shown exactly as ToString
                // renders them.
                TextCommandParameter.SetText(parameter, propertyValue.ToString());
            }
            ConfigureElementToShowToolTip(parameter.AssociatedVisual as FrameworkElement, commandToolTip);
            return true;
        }

        /// <summary>
        /// Attaches an info tip that carries the message, with an empty title and null as the third
        /// argument. A null element is skipped silently; that happens when AssociatedVisual is
        /// missing or is not a FrameworkElement.
        /// </summary>
        private static void ConfigureElementToShowToolTip(FrameworkElement element, string toolTipMessage)
        {
            if (element != null)
            {
                // Enable the InfoTip support for showing the message
                InfoTipHelper.SetupInfoTip(element, new CustomInfoTipProvider(string.Empty, toolTipMessage, null));

                // The tool tip should be visible for at least 30 seconds
                System.Windows.Controls.ToolTipService.SetShowDuration(element, 30000);

                // The tool tip should have no dropshadows
                System.Windows.Controls.ToolTipService.SetHasDropShadow(element, false);
            }
        }
    }
}
