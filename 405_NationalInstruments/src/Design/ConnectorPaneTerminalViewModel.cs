using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the command of a connector pane terminal that disconnects it from its control.
    // 307's, 295's and 260's documents refuse it on their connector panes; the class holds only the command (routed to the
    // editors that bind it, as DocumentCommands' are) and a view model's view, which 212's icon editor compare decorator
    // sizes a terminal's change marker to (405's connector pane editor shows its list view only and makes no terminal).

    /// <summary>
    /// A terminal of a connector pane.
    /// </summary>
    public partial class ConnectorPaneTerminalViewModel : ViewModelBase
    {
        /// <summary>Disconnects the terminal from its control; routed to the editors that bind it.</summary>
        public static readonly ICommandEx DisconnectTerminalCommand = new ShellRoutedCommand
        {
            UniqueId = "ConnectorPane.DisconnectTerminal",
            LabelTitle = PlatformFramework.Resources.LocalizedStrings.ConnectorPaneTerminalViewModel_DisconnectTerminalCommandName
        };
    }
}
