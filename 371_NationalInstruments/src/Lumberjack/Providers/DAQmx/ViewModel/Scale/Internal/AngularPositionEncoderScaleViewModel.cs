using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.UI;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// This view model will be used to manage view changes to the model of: AngularPositionEncoderScaleModel
    /// </summary>
    internal sealed class AngularPositionEncoderScaleViewModel : ScaleViewModel
    {
        public AngularPositionEncoderScaleViewModel(ScaleModel model) : base(model)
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
            // The layout is fixed because this view model always shows the same three commands.
            get { return ScaleViewLayoutFactory.ForWideZeroChannelAndTimestampCommandLayout; }
        }

        /// <summary>
        /// This code must match up with `AngularPositionEncoderScaleModel.ConfigureScale`.
        /// </summary>
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Pulses per revolution is the angular counterpart of the linear distance per pulse.
            context.Add(SetPulsesPerRevolutionCommand.Instance, SetPulsesPerRevolutionCommand.VisualFactory);
            // The initial angle reuses the generic initial value visual.
            context.Add(SetInitialAngleCommand.Instance, SetInitialValueCommand.VisualFactory);
            context.Add(ResetInitialValueCommand.Instance, ResetInitialValueCommand.VisualFactory);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of AngularPositionEncoderScaleViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class AngularPositionEncoderScaleViewModelProvider : ConfigurationViewModelProvider<AngularPositionEncoderScaleModel>
    {
        protected override ConfigurationViewModel CreateViewModel(AngularPositionEncoderScaleModel model)
        {
            // Exported through MEF so each AngularPositionEncoderScaleModel gets a new view model.
            return new AngularPositionEncoderScaleViewModel(model);
        }
    }
}
