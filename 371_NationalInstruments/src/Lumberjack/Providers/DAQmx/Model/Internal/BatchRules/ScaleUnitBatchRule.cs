using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Helper class to subscribe to the general unit rule handling instead of directly subscribing.
    /// </summary>
    internal abstract class ScaleUnitBatchRule : BatchRule
    {
        /// <summary>
        /// Abstract method to make the subclass type aware of the actual models and properties of the scale model.
        /// These would only be relevant for the sensitivity scale type, but needed to be here as the base class  is needed elsewhere.
        /// </summary>
        /// <param name="propertyName">Input property name.</param>
        /// <param name="scaleModel">The scale model.</param>
        /// <param name="inputModel">Input Model.</param>
        /// <param name="sensorModel">The Sensor Model.</param>
        protected abstract void ExecuteScaleModelRule(string propertyName, ScaleModel scaleModel, InputModel inputModel, RangeSensorModel sensorModel);

        /// <summary>
        /// If the scaling batch rule is enabled, it will execute after the binding and property changed rules.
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
            // We care about the sensor model, input model, or units (via Custom Unit Abbreviation)
            var sensorModel = item.TargetElement as RangeSensorModel;
            // Only one of the three casts can succeed; all three are tested so that a change on
            // any of them can trigger the rule.
            var inputModel = item.TargetElement as InputModel;
            var unitModel = item.TargetElement as UnitModel;
            if (sensorModel == null && inputModel == null && unitModel == null)
            {
                return;
            }

            // If the provided property name does not equal any of the properties we care about, return.
            if (item.PropertyName != nameof(RangeSensorModel.ScaleType)
                && item.PropertyName != nameof(UnitModel.Units)
                && item.PropertyName != nameof(CustomUnitModel.CustomUnitAbbreviation)
                && item.PropertyName != nameof(RangeInputModel.ElectricalUnits))
            {
                return;
            }

            // Anything outside an input channel has no scale to update.
            var channelModel = item.TargetElement.GetFirstAncestorOfType<InputChannelModel>();
            if (channelModel == null)
            {
                return;
            }

            // For all changes, we need to push the change to the sensor model's scale type.
            inputModel = channelModel.InputModel;
            sensorModel = channelModel.SensorModel as RangeSensorModel;
            if (inputModel == null || sensorModel == null)
            {
                return;
            }

            ExecuteScaleModelRule(item.PropertyName, sensorModel.ScaleModel, inputModel, sensorModel);
        }
    }
}
