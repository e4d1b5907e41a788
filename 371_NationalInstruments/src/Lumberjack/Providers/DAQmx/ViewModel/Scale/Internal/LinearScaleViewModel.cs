/*
 * Presents a linear scale with four commands in the zero-channel-and-timestamp layout: a slope
 * entry, a y-intercept entry, a zero-channel calibration button and its calibrated timestamp. The
 * calibration details list includes the model's zero calibration entry only once a y-intercept
 * exists with a valid last zero-channel timestamp. Apart from the slope command, the structure is
 * the same as InverseLinearScaleViewModel.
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
    internal class LinearScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the LinearScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public LinearScaleViewModel(ScaleModel model) : base(model)
        {
        }

        /// <summary>
        /// The as-cast yields null if the view model wraps another ScaleModel type, and
        /// CalibrationDetailsCollection would then throw on Model.YIntercept.
        /// </summary>
        private LinearScaleModel Model => base.Model as LinearScaleModel;

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <inheritdoc/>
        public override IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection
        {
            get
            {
                // Read once so the null check and the timestamp check refer to the same
                // y-intercept object.
                var yIntercept = Model.YIntercept;
                // A missing y-intercept, or one never zeroed to a valid timestamp, means there is
                // no zero calibration to list.
                if (yIntercept is null || !yIntercept.LastZeroChannelTimestamp.IsValid())
                {
                    // This is the empty array returned by ScaleViewModel.
                    return base.CalibrationDetailsCollection;
                }
                // The base entries go into a fresh list and the zero calibration entry is
                // appended; starting from the empty base, the result has one item.
                return new List<CalibrationDetails>(base.CalibrationDetailsCollection)
                {
                    Model.ZeroCalibrationDetails
                };
            }
        }

        /// <summary>
        /// Sized for the four commands added in AddContentToContext.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForZeroChannelAndTimestampCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // The slope takes the place of the sensitivity entry used by the inverse linear scale.
            context.Add(SetLinearScaleSlopeCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.Add(SetYInterceptCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            // The zero-channel button and the timestamp command after it form the calibration
            // pair.
            context.Add(
                SetScaleZeroChannelCommand.Instance,
                CalibrationButtonFactory.ZeroChannelButtonFactory);
            // The timestamp text block is built by TimestampTextBlockFactory for the calibrated
            // command, alongside the button above it.
            context.Add(
                ScaleZeroChannelCalibratedCommand.Instance,
                TimestampTextBlockFactory.GetCalibratedTimestampTextBlock);
        }
    }
}
