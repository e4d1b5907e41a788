using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class UpdateInputPropertiesBatchRuleFactory : BatchRuleFactory<UpdateInputPropertiesBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update channel specification when the following properties are modified:
    /// AnalogOutputModel: Owner, Maximum, Minimum.
    /// </summary>
    internal sealed class UpdateInputPropertiesBatchRule : BatchRule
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
            var rangeInput = item.TargetElement as Output.AnalogOutputModel;
            if (rangeInput == null)
            {
                return;
            }

            // An Owner change means the model was just attached, so all three values are copied in
            // one pass; later only the edited bound is copied.
            if (item.PropertyName != nameof(UnitModel.Owner)
                && item.PropertyName != nameof(Output.AnalogOutputModel.Maximum)
                && item.PropertyName != nameof(Output.AnalogOutputModel.Minimum))
            {
                return;
            }

            // Without a channel ancestor there is nowhere to copy the values, so the change is
            // dropped.
            var channel = rangeInput.GetFirstAncestorOfType<SubsystemChannel>();
            if (channel == null)
            {
                return;
            }

            if (item.PropertyName == nameof(UnitModel.Owner))
            {
                // Units are copied only on attach; later unit edits on this model are not handled
                // by this rule.
                channel.Units = rangeInput.Units.ToAbbreviation();
            }

            if (item.PropertyName == nameof(UnitModel.Owner)
                || item.PropertyName == nameof(Output.AnalogOutputModel.Maximum))
            {
                // Expected bounds track the output's range so that displays scale to what can be
                // driven.
                channel.ExpectedMaximum = rangeInput.Maximum;
            }

            if (item.PropertyName == nameof(UnitModel.Owner)
                || item.PropertyName == nameof(Output.AnalogOutputModel.Minimum))
            {
                channel.ExpectedMinimum = rangeInput.Minimum;
            }
        }
    }
}
