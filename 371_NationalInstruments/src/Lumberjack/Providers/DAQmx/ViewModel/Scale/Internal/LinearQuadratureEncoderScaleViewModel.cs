using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// This view model will be used to manage view changes to the model of: LinearQuadratureEncoderScaleModel
    /// </summary>
    internal sealed class LinearQuadratureEncoderScaleViewModel : ScaleViewModel
    {
        public LinearQuadratureEncoderScaleViewModel(ScaleModel model) : base(model)
        {
        }

        internal override ICommandVisualLayoutFactory LayoutFactory
        {
            // The quadrature layout differs from the position encoder layout, even though only one
            // command is added below.
            get { return ScaleViewLayoutFactory.ForFourCommandLayout; }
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

        /// <summary>
        /// This code must match up with `LinearQuadratureEncoderScaleModel.ConfigureScale`.
        /// </summary>
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Quadrature scaling shows only distance per pulse, with no initial value or reset
            // commands.
            context.Add(SetDistancePerPulseCommand.Instance, SetValuePerPulsePropertySymbolCommand.VisualFactory);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of LinearQuadratureEncoderScaleViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class LinearQuadratureEncoderScaleViewModelProvider : ConfigurationViewModelProvider<LinearQuadratureEncoderScaleModel>
    {
        protected override ConfigurationViewModel CreateViewModel(LinearQuadratureEncoderScaleModel model)
        {
            // Exported through MEF so each LinearQuadratureEncoderScaleModel gets a new view
            // model.
            return new LinearQuadratureEncoderScaleViewModel(model);
        }
    }
}
