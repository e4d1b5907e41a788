/*
 * Shows a wrapped warning line for a selection that contains counter inputs supporting both
 * per-terminal hysteresis and per-terminal voltage threshold. The base
 * SelectionBasedStaticTextCommand asks TextShouldBeVisible whether to show the text and asks
 * GetText for the string. One shared instance is exposed through Instance.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using JetBrains.Annotations;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	internal sealed class DigitalFilterWholeModuleWarningTextCommand : SelectionBasedStaticTextCommand
    {
        /// <summary>
        /// Returns the single shared command, created on first access by the Lazy below.
        /// </summary>
        public static ISelectionCommand Instance
        {
            get { return _instance.Value; }
        }
        [NotNull]
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new DigitalFilterWholeModuleWarningTextCommand());
        private DigitalFilterWholeModuleWarningTextCommand()
        {
            // Fixed identifier that tells this command apart from the other DAQmx commands.
            UniqueId = "NI.FlexLogger.DAQmxCommands:DigitalFilterWholeModuleWarningTextCommand";
        }
        protected override bool TextShouldBeVisible(IEnumerable<IViewModel> selection)
        {
            // Visible when at least one selected CounterInputModel supports both features; an
            // empty selection or one with no counter models hides the text.
            return selection.GetSelectedModels<CounterInputModel>().Any(m => m.SupportsPerTerminalHysteresis && m.SupportsPerTerminalVoltageThreshold);
        }
        protected override string GetText(IEnumerable<IViewModel> selection)
        {
            // The text does not depend on the selection.
            return LocalizedStrings.DigitalFilterUpdateAffectsWholeModuleWarning;
        }
        internal static ICommandVisualFactory VisualFactory
        {
            get
            {
                // Each get builds a new factory, so callers never share one factory object.
                return new StaticTextFactory()
                {
                    CreateLabel = false,
                    TextWrapping = TextWrapping.Wrap,
                    TextAlignment = TextAlignment.Left,
                    TextVerticalAlignment = VerticalAlignment.Top,
                    Margin = new SMThickness(0, 5, 0, 2)
                };
            }
        }
    }
}
