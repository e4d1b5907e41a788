using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// A rule that is executed when the physical unit is modified.
    /// This rule looks at the new physical unit and updates the Minimum and Maximum properties of the range sensor or scale.
    /// </summary>
    public class PhysicalUnitBatchRule : BatchRule
    {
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
            // The conversion is gated by a feature flag; with it off, a unit change leaves sensor
            // and scale values in the old unit's numbers.
            if (!Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsValueScalingOnUnitChangeEnabled)
            {
                return;
            }

            // Only standard units carry a converter; custom unit models are skipped here.
            var unitModel = item.TargetElement as StandardUnitModel;
            if (unitModel == null)
            {
                return;
            }

            // Only look at Units change.
            if (item.PropertyName != nameof(UnitModel.Units))
            {
                return;
            }
            // Both a range sensor and its scale are needed, because the converted values live on
            // them.
            var sensorModel = item.TargetElement.GetFirstAncestorOfType<InputChannelModel>()?.SensorModel as RangeSensorModel;
            var scaleModel = sensorModel?.ScaleModel;
            if (sensorModel == null || scaleModel == null)
            {
                return;
            }

            // Old and new values come only from property-expression items; any other item type is
            // ignored.
            var transaction = item as PropertyExpressionTransactionItem;
            if (transaction?.OldValue == null || transaction?.NewValue == null)
            {
                return;
            }
            var oldUnit = (Unit)transaction.OldValue;
            var newUnit = (Unit)transaction.NewValue;
            // Unit.None has no conversion, so a change to or from it keeps the stored numbers
            // unchanged.
            if (oldUnit == Unit.None || newUnit == Unit.None)
            {
                return;
            }
            // The action closes over the old and new units and is applied to each stored value,
            // for example a change from one unit to another of the same quantity rescales every
            // minimum, maximum and array element.
            var updateValueAction = new UpdateValueAction((value) =>
            {
                return unitModel.UnitConverter.Convert(oldUnit, newUnit, value);
            });

            // Sensor model needs to be updated for both single points and arrays.
            sensorModel.UpdateValuesOnPhysicalUnitChanged(updateValueAction);

            // Scale model is only recalculated when the base unit stays the same.
            var oldUnitB = oldUnit.GetBaseUnits();
            // Different base units mean a different quantity, so converting scale coefficients
            // would give meaningless numbers; only the sensor values are converted then.
            var newUnitB = newUnit.GetBaseUnits();
            if (oldUnitB == newUnitB)
            {
                sensorModel.ScaleModel.UpdateValuesForPhysicalUnitChanged(updateValueAction);
            }
        }
    }
}
