using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094's older document has the editor index): the editor a
    // document opens with and its part in running a command, which 351's VI document overrides.
    public partial class Document
    {
        /// <summary>Gets the index, among the document's editors, of the one it opens with when no editor is asked for;
        /// the first by default.</summary>
        public virtual int InitialEditorIndex => 0;

        /// <summary>Takes part in running a command while the document is active (after the feature set's part, before
        /// the command runs); nothing by default.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Set when the document ran the command itself.</param>
        public virtual void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
        }
    }
}
