/*
 * Checks a channel's electrical range again when a property that affects it changes. Execute lets
 * the changed element report which properties matter, then climbs to the owning input channel to
 * get its range input and range sensor. It matches units for RTD and thermocouple sensors and
 * replaces a range that the input no longer supports. Finally it passes the input's maximum
 * electrical range to the sensor.
 */
using System;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class PossibleElectricalRangeBatchRuleFactory : BatchRuleFactory<PossibleElectricalRangeBatchRule>
    {
    }

    internal class PossibleElectricalRangeBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            IElectricalRangeUpdatingPropertyOwner electricalRangeUpdatingPropertyOwner;
            if ((electricalRangeUpdatingPropertyOwner = item.TargetElement as IElectricalRangeUpdatingPropertyOwner) == null)
            {
                return;
            }
            // The changed element itself supplies the list of property names that affect the
            // range.
            if (!electricalRangeUpdatingPropertyOwner.PropertiesThatAffectElectricalRange.Contains(item.PropertyName))
            {
                return;
            }
            InputChannelModel inputChannelModel = item.TargetElement.GetFirstAncestorOfType<InputChannelModel>();
            InputModel inputModel;
            if (inputChannelModel == null)
            {
                inputModel = null;
            }
            else
            {
                inputModel = inputChannelModel.InputModel;
            }
            SensorModel sensorModel;
            if (inputChannelModel == null)
            {
                sensorModel = null;
            }
            else
            {
                sensorModel = inputChannelModel.SensorModel;
            }
            RangeSensorModel rangeSensorModel = sensorModel as RangeSensorModel;
            RangeInputModel rangeInputModel;
            // A NullInputModel is excluded even if it is a range input, and both a range input and
            // a range sensor are required.
            if ((rangeInputModel = inputModel as RangeInputModel) == null || inputModel is NullInputModel || rangeSensorModel == null)
            {
                return;
            }
            if (rangeSensorModel is RtdSensorModel || rangeSensorModel is ThermocoupleSensorModel)
            {
                rangeInputModel.ElectricalUnits = rangeSensorModel.PhysicalUnits;
            }
            this.SetAutoRangeIfNeeded(rangeInputModel, item);
            // This runs after the range fix-up, so the sensor receives whatever
            // GetMaximumElectricalRange reports after any replacement.
            rangeSensorModel.UpdateMaximumElectricalRange(rangeInputModel.GetMaximumElectricalRange());
        }

        private void SetAutoRangeIfNeeded(RangeInputModel inputModel, TransactionItem item)
        {
            // The auto choice is kept as it is, and so is any range in the supported list.
            if (inputModel.ElectricalRange.Equals(RangeInputModel.AutoChoiceRange))
            {
                return;
            }
            if (inputModel.SupportedElectricalRanges.Contains(inputModel.ElectricalRange))
            {
                return;
            }
            // Picks the supported range with the largest span: among ±0.1, ±1 and ±10 the spans
            // are 0.2, 2 and 20, so ±10 is chosen.
            ValueAndUnit<Range<double>> widestRange = EnumerableHelper.MaxByOrDefault<ValueAndUnit<Range<double>>, double>(inputModel.SupportedElectricalRanges, (ValueAndUnit<Range<double>> range) => range.Value.Maximum - range.Value.Minimum);
            inputModel.ElectricalRange = widestRange;
        }
    }
}
