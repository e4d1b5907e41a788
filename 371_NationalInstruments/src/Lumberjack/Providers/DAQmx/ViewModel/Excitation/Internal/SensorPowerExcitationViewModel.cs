/*
 * Builds excitation commands for sensor-power models using their own source and value commands. It
 * replaces the base CreateCommandContent entirely, so ShowExcitationSource and the external
 * numeric entry have no effect here. It still inherits the base refresh list, which includes
 * ExcitationSource.
 */
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Excitation.Internal
{
    internal sealed class SensorPowerExcitationViewModel : ExcitationApiViewModel
    {
        public SensorPowerExcitationViewModel(SensorPowerExcitationModel model) : base(model)
        {
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddContentBuilder(
                SelectionContextDialogGroupIdentifier.CommandSection,
                LocalizedStrings.ConfigurationTabName))
            {
                context.AddEnumCommand(SetSensorPowerExcitationSourceCommand.Instance);
                // Any source other than Internal, including External, shows only the source
                // selector. Because the return is inside the using block, the builder is still
                // disposed.
                if (Model.ExcitationSource != ExcitationSource.Internal)
                {
                    return;
                }

                // SensorPowerInstance is used here in place of the Instance used by the base
                // class.
                context.AddEnumCommand(SetInternalExcitationValueCommand.SensorPowerInstance);
            }
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class SensorPowerExcitationViewModelProvider : ConfigurationViewModelProvider<SensorPowerExcitationModel>
    {
        protected override ConfigurationViewModel CreateViewModel(SensorPowerExcitationModel model) => new SensorPowerExcitationViewModel(model);
    }
}
