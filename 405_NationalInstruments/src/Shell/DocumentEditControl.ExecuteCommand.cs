using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>The edit control's part in running a command.</summary>
    public partial class DocumentEditControl
    {
        /// <summary>Takes part in running a command while the edit control is the active one (after the feature set's
        /// and the document's parts, before the command runs); nothing by default.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Set when the edit control ran the command itself.</param>
        public virtual void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
        }
    }
}
