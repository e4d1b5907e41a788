using System.ComponentModel.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.UI;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// This view model will be used to manage view changes to the model of: LinearPositionEncoderScaleModel
    /// </summary>
    internal sealed class LinearPositionEncoderScaleViewModel : ScaleViewModel
    {
        public LinearPositionEncoderScaleViewModel(ScaleModel model) : base(model)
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
            // The layout is fixed because the same three commands are always added below.
            get { return ScaleViewLayoutFactory.ForWideZeroChannelAndTimestampCommandLayout; }
        }

        /// <summary>
        /// This code must match up with `LinearPositionEncoderScaleModel.ConfigureScale`.
        /// </summary>
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // The distance command uses the shared value-per-pulse visual, not a visual of its
            // own.
            context.Add(SetDistancePerPulseCommand.Instance, SetValuePerPulsePropertySymbolCommand.VisualFactory);
            // Setting the initial position reuses the initial value visual, so it looks like the
            // other scales.
            context.Add(SetInitialPositionCommand.Instance, SetInitialValueCommand.VisualFactory);
            context.Add(ResetInitialValueCommand.Instance, ResetInitialValueCommand.VisualFactory);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of LinearPositionEncoderScaleViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class LinearPositionEncoderScaleViewModelProvider : ConfigurationViewModelProvider<LinearPositionEncoderScaleModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearPositionEncoderScaleModel model)
        {
            // Exported through MEF so each LinearPositionEncoderScaleModel gets a new view model.
            return new LinearPositionEncoderScaleViewModel(model);
        }
    }
}
