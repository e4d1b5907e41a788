/*
 * Presents an angular pulse encoder scale as one scaling group. ScaleViewModel wraps the model's
 * properties and opens the group. This class picks the four-command layout and adds a single
 * pulses-per-revolution command. PropertiesCausingRefresh is empty, so no model property change
 * asks for this content to be rebuilt.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal sealed class AngularPulseEncoderScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the AngularPulseEncoderScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public AngularPulseEncoderScaleViewModel(ScaleModel model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// CreateCommandContent in ScaleViewModel reads this when it opens the scaling group, so it
        /// controls how the command added below is arranged.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForFourCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // This command brings its own visual factory instead of
            // ControlFactories.ErrorNumericTextBoxFactory, which the numeric scale settings in the
            // other view models use.
            context.Add(SetPulsesPerRevolutionCommand.Instance, SetPulsesPerRevolutionCommand.VisualFactory);
        }
    }
}
