using System.Linq;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class LinearSlopeUnitBatchRuleFactory : BatchRuleFactory<LinearSlopeUnitBatchRule>
    {
    }

    /// <summary>
    /// This rule updates the scale's slope unit based on the sensor's physical unit and the
    /// electrical units of the input model.
    /// </summary>
    internal sealed class LinearSlopeUnitBatchRule : ScaleUnitBatchRule
    {
        protected override void ExecuteScaleModelRule(string propertyName, ScaleModel scaleModel, InputModel inputModel, RangeSensorModel sensorModel)
        {
            // Scales without a slope property are left as they are.
            SlopeScalePropertyModel slope = scaleModel.GetChildElements().OfType<SlopeScalePropertyModel>().FirstOrDefault();
            if (slope == null)
            {
                return;
            }

            // if applicable, change unit of "slope" property
            RangeInputModel ranges = inputModel as RangeInputModel;
            // Only range inputs carry electrical units, and these are needed to build the slope
            // unit.
            if (ranges == null)
            {
                return;
            }
            // The slope unit is the sensor's physical unit per electrical unit, so it changes
            // whenever either unit changes.
            slope.Unit = sensorModel.PhysicalUnitModel.ToRatiometricAbbreviation(ranges.ElectricalUnits);
        }
    }
}
