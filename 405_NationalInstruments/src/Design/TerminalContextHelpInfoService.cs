using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (351's and 381's data value reference, array index/replace and timed loop view models set it on their
    // terminals' view models): the context help of a terminal.

    /// <summary>
    /// The context help of a terminal's view model: the help of the terminal's node, titled with the terminal's name.
    /// </summary>
    public class TerminalContextHelpInfoService : ElementContextHelpInfoService
    {
        /// <summary>Initializes a new instance of the <see cref="TerminalContextHelpInfoService"/> class.</summary>
        /// <param name="terminalViewModel">The terminal's view model.</param>
        /// <param name="providesContextHelp">Whether it gives context help.</param>
        public TerminalContextHelpInfoService(ElementViewModel terminalViewModel, bool providesContextHelp)
            : base(terminalViewModel, HelpIdOfOwner(terminalViewModel), providesContextHelp)
        {
        }

        private static string HelpIdOfOwner(ElementViewModel terminalViewModel)
        {
            var name = ((terminalViewModel?.Element as Terminal)?.Owner as Element)?.XmlElementName;
            return name == null ? null : HelpCommonHelpers.CreateFullHelpId(name.NamespaceName, name.LocalName);
        }
    }
}
