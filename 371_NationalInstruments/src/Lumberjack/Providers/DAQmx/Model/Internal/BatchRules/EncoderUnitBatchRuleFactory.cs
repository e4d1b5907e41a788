/*
 * Reacts when the property named by UnitModel.UnitsName changes on any ConfigurationModel. The
 * rule finds the enclosing InputChannelModel and copies its range sensor's PhysicalUnits into its
 * encoder input model's ElectricalUnits. The copy happens only when the channel, an
 * EncoderInputModel and a RangeSensorModel are all present.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class EncoderUnitBatchRuleFactory : BatchRuleFactory<EncoderUnitBatchRule>
    {
    }

    internal class EncoderUnitBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            ConfigurationModel configurationModel = item.TargetElement as ConfigurationModel;
            if (configurationModel == null)
            {
                return;
            }

            // This batch rule sets the encoder unit to the sensor's physical unit for encoder types
            // other than position encoders.
            if (item.PropertyName != UnitModel.UnitsName)
            {
                return;
            }

            // Both lookups below use null-conditionals, so a missing channel leaves all three
            // variables null and the single check after them ends the rule.
            InputChannelModel inputChannel = configurationModel.GetFirstAncestorOfType<InputChannelModel>();
            EncoderInputModel inputModel = inputChannel?.InputModel as EncoderInputModel;
            RangeSensorModel sensorModel = inputChannel?.SensorModel as RangeSensorModel;

            if (inputChannel == null || inputModel == null || sensorModel == null)
            {
                return;
            }

            // Position encoders keep their own ElectricalUnits.
            if (inputModel is PositionEncoderInputModel)
            {
                return;
            }

            inputModel.ElectricalUnits = sensorModel.PhysicalUnits;
        }
    }
}
