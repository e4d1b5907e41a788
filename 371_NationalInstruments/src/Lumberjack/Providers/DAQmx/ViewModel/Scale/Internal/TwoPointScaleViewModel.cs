/*
 * Presents a two-point scale as eight commands in the two-point layout. For each point there is a
 * scaled value, a prescaled value, a button bound to that point's mean command and a timestamp of
 * when the point was calibrated. The first point is paired with the minimum values and the second
 * with the maximum values. No property name is listed for refresh, so the set of commands never
 * changes.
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
    internal class TwoPointScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the TwoPointScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public TwoPointScaleViewModel(ScaleModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The as-cast gives null if the view model wraps a ScaleModel other than
        /// TwoPointScaleModel.
        /// </summary>
        private TwoPointScaleModel Model => base.Model as TwoPointScaleModel;

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// This layout is specific to two-point scales and is read when the base class opens the
        /// scaling group.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForTwoPointScaleCommandsLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // These start the first-point commands: the minimum scaled and prescaled values, the
            // first-point button and its timestamp.
            context.Add(SetTwoPointScaleScaledMinimumCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.Add(SetTwoPointScalePrescaledMinimumCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            // Both point buttons are built with TwoPointButtonFactory; only the command instance
            // differs between them.
            context.Add(
                TwoPointScaleMeanFirstPointCommand.Instance,
                CalibrationButtonFactory.TwoPointButtonFactory);
            // Each point has its own calibrated-timestamp command, so the two points show separate
            // times.
            context.Add(
                TwoPointCalibrationFirstPointCalibratedCommand.Instance,
                TimestampTextBlockFactory.GetCalibratedTimestampTextBlock);
            // The second-point commands mirror the first, using the maximum values and the same
            // factories.
            context.Add(SetTwoPointScaleScaledMaximumCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.Add(SetTwoPointScalePrescaledMaximumCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.Add(
                TwoPointScaleMeanSecondPointCommand.Instance,
                CalibrationButtonFactory.TwoPointButtonFactory);
            // The second point's calibrated timestamp completes the eight commands.
            context.Add(
                TwoPointCalibrationSecondPointCalibratedCommand.Instance,
                TimestampTextBlockFactory.GetCalibratedTimestampTextBlock);
        }
    }
}
