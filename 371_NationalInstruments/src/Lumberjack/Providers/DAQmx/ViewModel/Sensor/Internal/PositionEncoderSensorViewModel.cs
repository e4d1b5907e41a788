/*
 * Holds both the view model for a position encoder sensor and its MEF-exported provider. The view
 * model reuses RangeSensorViewModel's content and adds a Z value numeric box to the configuration
 * tab's additional settings. The provider, AngularPositionEncoderSensorViewModelProvider, is keyed
 * to PositionEncoderSensorModel and builds this view model on each call.
 */
using System.ComponentModel.Composition;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Core.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
    internal sealed class PositionEncoderSensorViewModel : RangeSensorViewModel
    {
        public PositionEncoderSensorViewModel(PositionEncoderSensorModel model)
            : base(model) { }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The inherited range, unit and scale commands are added before the Z value box.
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.ConfigurationPaneAdditionalSettingsDistributed,
                LocalizedStrings.ConfigurationTabName))
            {
                context.Add(SetZValueCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            }
        }
    }

    [Export(typeof(IConfigurationViewModelProvider))]
    internal sealed class AngularPositionEncoderSensorViewModelProvider : ConfigurationViewModelProvider<PositionEncoderSensorModel>
    {
        protected override ConfigurationViewModel CreateViewModel(PositionEncoderSensorModel model)
        {
            return new PositionEncoderSensorViewModel(model);
        }
    }
}
