/*
 * Builds the command objects for a serial port's advanced settings dialog, each bound to a serial
 * or discovery symbol on a given system-model content and placed by a numeric weight. The FIFO
 * buffer size choices and their range labels share one predicate with the force-FIFO checkbox, so
 * those controls are disabled whenever that value does not read as true. The transceiver mode
 * choices and tooltip are worked out per content from whether the port reports standard RS232. Two
 * commands are static fields built once at type initialization and shared by all content, while
 * the rest are built anew on each call to their Build methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Serial.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Provides commands for the settings on advanced setting dialog
    /// </summary>
    public static class SerialAdvancedSettingCommands
    {
        /// <summary>
        /// Weights passed to WithWeight. The values used in this class are 0.01 for the force-FIFO
        /// checkbox, 0.02 for the compatible-UART notice, 0.03 and 0.04 for the receive size and
        /// range, 0.05 for the transmit size, 0.06 for the group header and just above 0.06 for the
        /// transmit range. The COM port, transceiver mode and bias commands take 0.07 to 0.09.
        /// </summary>
        private const double IsForceFifoEnabledCommandWeight = 0.01;
        private const double FifoRxBufferCommandWeight = 0.03;
        private const double BuildFifoRxBufferRangeCommandWeight = 0.04;
        private const double FifoTxBufferCommandWeight = 0.05;
        private const double ComPortCommandWeight = 0.07;

        private const double TransceiverModeCommandWeight = 0.08;
        private const double BiasEnabledCommandWeight = 0.09;

        /// <summary>
        /// Created checkbox command for use FIFO Buffers.
        /// </summary>
        public static ICommandEx BuildIsForceFifoEnabledCommand(ISystemModelContent content)
        {
            // The checkbox reads and writes IsForceFifoEnabled directly, and that same value
            // drives IsForceFifoDisabled for the four buffer commands.
            return new CheckableCommandBuilder()
                .WithUniqueId("Serial", "IsForceFifoEnabled")
                .WithLabelTitle(LocalizedStrings.UseFifoBuffers)
                .WithReadWriteSymbol(SerialSymbols.IsForceFifoEnabled)
                .WithSpecificContent(content)
                .WithWeight(IsForceFifoEnabledCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created radio button choice command for Fifo Rx Buffer Size.
        /// </summary>
        public static ICommandEx BuildFifoRxBufferCommand(ISystemModelContent content)
        {
            // Only the four fixed sizes in FifoRxBufferChoices (1, 32, 64, 112) are offered. The
            // command is disabled while force-FIFO is off, and a chosen value is bound read-write
            // to FifoRxBuffer.
            return new ChoiceCommandBuilder<uint>()
                .WithLabelTitle(LocalizedStrings.ReceiveBuffer)
                .WithUniqueId("Serial", "ReceiveBuffer")
                .WithChoices(FifoRxBufferChoices)
                .WithCustomToolTip(_ => LocalizedStrings.ReceiveBufferCommand_ToolTip, true)
                .AsDisabledWhen(IsForceFifoDisabled)
                .WithReadWriteSymbol(SerialSymbols.FifoRxBuffer)
                .WithSpecificContent(content)
                .WithWeight(FifoRxBufferCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created static label command for Fifo Rx Buffer Size Range.
        /// </summary>
        public static ICommandEx BuildFifoRxBufferRangeCommand(ISystemModelContent content)
        {
            // Has an empty label title and no bound symbol. Its text comes from FifoRxMin and
            // FifoRxMax through FormatFifoBufferRangeText, and it carries a Windows keyword
            // requirement that the size choice itself does not set.
            return new TextCommandBuilder()
                .WithLabelTitle(string.Empty)
                .WithUniqueId("Serial", "ReceiveBufferRange")
                .WithCustomGetValue(c => FormatFifoBufferRangeText(c, SerialSymbols.FifoRxMin, SerialSymbols.FifoRxMax))
                .AsDisabledWhen(IsForceFifoDisabled)
                .WithRequiredKeywords(OSInformation.WindowsKeyword)
                .WithSpecificContent(content)
                .WithWeight(BuildFifoRxBufferRangeCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created radio button choice command for Fifo Tx Buffer Size
        /// </summary>
        public static ICommandEx BuildFifoTxBufferCommand(ISystemModelContent content)
        {
            // Follows the same pattern as the receive choice, but uses the five transmit sizes
            // from 1 to 128 and the FifoTxBuffer symbol.
            return new ChoiceCommandBuilder<uint>()
                .WithLabelTitle(LocalizedStrings.TransmitBuffer)
                .WithUniqueId("Serial", "TransmitBuffer")
                .WithChoices(FifoTxBufferChoices)
                .WithCustomToolTip(_ => LocalizedStrings.TransmitBufferCommand_ToolTip, true)
                .AsDisabledWhen(IsForceFifoDisabled)
                .WithReadWriteSymbol(SerialSymbols.FifoTxBuffer)
                .WithSpecificContent(content)
                .WithWeight(FifoTxBufferCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created static label command for Fifo Tx Buffer Size Range
        /// </summary>
        public static ICommandEx BuildFifoTxBufferRangeCommand(ISystemModelContent content)
        {
            // Mirrors the receive range label with the transmit min and max symbols. Its weight
            // constant is declared further down in the class, which C# allows for constants.
            return new TextCommandBuilder()
                .WithLabelTitle(string.Empty)
                .WithUniqueId("Serial", "TransmitBufferRange")
                .WithCustomGetValue(c => FormatFifoBufferRangeText(c, SerialSymbols.FifoTxMin, SerialSymbols.FifoTxMax))
                .AsDisabledWhen(IsForceFifoDisabled)
                .WithRequiredKeywords(OSInformation.WindowsKeyword)
                .WithSpecificContent(content)
                .WithWeight(FifoTxBufferRangeCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created static label command for Com Port.
        /// </summary>
        public static ICommandEx BuildComPortCommand(ISystemModelContent content)
        {
            // Shows the discovered port binding from DiscoverySymbols rather than a serial symbol,
            // and binds it read-only.
            return new TextCommandBuilder()
                .WithUniqueId("Serial", "ComPort")
                .WithLabelTitle(LocalizedStrings.ComPort)
                .WithCustomToolTip(_ => LocalizedStrings.ComPortCommand_ToolTip, true)
                .WithReadOnlySymbol(DiscoverySymbols.SerialPortBinding)
                .WithSpecificContent(content)
                .WithWeight(ComPortCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created radio button choice command for TransCeiver Mode.
        /// </summary>
        public static ICommandEx BuildTransceiverModeCommand(ISystemModelContent content)
        {
            // Both the choice list and the tooltip take the content, so they follow the port's
            // RS232 or non-RS232 standard. Each mode is shown through ToDisplayString.
            return new ChoiceCommandBuilder<SerialPortTransceiverMode>()
                .WithLabelTitle(LocalizedStrings.TransceiverMode)
                .WithUniqueId("Serial", "TransceiverMode")
                .WithChoices(GetTransceiverModeChoices, v => v.ToDisplayString())
                .WithCustomToolTip(GetTransceiverModeTooltip, true)
                .WithReadWriteSymbol(SerialSymbols.TransceiverMode)
                .WithRequiredKeywords(OSInformation.WindowsKeyword)
                .WithSpecificContent(content)
                .WithWeight(TransceiverModeCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Created checkbox command for DC Bias Enabled
        /// </summary>
        public static ICommandEx BuildBiasEnabledCommand(ISystemModelContent content)
        {
            // Unlike the force-FIFO checkbox, this checkbox binds its BiasEnabled symbol
            // read-only.
            return new CheckableCommandBuilder()
                .WithUniqueId("Serial", "BiasEnabled")
                .WithLabelTitle(LocalizedStrings.BiasEnabled)
                .WithCustomToolTip(_ => LocalizedStrings.BiasEnabledCommand_ToolTip, true)
                .WithReadOnlySymbol(SerialSymbols.BiasEnabled)
                .WithSpecificContent(content)
                .WithWeight(BiasEnabledCommandWeight)
                .ToCommand();
        }

        /// <summary>
        /// Serves as the disabled predicate shared by the buffer choices and range labels. Any
        /// result from CheckValueIsTrue other than true counts as FIFO off.
        /// </summary>
        private static bool IsForceFifoDisabled(ISystemModelContent content)
        {
            return !content.CheckValueIsTrue(SerialSymbols.IsForceFifoEnabled);
        }

        /// <summary>
        /// Builds a new list on every call. RS232 ports get three modes, and any other port falls
        /// to the RS485 branch and gets four.
        /// </summary>
        private static IReadOnlyList<SerialPortTransceiverMode> GetTransceiverModeChoices(ISystemModelContent content)
        {
            var choices = new List<SerialPortTransceiverMode>();
            if (content.CheckValueIsTrue(SerialSymbols.IsPortStandardRS232))
            {
                // Standard RS232
                choices.Add(SerialPortTransceiverMode.DTE);
                choices.Add(SerialPortTransceiverMode.DCE);
                choices.Add(SerialPortTransceiverMode.Auto);
            }
            else
            {
                // Standard RS485
                choices.Add(SerialPortTransceiverMode.FourWireAuto);
                choices.Add(SerialPortTransceiverMode.TwoWireWithEcho);
                choices.Add(SerialPortTransceiverMode.TwoWireWithNoEcho);
                choices.Add(SerialPortTransceiverMode.TwoWireAuto);
            }

            return choices;
        }

        private static string GetTransceiverModeTooltip(ISystemModelContent content)
        {
            // The test is inverted relative to GetTransceiverModeChoices but splits the same way,
            // so a port that is not RS232 gets the RS485 tooltip.
            if (!content.CheckValueIsTrue(SerialSymbols.IsPortStandardRS232))
                return LocalizedStrings.Rs485TransceiverModeCommand_ToolTip;
            return LocalizedStrings.Rs232TransceiverModeCommand_ToolTip;
        }

        /// <summary>
        /// Returns RangeUnknown unless both values are read. Because &amp;&amp; short-circuits, max
        /// is not queried when reading min fails.
        /// </summary>
        private static string FormatFifoBufferRangeText(ISystemModelContent content, DynamicPropertySymbol<uint> minSymbol, DynamicPropertySymbol<uint> maxSymbol)
        {
            var rangeText = LocalizedStrings.RangeUnknown;
            uint min, max;
            if (content.TryGetValue(minSymbol, out min) && content.TryGetValue(maxSymbol, out max))
            {
                // Min fills argument 0 and max fills argument 1 of BufferRangeValue, so a min of 1
                // and a max of 112 produce that template filled with 1 and 112, formatted for the
                // current culture.
                rangeText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BufferRangeValue, min, max);
            }

            return rangeText;
        }

        /// <summary>
        /// Created static group header for advanced dialog.
        /// </summary>
        public static readonly ICommandEx AdvancedPortDetailsGroupHeader = new TextCommandBuilder()
                .WithFontWeight(FontWeights.Bold)
                .WithLabelTitle(LocalizedStrings.SerialAdvancedPortDetailsGroupLabel)
                .WithUniqueId("Serial", "AdvancedPortDetailsGroup")
                .WithWeight(0.06)
                .ToCommand();

        /// <summary>
        /// Created static disabled label command stating that a compatible Uart is required.
        /// </summary>
        public static readonly ICommandEx RequiresCompatibleUart = new TextCommandBuilder()
                .WithUniqueId("Serial", "RequiresCompatibleUart")
                .WithText(LocalizedStrings.RequiresCompatibleUart)
                .WithWeight(0.02)
                .AsDisabledWhen(_ => true)
                .ToCommand();

        /// <summary>
        /// Holds the same 0.02 that the RequiresCompatibleUart initializer writes inline. The
        /// header's 0.06 is likewise written inline rather than through a constant.
        /// </summary>
        internal const double RequiresCompatibleUartCommandWeight = 0.02;
        /// <summary>
        /// Slightly larger than the header's 0.06, which gives the transmit range label a weight
        /// distinct from the header that still stays below ComPort's 0.07.
        /// </summary>
        internal const double FifoTxBufferRangeCommandWeight = 0.060000000000000005;

        /// <summary>
        /// Selection choices for Fifo Rx Buffer Size.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] FifoRxBufferChoices =
        {
            new ChoiceCommandParameterChoice(1u, (PlatformImage)null, "1"),
            new ChoiceCommandParameterChoice(32u, (PlatformImage)null, "32"),
            new ChoiceCommandParameterChoice(64u, (PlatformImage)null, "64"),
            new ChoiceCommandParameterChoice(112u, (PlatformImage)null, "112"),
        };

        /// <summary>
        /// Selection choices for Fifo Tx Buffer Size.
        /// </summary>
        public static readonly ChoiceCommandParameterChoice[] FifoTxBufferChoices =
        {
            new ChoiceCommandParameterChoice(1u, (PlatformImage)null, "1"),
            new ChoiceCommandParameterChoice(16u, (PlatformImage)null, "16"),
            new ChoiceCommandParameterChoice(32u, (PlatformImage)null, "32"),
            new ChoiceCommandParameterChoice(64u, (PlatformImage)null, "64"),
            new ChoiceCommandParameterChoice(128u, (PlatformImage)null, "128"),
        };
    }
}
