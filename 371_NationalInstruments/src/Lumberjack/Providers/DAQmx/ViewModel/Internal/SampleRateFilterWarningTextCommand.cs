using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Warning text because a filter configuration affects the maximum sample rate.
    /// </summary>
    internal sealed class SampleRateFilterWarningTextCommand : SelectionBasedStaticTextCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static ISelectionCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SampleRateFilterWarningTextCommand"/> class.
        /// </summary>
        private SampleRateFilterWarningTextCommand()
        {
            // The conditions for this warning do not depend on those of
            // WholeModuleFilterWarningTextCommand, so both can show at once. Its visual has a top
            // margin of 3 and no bottom margin, against 5 and 2 for the whole-module warning.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SampleRateFilterWarningTextCommand";
        }
        
        /// <inheritdoc />
        protected override bool TextShouldBeVisible(IEnumerable<IViewModel> selection)
        {
            // A selected AdcTimingModeBasedFilterViewModel is enough on its own. Only when there
            // is none does the check go on to the Butterworth models. One of those with
            // CutoffFrequencyDependsOnTimebaseRate set then shows the warning.
            return selection.OfType<AdcTimingModeBasedFilterViewModel>().Any() ||
                selection.GetSelectedModels<ButterworthFilterModel>().Any(m => m.CutoffFrequencyDependsOnTimebaseRate);
        }

        /// <inheritdoc />
        protected override string GetText(IEnumerable<IViewModel> selection)
        {
            // The wording counts BaseIOChannelViewModel items only. Exactly one gives the singular
            // text. Zero, or more than one, give the multi-select text, even when visibility came
            // from a filter view model.
            return selection.OfType<BaseIOChannelViewModel>().HasExactly(1)
                ? LocalizedStrings.FilterConfigurationAffectsMaximumSampleRate
                : LocalizedStrings.FilterConfigurationAffectsMaximumSampleRate_MultiSelect;
        }

        /// <summary>
        /// Gets the visual factory to use when constructing this command's visual.
        /// </summary>
        internal static ICommandVisualFactory VisualFactory => new StaticTextFactory
        {
            TextWrapping = TextWrapping.Wrap,
            TextAlignment = TextAlignment.Left,
            CreateLabel = false,
            TextVerticalAlignment = VerticalAlignment.Top,
            Margin = new SMThickness(0, 3, 0, 0)
        };

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new SampleRateFilterWarningTextCommand());
    }
}
