/*
 * Presents an inverse linear scale with four commands in the zero-channel-and-timestamp layout: a
 * sensitivity entry, a y-intercept entry, a zero-channel calibration button and its calibrated
 * timestamp. The calibration details list gains the model's zero calibration entry only once the
 * y-intercept exists and carries a valid last zero-channel timestamp. ScaleViewModel names the
 * properties (LastZeroChannelTimestamp, YIntercept, Units) whose changes should make consumers
 * read that list again.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal class InverseLinearScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the InverseLinearScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public InverseLinearScaleViewModel(ScaleModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The as-cast gives null if this view model was built from another ScaleModel type; the
        /// provider in this code always passes an InverseLinearScaleModel.
        /// </summary>
        private InverseLinearScaleModel Model => base.Model as InverseLinearScaleModel;

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <inheritdoc/>
        public override IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection
        {
            get
            {
                // Read once so both the null check and the timestamp check use the same object.
                var yIntercept = Model.YIntercept;
                // With no y-intercept, or one never zeroed to a valid timestamp, there is no
                // calibration to report.
                if (yIntercept is null || !yIntercept.LastZeroChannelTimestamp.IsValid())
                {
                    // This is the empty array from ScaleViewModel.
                    return base.CalibrationDetailsCollection;
                }
                // Copies the base entries into a new list and appends the zero calibration entry;
                // with the empty base this yields a one-item list.
                return new List<CalibrationDetails>(base.CalibrationDetailsCollection)
                {
                    Model.ZeroCalibrationDetails
                };
            }
        }

        /// <summary>
        /// This layout fits the four commands added in AddContentToContext.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForZeroChannelAndTimestampCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            context.Add(SetSensitivityCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.Add(SetYInterceptCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            // The zero-channel button and the timestamp command that follows form the calibration
            // pair, and it matches the pair in LinearScaleViewModel.
            context.Add(
                SetScaleZeroChannelCommand.Instance,
                CalibrationButtonFactory.ZeroChannelButtonFactory);
            // The calibrated timestamp is shown as a text block from TimestampTextBlockFactory
            // next to the button that runs the calibration.
            context.Add(
                ScaleZeroChannelCalibratedCommand.Instance,
                TimestampTextBlockFactory.GetCalibratedTimestampTextBlock);
        }
    }
}
