/*
 * Presents a strain scale in the four-command layout: a gage factor entry, a gage type selector,
 * and a Poisson ratio entry only for gage types that use one. GageType is the single name listed
 * in PropertiesCausingRefresh, which is how a change of gage type can lead to the content being
 * rebuilt with or without the Poisson entry.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    internal class StrainScaleViewModel : ScaleViewModel
    {
        /// <summary>
        /// Initializes a new instance of the StrainScaleViewModel class.
        /// </summary>
        /// <param name="model">The <see cref="ScaleModel"/> instance.</param>
        public StrainScaleViewModel(ScaleModel model) : base(model)
        {
        }

        /// <summary>
        /// The as-cast returns null if the view model wraps another ScaleModel type, and
        /// AddContentToContext would then throw on Model.GageType.
        /// </summary>
        private StrainScaleModel Model => base.Model as StrainScaleModel;

        /// <inheritdoc />
        public override IEnumerable<string> PropertiesCausingRefresh
            => new[] { nameof(StrainScaleModel.GageType) };

        internal override ICommandVisualLayoutFactory LayoutFactory
            => ScaleViewLayoutFactory.ForFourCommandLayout;

        /// <inheritdoc />
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // Gage factor and gage type are always added, so the group holds two or three
            // commands.
            context.Add(SetGageFactorCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            context.AddEnumCommand(SetGageTypeCommand.Instance);
            // Only these three gage types get the Poisson ratio entry; for any other value the
            // group shows just the gage factor and the gage type.
            if (Model.GageType == TedsGageType.TwoPoissonElements ||
                Model.GageType == TedsGageType.FourElementPoissonSameSign ||
                Model.GageType == TedsGageType.FourElementPoissonOppositeSign)
            {
                context.Add(SetPoissonRatioCommand.Instance, ControlFactories.ErrorNumericTextBoxFactory);
            }
        }
    }
}
