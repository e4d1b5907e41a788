/*
 * Adds the block-size setting to the configuration pane of a block-based statistics channel, on
 * top of the shared statistics channel UI. It also makes the Details column refresh when the model
 * reports a change to ActualBlocksizeInSeconds.
 */
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    public class BlockChannelViewModel : StatisticsChannelViewModel
    {
        public BlockChannelViewModel(BlockProducerModel model) : base(model)
        {
            // Adds the name to the base class's set of description-triggering properties, so a
            // model change with exactly this name calls UpdateDescription.
            AddDescriptionPropertiesToWatch("ActualBlocksizeInSeconds");
        }

        protected override void CreateChannelSpecificCommandContent(ICommandPresentationContext context)
        {
            // The allowed range runs from Double.MinValue to Double.MaxValue, so this control
            // itself admits zero and negative block sizes.
            context.Add(
                StatisticsCommands.SetBlockSizeCommand.SetParameter(Model),
                new ErrorNumericTextBoxFactory(
                    SolvaNia.Double,
                    NationalInstruments.Controls.Range.Create(Double.MinValue, Double.MaxValue), 
                    minimumHintText: null,
                    closeOnEnterKeyOrLoseFocus: false, 
                    unitLabel: Unit.Seconds.ToAbbreviation(),
                    displayFormatter: DoubleValueFormatter.CreateDefault(
                        new MetricUnits(Unit.None)))
                { 
                    // CreateLabel shows the command's localized LabelTitle next to the box.
                    CreateLabel = true,
                    IsForConfigurationPane = true
                });

        }
    }
}
