/*
 * Supplies the configuration-pane commands for the VISA settings of a serial port. When the base
 * lookup finds no content with a serial port binding, the search falls back to VISA device
 * ancestors whose binding is set. For each serial interface, one grouped panel gets a combo box
 * for baud rate, data bits, parity, stop bits and flow control, but only for settings that already
 * hold a value. Each command is built from a static choice table and bound to one read-write
 * symbol on that specific content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Visa.SystemDesign.Resources;
using NationalInstruments.Visa.SystemDesign.SystemManagement;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram;

internal sealed class VisaSerialPortCommandContentService : SerialInterfaceCommandContentServiceBase
{
    /// <summary>
    /// Created once in the static constructor and passed to every group this service adds, so each
    /// child gets the standard top and bottom margin and no left or right margin.
    /// </summary>
    private static readonly PanelContentLayoutFactory _paneContentLayoutFactory;

    /// <summary>
    /// One static group header shared by every serial interface; Weight orders it among other
    /// groups and the unique id is built for context help.
    /// </summary>
    public static readonly ICommandEx BasicVisaSerialCommandsGroup = new ShellSelectionRelayCommand(null)
    {
        UniqueId = ContextHelpHelper.CreateCommandHelpId("VISA", "BasicVisaSerialCommands"),
        Weight = 0.05
    };

    /// <summary>
    /// Each choice pairs the stored uint value with its display text; the baud rate combo box is
    /// the only one created with IsEditable set.
    /// </summary>
    public static readonly ChoiceCommandParameterChoice[] SerialBaudRateChoices = new ChoiceCommandParameterChoice[21]
    {
        new(75u, null, "75"),
        new(110u, null, "110"),
        new(134u, null, "134"),
        new(150u, null, "150"),
        new(300u, null, "300"),
        new(600u, null, "600"),
        new(1200u, null, "1200"),
        new(1800u, null, "1800"),
        new(2400u, null, "2400"),
        new(4800u, null, "4800"),
        new(7200u, null, "7200"),
        new(9600u, null, "9600"),
        new(14400u, null, "14400"),
        new(19200u, null, "19200"),
        new(28800u, null, "28800"),
        new(38400u, null, "38400"),
        new(56000u, null, "56000"),
        new(57600u, null, "57600"),
        new(115200u, null, "115200"),
        new(128000u, null, "128000"),
        new(230400u, null, "230400")
    };

    /// <summary>
    /// Data bit counts 5 to 8, stored as uint to match the uint builder in
    /// BuildSerialDataBitsCommand.
    /// </summary>
    public static readonly ChoiceCommandParameterChoice[] SerialDataBitsChoices = new ChoiceCommandParameterChoice[4]
    {
        new(5u, null, "5"),
        new(6u, null, "6"),
        new(7u, null, "7"),
        new(8u, null, "8")
    };

    /// <summary>
    /// Parity, stop bits and flow control store enum values rather than numbers, so their builders
    /// are typed on those enums.
    /// </summary>
    public static readonly ChoiceCommandParameterChoice[] SerialParityChoices = new ChoiceCommandParameterChoice[5]
    {
        new(SerialParity.None, null, LocalizedStrings.ParityNone),
        new(SerialParity.Odd, null, LocalizedStrings.ParityOdd),
        new(SerialParity.Even, null, LocalizedStrings.ParityEven),
        new(SerialParity.Mark, null, LocalizedStrings.ParityMark),
        new(SerialParity.Space, null, LocalizedStrings.ParitySpace)
    };

    public static readonly ChoiceCommandParameterChoice[] SerialStopBitsChoices = new ChoiceCommandParameterChoice[3]
    {
        new(SerialStopBits.One, null, "1"),
        new(SerialStopBits.OneAndOneHalf, null, LocalizedStrings.StopBits15),
        new(SerialStopBits.Two, null, "2")
    };

    public static readonly ChoiceCommandParameterChoice[] SerialFlowControlChoices = new ChoiceCommandParameterChoice[4]
    {
        new(SerialFlowControlModes.None, null, LocalizedStrings.FlowControlNone),
        new(SerialFlowControlModes.XOnXOff, null, LocalizedStrings.FlowControlXonXoff),
        new(SerialFlowControlModes.RtsCts, null, LocalizedStrings.FlowControlRtsCts),
        new(SerialFlowControlModes.DtrDsr, null, LocalizedStrings.FlowControlDtrDsr)
    };

    /// <summary>
    /// Tries the base lookup first; only when it yields nothing are the VISA device ancestors
    /// searched, keeping those whose serial port binding is set.
    /// </summary>
    protected override IEnumerable<ISystemModelContent> GetContentsWithSerialPortBinding(ISystemModelContent content)
    {
        IEnumerable<ISystemModelContent> enumerable = base.GetContentsWithSerialPortBinding(content);
        // If the base sequence is deferred, Any() enumerates it once here and the caller
        // enumerates it again.
        if (!enumerable.Any())
        {
            // The query is lazy and is filtered only when the caller enumerates it; it can still
            // be empty when no ancestor has a binding.
            enumerable = from x in content.AncestorContent.OfKind<VisaDeviceKind>()
                         where VisaSystemManagementUtilities.SerialPortBindingIsSet(x)
                         select x;
        }

        return enumerable;
    }

    protected override void AddSerialPortCommandsForInterface(ICommandPresentationContext context, ISystemModelContent serialInterface)
    {
        // Every command added inside this using block belongs to this one group.
        using (context.AddGroup(BasicVisaSerialCommandsGroup, (ICommandVisualLayoutFactory)(object)_paneContentLayoutFactory))
        {
            // A setting with no value on this interface gets no combo box, so the group can end up
            // with no commands.
            if (serialInterface.IsValueSet(VisaSymbols.BaudRate))
            {
                // Baud rate alone gets a labeled, editable combo box; the other four use the
                // configuration pane preset.
                context.Add(BuildSerialBaudRateCommand(serialInterface), new ChoiceComboBoxFactory { CreateLabel = true, IsEditable = true });
            }

            if (serialInterface.IsValueSet(VisaSymbols.DataBits))
            {
                context.Add(BuildSerialDataBitsCommand(serialInterface), ChoiceComboBoxFactory.ForConfigurationPane);
            }

            if (serialInterface.IsValueSet(VisaSymbols.Parity))
            {
                context.Add(BuildSerialParityCommand(serialInterface), ChoiceComboBoxFactory.ForConfigurationPane);
            }

            if (serialInterface.IsValueSet(VisaSymbols.StopBits))
            {
                context.Add(BuildSerialStopBitsCommand(serialInterface), ChoiceComboBoxFactory.ForConfigurationPane);
            }

            if (serialInterface.IsValueSet(VisaSymbols.FlowControl))
            {
                context.Add(BuildSerialFlowControlCommand(serialInterface), ChoiceComboBoxFactory.ForConfigurationPane);
            }
        }
    }

    /// <summary>
    /// All five builders use one chain: label, unique id under NI:VISA, the symbol that is both
    /// read and written, the choice table, a fixed tooltip whose lambda ignores its content
    /// argument, then the specific content; ToCommand ends the chain.
    /// </summary>
    public static ICommandEx BuildSerialBaudRateCommand(ISystemModelContent content)
    {
        return new ChoiceCommandBuilder<uint>().WithLabelTitle(LocalizedStrings.BaudRate).WithUniqueId("NI:VISA", "SerialBaudRateCommand").WithReadWriteSymbol(VisaSymbols.BaudRate)
            .WithChoices(SerialBaudRateChoices)
            .WithCustomToolTip((Func<ISystemModelContent, string>)((ISystemModelContent _) => LocalizedStrings.BaudRateCommand_ToolTip), true)
            .WithSpecificContent(content)
            .ToCommand();
    }

    /// <summary>
    /// Typed on uint to match the values in SerialDataBitsChoices.
    /// </summary>
    public static ICommandEx BuildSerialDataBitsCommand(ISystemModelContent content)
    {
        return new ChoiceCommandBuilder<uint>().WithLabelTitle(LocalizedStrings.DataBits).WithUniqueId("NI:VISA", "SerialDataBitsCommand").WithReadWriteSymbol(VisaSymbols.DataBits)
            .WithChoices(SerialDataBitsChoices)
            .WithCustomToolTip((Func<ISystemModelContent, string>)((ISystemModelContent _) => LocalizedStrings.DataBitsCommand_ToolTip), true)
            .WithSpecificContent(content)
            .ToCommand();
    }

    /// <summary>
    /// Typed on SerialParity, matching the values in SerialParityChoices.
    /// </summary>
    public static ICommandEx BuildSerialParityCommand(ISystemModelContent content)
    {
        return new ChoiceCommandBuilder<SerialParity>().WithLabelTitle(LocalizedStrings.Parity).WithUniqueId("NI:VISA", "SerialParityCommand").WithReadWriteSymbol(VisaSymbols.Parity)
            .WithChoices(SerialParityChoices)
            .WithCustomToolTip((Func<ISystemModelContent, string>)((ISystemModelContent _) => LocalizedStrings.ParityCommand_ToolTip), true)
            .WithSpecificContent(content)
            .ToCommand();
    }

    /// <summary>
    /// Typed on SerialStopBits, matching the values in SerialStopBitsChoices.
    /// </summary>
    public static ICommandEx BuildSerialStopBitsCommand(ISystemModelContent content)
    {
        return new ChoiceCommandBuilder<SerialStopBits>().WithLabelTitle(LocalizedStrings.StopBits).WithUniqueId("NI:VISA", "SerialStopBitsCommand").WithReadWriteSymbol(VisaSymbols.StopBits)
            .WithChoices(SerialStopBitsChoices)
            .WithCustomToolTip((Func<ISystemModelContent, string>)((ISystemModelContent _) => LocalizedStrings.StopBitsCommand_ToolTip), true)
            .WithSpecificContent(content)
            .ToCommand();
    }

    /// <summary>
    /// Typed on SerialFlowControlModes, matching SerialFlowControlChoices.
    /// </summary>
    public static ICommandEx BuildSerialFlowControlCommand(ISystemModelContent content)
    {
        return new ChoiceCommandBuilder<SerialFlowControlModes>().WithLabelTitle(LocalizedStrings.FlowControl).WithUniqueId("NI:VISA", "SerialFlowControlCommand").WithReadWriteSymbol(VisaSymbols.FlowControl)
            .WithChoices(SerialFlowControlChoices)
            .WithCustomToolTip((Func<ISystemModelContent, string>)((ISystemModelContent _) => LocalizedStrings.FlowControlCommand_ToolTip), true)
            .WithSpecificContent(content)
            .ToCommand();
    }

    /// <summary>
    /// Builds the layout factory that AddSerialPortCommandsForInterface passes to every group.
    /// </summary>
    static VisaSerialPortCommandContentService()
    {
		PanelContentLayoutFactory obj = new PanelContentLayoutFactory
		{
			MarginForChildren = (SMThickness)new Thickness(0.0, ConfigurationPaneExtensions.StandardMargin.Top, 0.0, ConfigurationPaneExtensions.StandardMargin.Bottom)
		};

		_paneContentLayoutFactory = obj;
	}
}
