/*
 * Presents a dynamic sensitivity scale as a scaling group that holds one sensitivity entry in the
 * two-command layout. ScaleViewModel builds the nested property view models and wraps the added
 * command in the group. No property name is listed for refresh, so editing the sensitivity does
 * not rebuild the command content.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal class DynamicSensitivityScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the DynamicSensitivityScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public DynamicSensitivityScaleViewModel(ScaleModel model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh => Enumerable.Empty<string>();

        /// <summary>
        /// CreateCommandContent in the base class reads this layout when it opens the scaling
        /// group.
        /// </summary>
        internal override ICommandVisualLayoutFactory LayoutFactory => ScaleViewLayoutFactory.ForTwoCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Uses the same error numeric text box factory as the numeric scale settings in the
            // linear, inverse linear, strain and two-point view models.
            context.Add(SetSensitivityCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
        }
    }
}
