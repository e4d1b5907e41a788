using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    // Written new (no part declares it; 381's ForLoopEditor lays out the for loop's count terminal in the configuration pane
    // with them): the group a terminal's row is laid out in, and the command that shows a terminal's name as static text.

    /// <summary>
    /// Commands of a terminal's row in the configuration pane.
    /// </summary>
    public static class TerminalConfigurationCommands
    {
        /// <summary>The group that lays out a terminal's image, name and value.</summary>
        public static readonly ICommandEx TerminalLayoutCommand = new ShellRelayCommand
        {
            UniqueId = "NI.TerminalConfigurationCommands:TerminalLayoutCommand"
        };

        /// <summary>The command that shows a terminal's name (its parameter's text).</summary>
        public static readonly ICommandEx TerminalTextCommand = new ShellRelayCommand
        {
            UniqueId = "NI.TerminalConfigurationCommands:TerminalTextCommand"
        };
    }
}
