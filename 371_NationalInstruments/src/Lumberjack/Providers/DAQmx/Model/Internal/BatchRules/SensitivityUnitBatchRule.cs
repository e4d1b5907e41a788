using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class SensitivityUnitBatchRuleFactory : BatchRuleFactory<SensitivityUnitBatchRule>
    {
    }

    /// <summary>
    /// Rule to automatically update ScaleUnits when any of the below properties get modified:
    /// InputModel: physicalunits, electricalunits
    /// Scale: Scaletype.
    /// </summary>
    internal sealed class SensitivityUnitBatchRule : ScaleUnitBatchRule
    {
        /// <summary>
        /// For Sensitivity we set the units based on the ratiometric formula provided in the sensitivity
        /// scale classes.
        /// </summary>
        /// <param name="propertyName">Input property name.</param>
        /// <param name="scaleModel">The scale model.</param>
        /// <param name="inputModel">Input Model.</param>
        /// <param name="sensorModel">The Sensor Model.</param>
        protected override void ExecuteScaleModelRule(string propertyName, ScaleModel scaleModel, InputModel inputModel, RangeSensorModel sensorModel)
        {
            // Only apply scaled unit update if sensitivity scale type is selected
            var sensivityScaleProperty = scaleModel.GetSelfAndDescendantsBreadthFirst()
                .OfType<SensitivityScalePropertyModel>()
                .FirstOrDefault();

            if (sensivityScaleProperty == null)
            {
                return;
            }

            // Only range inputs have electrical units to form the ratio.
            var inputRangeModel = inputModel as RangeInputModel;
            if (inputRangeModel == null)
            {
                return;
            }

            // The unit is electrical per physical, so volts with a physical unit of g produce a
            // ratio abbreviation such as volts per g, which tracks both units.
            sensivityScaleProperty.Unit =
                inputRangeModel.ElectricalUnits.ToRatiometricAbbreviation(sensorModel.PhysicalUnitModel);
        }
    }
}
