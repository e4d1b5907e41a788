/*
 * Builds the configuration commands for a powered sensor, where a power configuration setting
 * controls whether the power type and value editors appear. This class derives from
 * ExcitationViewModel directly, so none of the excitation source logic applies here. Only
 * SensorPowerConfiguration is listed for refresh because it is the only value that changes which
 * commands are shown.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class PoweredSensorApiViewModel : ExcitationViewModel
    {
        private new PoweredSensorApiModel Model => base.Model as PoweredSensorApiModel;

        public PoweredSensorApiViewModel(PoweredSensorApiModel model) : base(model)
        {
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddContentBuilder(
                SelectionContextDialogGroupIdentifier.CommandSection,
                LocalizedStrings.ConfigurationTabName))
            {
                context.AddEnumCommand(SetSensorPowerConfigurationCommand.Instance);

                // The early return happens inside the using block, so the content builder is still
                // disposed. Only the configuration selector stays visible.
                if (Model.SensorPowerConfiguration == SensorPowerConfiguration.Disabled)
                {
                    return;
                }

                context.AddEnumCommand(SetSensorPowerTypeCommand.Instance);
                // The power value takes free numeric entry in a text box that can show errors,
                // rather than a fixed list of choices.
                context.Add(SetSensorPowerValueCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            }
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                yield return nameof(SensorPowerConfiguration);
            }
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class PoweredSensorApiViewModelProvider : ConfigurationViewModelProvider<PoweredSensorApiModel>
    {
        protected override ConfigurationViewModel CreateViewModel(PoweredSensorApiModel model) => new PoweredSensorApiViewModel(model);
    }
}
