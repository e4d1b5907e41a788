/*
 * Chooses the scale-editing controls and layout for a pulse counter according to the physical
 * units reported by the model's configuration mediator. When the units are Count, it uses an
 * offset-only layout with just the initial value and reset commands. For any other unit it adds an
 * increment-per-pulse command and uses the wide layout. No property change triggers a refresh
 * here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Scale.Internal
{
    /// <summary>
    /// This view model will be used to manage view changes to the Model of: PulseCounterScaleModel
    /// </summary>
    internal sealed class PulseCounterScaleViewModel : ScaleViewModel
    {
        #region Construction, Finalization, and Cleanup

        public PulseCounterScaleViewModel(ScaleModel model) : base(model)
        {
        }

        #endregion // Construction, Finalization, and Cleanup

        #region Model - The object being configured

        /// <summary>
        /// The as cast returns null if the base model is not a PulseCounterScaleModel, and
        /// PhysicalUnits would then throw.
        /// </summary>
        public PulseCounterScaleModel Model
        {
            get { return base.Model as PulseCounterScaleModel; }
        }
        #endregion // Model - The object being configured

        /// <Summary>
        /// This is the physical units of the pulse counter.
        /// </Summary>
        private Unit PhysicalUnits
        {
            get
            {
                // The units are read again on each access, so the layout and the content both
                // reflect the mediator's current value when they are requested.
                return Model.ConfigurationMediator.PhysicalUnits;
            }
        }

        public override IEnumerable<string> PropertiesCausingRefresh
        {
            get
            {
                return Enumerable.Empty<string>();
            }
        }

        internal override ICommandVisualLayoutFactory LayoutFactory
        {
            get
            {
                // For example, Count selects the offset-only layout, which matches the two
                // commands added below. Any other unit selects the wide layout, which fits three
                // commands.
                if (PhysicalUnits == Unit.Count)
                {
                    return ScaleViewLayoutFactory.ForOffsetOnlyCommandLayout;
                }
                else
                {
                    return ScaleViewLayoutFactory.ForWideZeroChannelAndTimestampCommandLayout;
                }
            }
        }

        /// <summary>
        /// This code must match up with `PulseCounterScaleModel.ConfigureScale`.
        /// </summary>
        protected override void AddContentToContext(ICommandPresentationContext context)
        {
            // This test mirrors the one in LayoutFactory. If they disagree, the layout and the
            // number of commands no longer match.
            if (PhysicalUnits != Unit.Count)
            {
                context.Add(SetIncrementPerPulseCommand.Instance, SetIncrementPerPulseCommand.VisualFactory);
            }
            // The initial value and reset commands are added for every unit, so Count still shows
            // these two.
            context.Add(SetInitialValueCommand.Instance, SetInitialValueCommand.VisualFactory);
            context.Add(ResetInitialValueCommand.Instance, ResetInitialValueCommand.VisualFactory);
        }
    }

    /// <summary>
    /// Creates the correct view model when an instance of PulseCounterScaleViewModel is needed.
    /// </summary>
    [Export(typeof(NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal.IConfigurationViewModelProvider))]
    internal sealed class PulseCounterScaleViewModelProvider : ConfigurationViewModelProvider<PulseCounterScaleModel>
    {
        /// <summary>
        /// Each model gets its own new view model.
        /// </summary>
        protected override ConfigurationViewModel CreateViewModel(PulseCounterScaleModel model)
        {
            return new PulseCounterScaleViewModel(model);
        }
    }
}
