using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Services;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    // Represents a rule executed after the CalibrationRequestOperation property of a ScaleModel has been
    // changed. The rule updates the CalibrationState of the scale to match the requested operation.
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class UpdateCalibrationStateBatchRuleFactory : BatchRuleFactory<UpdateCalibrationStateBatchRule>
    {
    }

    /// <summary>
    /// Runs whenever a transaction changes a ScaleModel's CalibrationRequestOperation; other
    /// targets and properties are ignored.
    /// </summary>
    internal sealed class UpdateCalibrationStateBatchRule : BatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            ScaleModel scaleModel = item.TargetElement as ScaleModel;
            if (scaleModel == null)
            {
                return;
            }

            if (item.PropertyName != nameof(scaleModel.CalibrationRequestOperation))
            {
                return;
            }
            
            // Calibrate the channel unless the calibration sub-state is Restore to Exact Calibration, in which case set the state so
            // the channel is not calibrated.
            bool calibrated = scaleModel.CalibrationRequestOperation != CalibrationRequestOperation.RestoreToExactCalibration;
            // Every requested operation except RestoreToExactCalibration leaves the scale
            // Calibrated, so a newly added sub-state counts as calibrated unless it is listed
            // here.
            scaleModel.CalibrationState = calibrated ? CalibrationState.Calibrated : CalibrationState.NotCalibrated;
        }
    }
}
