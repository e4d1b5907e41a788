/*
 * Builds the view model for a thermocouple sensor model, keeping the inherited range sensor
 * content and then adding a thermocouple type selector to the configuration tab.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class ThermocoupleSensorViewModel : RangeSensorViewModel
    {
        public ThermocoupleSensorViewModel(ThermocoupleSensorModel model) : base(model)
        {
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                // The type selector is an enum command, so its choices come from the command's
                // enum values.
                context.AddEnumCommand(SetThermocoupleTypeCommand.Instance);
            }
        }
    }
}
