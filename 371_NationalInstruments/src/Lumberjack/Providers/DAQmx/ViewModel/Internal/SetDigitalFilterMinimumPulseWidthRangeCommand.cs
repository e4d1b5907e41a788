/*
 * Defines a choice command that picks the digital filter minimum pulse width range on the selected
 * filters. GetChoices takes each selected DigitalFilterModel's supported custom ranges and turns
 * them into choices with CreateChoices, labelling each one through GetLabel. The command carries
 * the filter-enabled behavior and is shared through a lazily built instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetDigitalFilterMinimumPulseWidthRangeCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private SetDigitalFilterMinimumPulseWidthRangeCommand() : base(DigitalFilterModel.DigitalFilterMinimumPulseWidthRangeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetDigitalFilterMinimumPulseWidthRangeCommand";
            LabelTitle = LocalizedStrings.DigitalFilterMinimumPulseWidthRange;
            AddBehavior(new DigitalFilterEnabledBehavior());
        }

        /// <summary>
        /// One set of supported ranges is taken per selected filter. How the sets from several
        /// filters are combined into one list is left to CreateChoices.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this.GetSelectedModels<DigitalFilterModel>(selection)
                       .Select(m => m.SupportedCustomDigitalFilterMinimumPulseWidthRanges)
                       .CreateChoices(x => GetLabel(x));
        }

        private static string GetLabel(ValueAndUnit<NationalInstruments.Controls.Range<double>> range)
        {
            // Every choice label comes from FormatForDisplayWithUnits applied to this
            // three-placeholder pattern, so all entries in the list share one layout.
            return range.FormatForDisplayWithUnits("{0} / {1} {2}");
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetDigitalFilterMinimumPulseWidthRangeCommand());
    }
}
