/*
 * Initializes a range sensor's limits once both SensorClass and PhysicalMeasurement are set on an
 * InputChannelModel, and runs whenever either of them changes. The steps run in order: push the
 * input model's maximum electrical range to the sensor, replace infinite physical limits with
 * PossiblePhysicalRange bounds, and give velocity encoders symmetric limits derived from their
 * maximum pulse frequency. A voltage sensor's Coupling is finally reset to a supported value.
 */
using System;
using System.Linq;

using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class InitializePropertiesBatchRuleFactory : BatchRuleFactory<InitializePropertiesBatchRule>
    {
    }

    internal class InitializePropertiesBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            InputChannelModel inputChannel = item.TargetElement as InputChannelModel;
            if (inputChannel == null)
            {
                return;
            }

            if (item.PropertyName != nameof(inputChannel.SensorClass) && item.PropertyName != nameof(inputChannel.PhysicalMeasurement))
            {
                return;
            }

            // Either property still NotSet means the channel is only partly chosen, so nothing is
            // initialized.
            if (inputChannel.SensorClass == SensorClass.NotSet || 
                inputChannel.PhysicalMeasurement == PhysicalMeasurement.NotSet)
            {
                return;
            }

            // set PhysicalMaximum/PhysicalMinimum appropriately
            RangeSensorModel rangeSensorModel = inputChannel.SensorModel as RangeSensorModel;
            if (rangeSensorModel == null)
            {
                return;
            }

            RangeInputModel rangeInputModel = inputChannel.InputModel as RangeInputModel;
            // NullInputModel is excluded, so such channels keep the sensor's current electrical
            // range.
            if (rangeInputModel != null && !(rangeInputModel is NullInputModel))
            {
                rangeSensorModel.UpdateMaximumElectricalRange(rangeInputModel.GetMaximumElectricalRange());
            }

            // these methods (below) set the physical limits to use all PossiblePhysicalRange
            if (rangeSensorModel.PhysicalMaximum == double.PositiveInfinity)
            {
                // Only an infinite limit counts as unset. A finite limit already chosen is left as
                // it is.
                rangeSensorModel.PhysicalMaximum = rangeSensorModel.PossiblePhysicalRange.Maximum;
            }
            if (rangeSensorModel.PhysicalMinimum == double.NegativeInfinity)
            {
                rangeSensorModel.PhysicalMinimum = rangeSensorModel.PossiblePhysicalRange.Minimum;
            }

            // Angular velocity encoder types
            AngularVelocityEncoderSensorModel angularVelEncoderSensor = inputChannel.SensorModel as AngularVelocityEncoderSensorModel;
            if (angularVelEncoderSensor != null)
            {
                // The velocity branches run after the infinity check, so they overwrite whatever
                // limits it set. The mediator must implement IAngularEncoderConfigurationMediator,
                // because the cast throws otherwise.
                IAngularEncoderConfigurationMediator mediator = (IAngularEncoderConfigurationMediator)angularVelEncoderSensor.ConfigurationMediator;

                // convert pulse frequency to RPM first
                double maxRPM = mediator.FrequencyRange.Max() / mediator.PulsesPerRevolution * 60;
                angularVelEncoderSensor.PhysicalMaximum = AngularVelocityUnitConverter.Instance.Convert(Unit.RevolutionsPerMinute, angularVelEncoderSensor.ConfigurationMediator.PhysicalUnits, maxRPM);
                // The lower limit mirrors the upper one, so a 600 maximum gives -600 and both
                // directions of rotation are covered.
                angularVelEncoderSensor.PhysicalMinimum = -1 * angularVelEncoderSensor.PhysicalMaximum;
            }

            // Linear Velocity encoder types
            LinearVelocityEncoderSensorModel linVelEncoderSensor = inputChannel.SensorModel as LinearVelocityEncoderSensorModel;
            if (linVelEncoderSensor != null)
            {
                ILinearEncoderConfigurationMediator mediator = (ILinearEncoderConfigurationMediator)linVelEncoderSensor.ConfigurationMediator;
                double maxValue = mediator.FrequencyRange.Max();
                // For example, a top frequency of 500 and a DistancePerPulse of 0.01 give a
                // maximum of 5 and a minimum of -5.
                linVelEncoderSensor.PhysicalMaximum = maxValue * mediator.DistancePerPulse;
                linVelEncoderSensor.PhysicalMinimum = -1*linVelEncoderSensor.PhysicalMaximum;
            }

            // The as casts give null when rangeInputModel is null or of another type, and the
            // coupling check is then skipped.
            var voltInputModel = rangeInputModel as VoltageInputModel;
            var voltSensorModel = rangeSensorModel as VoltageSensorModel;
            if (voltInputModel != null && voltSensorModel != null)
            {
                if (!voltInputModel.SupportedCouplings.Contains(voltSensorModel.Coupling))
                {
                    // SupportedCouplings must be non-empty here, since First throws on an empty
                    // sequence.
                    voltSensorModel.Coupling = voltInputModel.SupportedCouplings.First();
                }
            }
        }
    }
}
