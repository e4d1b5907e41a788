using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class UnscaledOutputBatchRuleFactory : BatchRuleFactory<UnscaledOutputBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update unscaled output when the following properties are modified:
    /// ChannelModel: FullName, Available, Configured, Disabled, Source, Units
    /// RangeInputModel: ElectricalUnits, ElectricalRange
    /// </summary>
    internal class UnscaledOutputBatchRule : BatchRule
    {
        /// <summary>
        /// Ensures rule only executes after property changes.
        /// </summary>
        /// <param name="context">A <see cref="IRuleInitializeContext"/> used to initialize the batch rule.</param>
        /// <returns>A <see cref="ModelBatchRuleExecuteLevels"/>.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.ModelValidation;
        }

        /// <summary>
        /// Executes the batch rule for a given transaction item.
        /// </summary>
        /// <param name="item">The <see cref="TransactionItem"/> being processed by the rule.</param>
        /// <param name="context">A <see cref="IRuleExecuteContext"/> that provides information on the levels that are being validated and the stage in which the stage was initialized.</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Targets are either a channel or a range input; any other element is ignored.
            var channelModel = item.TargetElement as SubsystemChannel;
            var ai = item.TargetElement as RangeInputModel;

            if (!(channelModel is IChannelModel) && ai == null)
            {
                return;
            }

            // Unscaled outputs hang off the owning channel adapter; no adapter or an empty list
            // means nothing to mirror.
            var unscaledOutputs = item.TargetElement
                .GetFirstAncestorOfType<ChannelAdapter>()?
                .UnscaledOutputs;

            if (unscaledOutputs == null || !unscaledOutputs.Any())
            {
                return;
            }

            // Each unscaled output mirrors the matching channel property, so the raw signal stays
            // in step with the channel's name, state and source.
            foreach (var unscaledOutput in unscaledOutputs)
            {
                if (channelModel != null)
                {
                    if (item.PropertyName == nameof(SubsystemChannel.FullName))
                    {
                        unscaledOutput.UpdateUserAlias(channelModel.FullName);
                    }
                    else if (item.PropertyName == nameof(SubsystemChannel.Available))
                    {
                        unscaledOutput.Available = channelModel.Available;
                    }
                    else if (item.PropertyName == nameof(SubsystemChannel.Configured))
                    {
                        unscaledOutput.Configured = channelModel.Configured;
                    }
                    else if (item.PropertyName == nameof(SubsystemChannel.Disabled))
                    {
                        unscaledOutput.Disabled = channelModel.Disabled;
                    }
                    else if (item.PropertyName == nameof(SubsystemChannel.Source))
                    {
                        unscaledOutput.Source = channelModel.Source;
                    }
                    else if (item.PropertyName == nameof(SubsystemChannel.Units)
                        && channelModel is OutputChannelModel)
                    {
                        unscaledOutput.Units = channelModel.Units;
                    }
                }
                else if (ai != null)
                {
                    // A range change also rewrites the units so that the raw output stays in step
                    // with the hardware electrical unit.
                    if (item.PropertyName == nameof(RangeInputModel.ElectricalUnits)
                        || item.PropertyName == nameof(RangeInputModel.ElectricalRange))
                    {
                        unscaledOutput.Units = ai.ElectricalUnits.ToAbbreviation();
                    }
                }
            }
        }
    }
}
