using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Commands for resources within SystemDiagram.
    /// </summary>
    public static class ResourceCommands
    {
        /// <summary>
        /// Gets a <see cref="ICommandEx"/> labeled for behavior groups.
        /// </summary>
        public static readonly ICommandEx BehaviorGroup = new ShellRelayCommand()
        {
            LabelTitle = SystemDiagramConstants.BehaviorGroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(BehaviorGroup))
        };

        /// <summary>
        /// Gets a <see cref="ICommandEx"/> labeled for element groups.
        /// </summary>
        public static readonly ICommandEx ElementGroup = new ShellRelayCommand()
        {
            LabelTitle = SystemDiagramConstants.ElementGroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(ElementGroup))
        };

        /// <summary>
        /// Gets a <see cref="ICommandEx"/> labeled for initial value groups.
        /// </summary>
        public static readonly ICommandEx InitialValueGroup = new ShellRelayCommand()
        {
            LabelTitle = SystemDiagramConstants.InitialValueGroupLabel,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(InitialValueGroup))
        };

        /// <summary>
        /// Configuration pane group of a resource's properties.
        /// </summary>
        public static readonly ICommandEx PropertiesGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.ResourceCommands_PropertiesGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(PropertiesGroup))
        };

        // The members below are the ones the clock and I/O configuration panes (ClockCommandContentService,
        // IoCommandContentService) add; written from those callers and the clock symbols they read.

        private const double HertzPerMegahertz = 1E6;
        private const double NanosecondsPerSecond = 1E9;

        /// <summary>
        /// Configuration pane group of a resource's system diagram settings.
        /// </summary>
        public static readonly ICommandEx SystemDiagramGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.ResourceCommands_SystemDiagramGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(SystemDiagramGroup))
        };

        /// <summary>
        /// Configuration pane group of a clock's frequency and period.
        /// </summary>
        public static readonly ICommandEx ClockSpeedGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.ResourceCommands_ClockSpeedGroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(ResourceCommands), nameof(ClockSpeedGroup))
        };

        /// <summary>
        /// Shows or hides the resource in the palette (<see cref="SystemDocumentSymbols.ShowInPalette"/>).
        /// </summary>
        public static readonly ICommandEx SetShowInPaletteProperty = new CheckableCommandBuilder()
            .WithLabelTitle(LocalizedStrings.SymbolDisplayName_InPalette)
            .WithUniqueId(nameof(ResourceCommands), nameof(SetShowInPaletteProperty))
            .WithReadWriteSymbol(SystemDocumentSymbols.ShowInPalette)
            .ToCommand();

        /// <summary>
        /// The clock's frequency, shown and entered in MHz and kept in hertz (<see cref="ResourceSymbols.FrequencyInHz"/>).
        /// </summary>
        public static readonly ICommandEx SetClockFrequency = new ValueCommandBuilder<double>()
            .WithLabelTitle(LocalizedStrings.ClockProperty_Frequency)
            .WithUniqueId(nameof(ResourceCommands), nameof(SetClockFrequency))
            .WithReadWriteSymbol(ResourceSymbols.FrequencyInHz, hertz => hertz / HertzPerMegahertz, megahertz => megahertz * HertzPerMegahertz)
            .ToCommand();

        /// <summary>
        /// The clock's period, worked out from its frequency (read only, in ns).
        /// </summary>
        public static readonly ICommandEx SetClockPeriod = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.ClockProperty_Period)
            .WithUniqueId(nameof(ResourceCommands), nameof(SetClockPeriod))
            .WithReadOnlySymbol(ResourceSymbols.FrequencyInHz, hertz => hertz > 0
                ? (true, (NanosecondsPerSecond / hertz).ToString("g8", CultureInfo.CurrentCulture) + " ns")
                : (false, string.Empty))
            .ToCommand();

        /// <summary>
        /// Creates the command that sets how many registers synchronize the write of an output's data
        /// (<see cref="ResourceSymbols.OutputDataSynchronizationRegisters"/>: 0, 1 or 2) on the selected I/O.
        /// </summary>
        /// <param name="uniqueId">The command's id.</param>
        /// <param name="canExecute">Whether the selection takes the setting; it sets the chosen value.</param>
        public static ICommandEx CreateSetOutputDataSyncRegistersCommand(string uniqueId, ShellSelectionRelayCommand.CanExecuteHandler canExecute)
        {
            return CreateSyncRegistersCommand(uniqueId, LocalizedStrings.ResourceCommands_OutputDataSyncRegisters, ResourceSymbols.OutputDataSynchronizationRegisters, false, canExecute);
        }

        /// <summary>
        /// Creates the command that sets how many registers synchronize the write of an output's enable register
        /// (<see cref="ResourceSymbols.OutputEnableSynchronizationRegisters"/>: 0, 1 or 2) on the selected I/O.
        /// </summary>
        /// <param name="uniqueId">The command's id.</param>
        /// <param name="canExecute">Whether the selection takes the setting; it sets the chosen value.</param>
        public static ICommandEx CreateSetOutputEnableSyncRegistersCommand(string uniqueId, ShellSelectionRelayCommand.CanExecuteHandler canExecute)
        {
            return CreateSyncRegistersCommand(uniqueId, LocalizedStrings.ResourceCommands_OutputEnableSyncRegisters, ResourceSymbols.OutputEnableSynchronizationRegisters, false, canExecute);
        }

        /// <summary>
        /// Creates the command that sets how many registers synchronize the read of an input
        /// (<see cref="ResourceSymbols.ReadSynchronizationRegisters"/>: automatic (-1, as the table shows it), 0, 1 or 2)
        /// on the selected I/O.
        /// </summary>
        /// <param name="uniqueId">The command's id.</param>
        /// <param name="canExecute">Whether the selection takes the setting; it sets the chosen value.</param>
        public static ICommandEx CreateSetInputDataSyncRegistersCommand(string uniqueId, ShellSelectionRelayCommand.CanExecuteHandler canExecute)
        {
            return CreateSyncRegistersCommand(uniqueId, LocalizedStrings.ResourceCommands_InputDataSyncRegisters, ResourceSymbols.ReadSynchronizationRegisters, true, canExecute);
        }

        private static ICommandEx CreateSyncRegistersCommand(string uniqueId, string label, DynamicPropertySymbol<int> symbol, bool offerAutomatic,
            ShellSelectionRelayCommand.CanExecuteHandler canExecute)
        {
            return new ShellSelectionRelayCommand(
                (parameter, selection, host, site) =>
                {
                    var chosen = ChoiceCommandParameter.GetChosen(parameter);
                    if (chosen is int registers)
                    {
                        SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)
                            .SetValueOnSelectedContentInTransaction(symbol, registers, label);
                    }
                },
                (parameter, selection, host, site) =>
                {
                    if (parameter is ChoiceCommandParameter choiceParameter && choiceParameter.Choices == null)
                    {
                        var values = offerAutomatic ? new[] { -1, 0, 1, 2 } : new[] { 0, 1, 2 };
                        choiceParameter.Choices = values.Select(value => new ChoiceCommandParameterChoice(
                            value,
                            PlatformImage.NullImage,
                            value == -1
                                ? LocalizedStrings.SctPortIoSynchronizationRegisters_InputData_Auto
                                : value.ToString(CultureInfo.CurrentCulture))).ToArray();
                    }
                    return canExecute(parameter, selection, host, site);
                })
            {
                LabelTitle = label,
                UniqueId = uniqueId,
            };
        }

        /// <summary>
        /// Returns whether the user may edit the clock's frequency: the clock lists the frequency among its
        /// configurable properties (as its table row does).
        /// </summary>
        public static bool CanEditFrequency(ISystemModelContent content)
        {
            return content.CheckValue<IEnumerable<string>>(ResourceSymbols.ConfigurableClockProperties,
                value => value != null && value.Contains(ResourceSymbols.FrequencyInHz.Name));
        }
    }
}
