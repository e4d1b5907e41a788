using NationalInstruments.ContextualHelp;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the context help of a node's terminal, which the method call view model's
    // terminals derive their help from.

    /// <summary>The context help of a terminal of a node: the help of its node, by its terminal view model.</summary>
    public class NodeTerminalContextHelpInfoService : TerminalContextHelpInfoService
    {
        /// <summary>Initializes a new instance of the <see cref="NodeTerminalContextHelpInfoService"/> class.</summary>
        /// <param name="terminalViewModel">The terminal's view model.</param>
        /// <param name="providesContextHelp">Whether the terminal gives context help.</param>
        public NodeTerminalContextHelpInfoService(NodeTerminalViewModel terminalViewModel, bool providesContextHelp)
            : base(terminalViewModel, providesContextHelp)
        {
        }
    }
}
