using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// This view model will handle all view related changes for the model of: digital line/channel outputs.
    /// </summary>
    internal class DigitalLineOutputViewModel : OutputViewModel
    {
        /// <summary>
        /// The model is taken as an object, so any digital line or channel output model can be
        /// wrapped.
        /// </summary>
        public DigitalLineOutputViewModel(object model) : base(model)
        {
        }

        public override IUnits GenerationUnits
        {
            // Digital lines carry on or off states, not measured quantities, so their units are
            // Undefined.
            get { return UnitsFactory.CreateMetricUnits(Unit.None); }
        }

        public override void CreatePopupLiveValueContent(ICommandPresentationContext context)
        {
            // The live value is chosen from an enum list rather than typed as a number.
            context.AddEnumCommand(SetOutputValueEnumCommand.Instance);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of DigitalLineOutputViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class DigitalLineOutputViewModelProvider : ConfigurationViewModelProvider<DigitalLineOutputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(DigitalLineOutputModel model)
        {
            // A new view model is created for each DigitalLineOutputModel.
            return new DigitalLineOutputViewModel(model);
        }
    }
}
