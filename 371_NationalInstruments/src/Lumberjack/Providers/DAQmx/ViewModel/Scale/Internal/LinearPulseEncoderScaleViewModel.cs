/*
 * Presents a linear pulse encoder scale as a scaling group that holds one distance-per-pulse entry
 * in the four-command layout. The base class builds the nested property view models and opens the
 * group. PropertiesCausingRefresh is empty, so property changes never ask for the content to be
 * rebuilt.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal sealed class LinearPulseEncoderScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the LinearPulseEncoderScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public LinearPulseEncoderScaleViewModel(ScaleModel model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// Read by CreateCommandContent in ScaleViewModel when the scaling group is opened.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForFourCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Distance per pulse is entered through the shared error numeric text box factory,
            // unlike the angular encoder, whose command supplies its own visual factory.
            context.Add(SetDistancePerPulseCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
        }
    }
}
