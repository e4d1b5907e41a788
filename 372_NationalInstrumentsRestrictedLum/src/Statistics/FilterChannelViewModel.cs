/*
 * Adds the filter-type selector and cutoff-frequency box to the configuration pane of a filter
 * statistics channel. A change to either property on the model refreshes the Details column
 * through the base class's description watch list.
 */
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Core.Controls;
using System;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    public class FilterChannelViewModel : StatisticsChannelViewModel
    {
        public FilterChannelViewModel(FilterChannelProducerModel model) : base(model)
        {
            // Both names must match the property-changed names the model raises exactly, or the
            // Details text goes stale after an edit.
            AddDescriptionPropertiesToWatch("CutoffFrequency", "FilterType");
        }

        protected override void CreateChannelSpecificCommandContent(ICommandPresentationContext context)
        {
            // The choices shown come from FilterTypeCommand.GetChoices, which offers only
            // high-pass and low-pass.
            context.AddEnumCommand(new StatisticsCommands.FilterTypeCommand());
            // The range starts at Double.Epsilon, the smallest positive double, so zero and
            // negative cutoffs fall outside it, unlike the block-size box.
            context.Add(new ShellCommandInstance(StatisticsCommands.CutoffFrequencyCommand),
                  new ErrorNumericTextBoxFactory(SolvaNia.Double, NationalInstruments.Controls.Range.Create(Double.Epsilon, Double.MaxValue), 
                  minimumHintText: null, 
                  closeOnEnterKeyOrLoseFocus: false, unitLabel: Unit.Hertz.ToAbbreviation(), 
                  displayFormatter: DoubleValueFormatter.CreateDefault(new MetricUnits(Unit.None))) 
                  { 
                      CreateLabel = true ,
                     IsForConfigurationPane = true
                  });
        }
    }
}
