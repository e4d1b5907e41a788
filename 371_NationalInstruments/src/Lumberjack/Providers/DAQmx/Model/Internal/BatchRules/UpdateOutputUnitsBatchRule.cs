using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class UpdateOutputUnitsBatchRuleFactory : BatchRuleFactory<UpdateOutputUnitsBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update the unit of the channel model when the unit of the physical sensor/control model is updated
    /// when the following properties are modified:
    /// UnitModel: units, custom unit abbreviation.
    /// </summary>
    internal sealed class UpdateOutputUnitsBatchRule : BatchRule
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
            var unitModel = item.TargetElement as UnitModel;
            if (unitModel == null)
            {
                return;
            }

            // Both are watched because the shown abbreviation depends on the selected unit and on
            // custom text.
            if (item.PropertyName != nameof(UnitModel.Units)
                && item.PropertyName != nameof(CustomUnitModel.CustomUnitAbbreviation))
            {
                return;
            }

            // Units only flow into producer channels; unit models under other elements are
            // ignored.
            var channelModel = unitModel.GetFirstAncestorOfType<ProducerSubsystemChannel>();
            if (channelModel == null)
            {
                return;
            }

            channelModel.Units = unitModel.UnitAbbreviation;
        }
    }
}
