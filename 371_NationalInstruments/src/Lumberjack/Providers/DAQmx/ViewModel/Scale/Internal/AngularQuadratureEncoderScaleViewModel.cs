using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// This view model will be used to manage view changes to the model of: AngularQuadratureEncoderScaleModel
    /// </summary>
    internal sealed class AngularQuadratureEncoderScaleViewModel : ScaleViewModel
    {
        public AngularQuadratureEncoderScaleViewModel(ScaleModel model) : base(model)
        {
        }

        /// <summary>
        /// Returns empty since there are no properties that can cause a refresh on this model.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                return Enumerable.Empty<string>();
            }
        }

        internal override ICommandVisualLayoutFactory LayoutFactory
        {
            // It shares the four-command layout with the linear quadrature scale, yet adds only
            // one command.
            get { return ScaleViewLayoutFactory.ForFourCommandLayout; }
        }

        /// <summary>
        /// This code must match up with `AngularQuadratureEncoderScaleModel.ConfigureScale`.
        /// </summary>
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Only pulses per revolution is shown, with no initial angle or reset commands.
            context.Add(SetPulsesPerRevolutionCommand.Instance, SetPulsesPerRevolutionCommand.VisualFactory);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of AngularQuadratureEncoderScaleViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class AngularQuadratureEncoderScaleViewModelProvider : ConfigurationViewModelProvider<AngularQuadratureEncoderScaleModel>
    {
        protected override ConfigurationViewModel CreateViewModel(AngularQuadratureEncoderScaleModel model)
        {
            // Exported through MEF so each AngularQuadratureEncoderScaleModel gets a new view
            // model.
            return new AngularQuadratureEncoderScaleViewModel(model);
        }
    }
}
