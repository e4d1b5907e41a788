using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class UpdateOutputPropertiesBatchRuleFactory : BatchRuleFactory<UpdateOutputPropertiesBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update Expected Maximum and Minimum of the channel model when following properties are modified::
    /// RangeSensorModel: Owner, PhysicalMinimum, PhysicalMaximum.
    /// </summary>
    internal sealed class UpdateOutputPropertiesBatchRule : BatchRule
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
            var outputModel = item.TargetElement as RangeSensorModel;
            if (outputModel == null)
            {
                return;
            }

            // Owner marks attachment to a channel, so units and both bounds are initialised then.
            if (item.PropertyName != nameof(UnitModel.Owner)
                && item.PropertyName != nameof(RangeSensorModel.PhysicalMinimum)
                && item.PropertyName != nameof(RangeSensorModel.PhysicalMaximum))
            {
                return;
            }

            // Only producer channels receive values from this rule; a range sensor elsewhere is
            // ignored.
            var channelModel = outputModel.GetFirstAncestorOfType<ProducerSubsystemChannel>();
            if (channelModel == null)
            {
                return;
            }

            if (item.PropertyName == nameof(UnitModel.Owner))
            {
                // Uses the unit model's abbreviation, so a custom abbreviation shows in place of
                // the standard unit text.
                channelModel.Units = outputModel.PhysicalUnitModel.UnitAbbreviation;
            }

            if (item.PropertyName == nameof(UnitModel.Owner)
                || item.PropertyName == nameof(RangeSensorModel.PhysicalMinimum)
                || item.PropertyName == nameof(RangeSensorModel.PhysicalMaximum))
            {
                // Both bounds are written together on any trigger, so the channel never holds one
                // new and one stale bound.
                channelModel.ExpectedMinimum = outputModel.PhysicalMinimum;
                channelModel.ExpectedMaximum = outputModel.PhysicalMaximum;
            }
        }
    }
}
