using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Output.Internal
{
    /// <summary>
    /// This view model works with the NullOutputModel.The root node use this as output, so there will be no options available.
    /// </summary>
    internal class NullOutputViewModel : OutputViewModel
    {
        /// <summary>
        /// Private, so the only instance built over NullOutputModel.Instance is the shared Instance
        /// below.
        /// </summary>
        private NullOutputViewModel() : base(NullOutputModel.Instance)
        {
        }

        public NullOutputViewModel(object model) : base(model)
        {
        }

        /// <summary>
        /// Every NullOutputModel maps to this one shared instance, so it must hold no state tied to
        /// a single model.
        /// </summary>
        public static readonly OutputViewModel Instance = new NullOutputViewModel();

        public override IUnits GenerationUnits
        {
            // The null output generates nothing, so its units are Undefined.
            get { return UnitsFactory.CreateMetricUnits(Unit.None); }
        }

        /// <summary>
        /// Left empty on purpose, so the popup offers no live value editor.
        /// </summary>
        public override void CreatePopupLiveValueContent(ICommandPresentationContext context)
        {
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of NullOutputViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class NullOutputViewModelProvider : ConfigurationViewModelProvider<NullOutputModel>
    {
        protected override ConfigurationViewModel CreateViewModel(NullOutputModel model)
        {
            return NullOutputViewModel.Instance;
        }
    }
}
