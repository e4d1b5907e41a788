/*
 * Shows a localized warning about terminal property updates whenever the selection includes a
 * counter input that supports both per-terminal hysteresis and per-terminal voltage threshold.
 * ResetTerminalPropertiesWarningTextCommand derives from it and inherits its visibility rule and
 * text, but it keeps its own instance and id. The base static-text command calls
 * TextShouldBeVisible and GetText with the current selection, and VisualFactory builds the visual
 * used to display the text.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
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
    /// <summary>
    /// Left unsealed so ResetTerminalPropertiesWarningTextCommand can inherit the visibility rule
    /// and text.
    /// </summary>
    internal class TerminalPropertiesWarningTextCommand : SelectionBasedStaticTextCommand
    {
        public static ISelectionCommand Instance
        {
            get { return _instance.Value; }
        }
        /// <summary>
        /// Each class in this hierarchy keeps its own Lazy, so this field only ever holds a
        /// base-type instance.
        /// </summary>
        [NotNull]
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new TerminalPropertiesWarningTextCommand());
        /// <summary>
        /// Internal rather than private so the derived class can call it; a derived instance gets
        /// this id first and then overwrites it.
        /// </summary>
        internal TerminalPropertiesWarningTextCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:TerminalPropertiesWarningTextCommand";
        }
        protected override bool TextShouldBeVisible(IEnumerable<IViewModel> selection)
        {
            // Any one qualifying counter model is enough to show the text; if no model in the
            // selection qualifies, the text stays hidden.
            return selection.GetSelectedModels<CounterInputModel>().Any(m => m.SupportsPerTerminalHysteresis && m.SupportsPerTerminalVoltageThreshold);
        }
        protected override string GetText(IEnumerable<IViewModel> selection)
        {
            // Fixed text with no selection-specific details, shared unchanged with the derived
            // command.
            return LocalizedStrings.TerminalPropertyUpdateAffectsWholeModuleWarning;
        }
        internal static ICommandVisualFactory VisualFactory
        {
            get
            {
                // A new factory is returned on every get, with the same settings as the
                // digital-filter warning.
                return new StaticTextFactory()
                {
                    CreateLabel = false,
                    TextWrapping = TextWrapping.Wrap,
                    TextAlignment = TextAlignment.Left,
                    TextVerticalAlignment = VerticalAlignment.Top,
                    Margin = new SMThickness(0, 5, 0, 2),
                };
            }
        }
    }
}
