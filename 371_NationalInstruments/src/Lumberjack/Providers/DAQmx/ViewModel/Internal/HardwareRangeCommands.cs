using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new: the range input and range sensor view models name these commands, no file declared them. They set
    // the range input's ElectricalRange through the part's two data models for it (HardwareRangeDataModel,
    // HardwareRangeLockDataModel), in the form of their sibling SetTerminalConfigurationCommand.

    /// <summary>
    /// Chooses the electrical (hardware) range of the selected range inputs: the ranges each of them supports, and the
    /// automatic range where every selected input allows it.
    /// </summary>
    internal sealed class SetElectricalRangeCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetElectricalRangeCommand());

        private SetElectricalRangeCommand()
            : base(RangeInputModel.ElectricalRangeSymbol, HardwareRangeDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetElectricalRange";
            LabelTitle = LocalizedStrings.ElectricalRange;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            var models = this.GetSelectedModels<RangeInputModel>(selection);
            var choices = new List<ChoiceCommandParameterChoice>();
            if (!models.Any())
            {
                return choices;
            }
            if (selection.OfType<RangeInputViewModel>().All(viewModel => viewModel.AllowAutoRange))
            {
                choices.Add(new ChoiceCommandParameterChoice(RangeInputModel.AutoChoiceRange, LocalizedStrings.AutoRange));
            }
            // A range is offered when every selected input supports it.
            var common = models.First().SupportedElectricalRanges.Where(range => models.All(m => m.SupportedElectricalRanges.Contains(range)));
            choices.AddRange(common.Select(range => new ChoiceCommandParameterChoice(range, FormatRange(range))));
            return choices;
        }

        internal static string FormatRange(ValueAndUnit<Range<double>> range) =>
            string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ElectricalRangeFormat, range.Value.Minimum, range.Value.Maximum, range.Unit.ToAbbreviation());
    }

    /// <summary>
    /// Locks the selected range inputs to the automatic range (checked) or back to a hardware range (unchecked).
    /// </summary>
    internal sealed class SetAutoHardwareRangeCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetAutoHardwareRangeCommand());

        private SetAutoHardwareRangeCommand()
            : base(RangeInputModel.ElectricalRangeSymbol, new HardwareRangeLockDataModelCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetAutoHardwareRange";
            LabelTitle = LocalizedStrings.AutoRange;
            SmallImageSource = CommandImages.AutoHardwareRangeImage;
        }
    }
}
