/*
 * Reuses the terminal-properties warning text and visibility rule from its base class, and adds
 * ResetTerminalEnabledBehavior on top, under its own identifier and its own single instance.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System;
using System.Windows;
using JetBrains.Annotations;
using NationalInstruments.Shell;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class ResetTerminalPropertiesWarningTextCommand : TerminalPropertiesWarningTextCommand
    {
        /// <summary>
        /// The new keyword hides the base Instance, so each class hands out its own separate
        /// object.
        /// </summary>
        public static new ISelectionCommand Instance
        {
            get { return _instance.Value; }
        }

        [NotNull]
        private static readonly Lazy<ISelectionCommand> _instance = new Lazy<ISelectionCommand>(() => new ResetTerminalPropertiesWarningTextCommand());

        private ResetTerminalPropertiesWarningTextCommand()
        {
            // The base constructor runs first and sets its own id, which this line then replaces.
            UniqueId = "NI.FlexLogger.DAQmxCommands:ResetTerminalPropertiesWarningTextCommand";
            AddBehavior(new ResetTerminalEnabledBehavior());
        }
    }
}
