/*
 * Builds the view model for a voltage sensor model, keeping the inherited range sensor content and
 * then adding a coupling selector to the configuration tab.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class VoltageSensorViewModel : RangeSensorViewModel
    {
        public VoltageSensorViewModel(VoltageSensorModel model) : base(model)
        {
        }

        private VoltageSensorModel Model => base.Model as VoltageSensorModel;

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                // Coupling is offered as an enum command, so its choices come from the command's
                // enum values.
                context.AddEnumCommand(SetCouplingCommand.Instance);
            }
        }
    }
}
