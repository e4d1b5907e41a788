using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Warning text because a filter configuration is for a whole module.
    /// </summary>
    internal sealed class WholeModuleFilterWarningTextCommand : SelectionBasedStaticTextCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static ISelectionCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="WholeModuleFilterWarningTextCommand"/> class.
        /// </summary>
        private WholeModuleFilterWarningTextCommand()
        {
            // The warning shows when any selected AnalogInputModel has
            // RequiresFilterSynchronization set. One such channel in a mixed selection is enough.
            UniqueId = "NI.FlexLogger.DAQmxCommands:WholeModuleFilterWarningTextCommand";
        }
        
        /// <inheritdoc />
        protected override bool TextShouldBeVisible(IEnumerable<IViewModel> selection) => 
            selection.GetSelectedModels<AnalogInputModel>().Any(m => m.RequiresFilterSynchronization);

        /// <inheritdoc />
        protected override string GetText(IEnumerable<IViewModel> selection)
        {
            // The wording counts BaseIOChannelViewModel items, not the models that decide
            // visibility. Exactly one channel gives the singular text, even when other kinds of
            // item are also selected. No channels, or two or more, give the multi-select text.
            return selection.OfType<BaseIOChannelViewModel>().HasExactly(1)
                ? LocalizedStrings.FilterUpdateAffectsWholeModuleWarning
                : LocalizedStrings.FilterUpdateAffectsWholeModuleWarning_MultiSelect;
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
            Margin = new SMThickness(0, 5, 0, 2) 
        };

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new WholeModuleFilterWarningTextCommand());
    }
}
