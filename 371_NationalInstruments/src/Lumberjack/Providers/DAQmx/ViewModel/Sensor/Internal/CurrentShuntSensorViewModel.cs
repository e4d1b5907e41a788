/*
 * Builds the view model for a current shunt sensor model, keeping the inherited range sensor
 * content and then adding an editable shunt resistor value field to the configuration tab.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class CurrentShuntSensorViewModel : RangeSensorViewModel
    {
        public CurrentShuntSensorViewModel(CurrentShuntSensorModel model) : base(model)
        {
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                // The shunt resistor field uses the general error-reporting numeric text box
                // factory, not a range-limited one like the bridge resistance field.
                context.Add(SetShuntResistorValueCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            }
        }
    }
}
