using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel.Envoys;

// Written new (declared in no part): the rename the user asks for from the diagram, the table, the search/replace
// configurator, the alias label service and the shared resource cards (9 callers; the envoy facade tells direct alias
// setters to use it). Members are the ones the callers use.
namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Renames a system model content (its alias name, or the alias-synchronized <see cref="AliasNameSetter.Symbol"/>)
    /// together with what refers to it: in one user transaction on the content's facade, through the facade's alias
    /// name path (<see cref="AliasNameSetter"/>), where the envoy facade keeps the name unique in the envoy's scope and
    /// renames a project-visible envoy through its project item (the project's rename brings the references along).
    /// </summary>
    public class AliasNameRefactorSetter : AliasNameSetter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliasNameRefactorSetter"/> class.
        /// </summary>
        /// <param name="content">The content to rename.</param>
        public AliasNameRefactorSetter(ISystemModelContent content)
            : this(content, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AliasNameRefactorSetter"/> class.
        /// </summary>
        /// <param name="content">The content to rename.</param>
        /// <param name="editSite">The edit site the rename is asked from, or null.</param>
        public AliasNameRefactorSetter(ISystemModelContent content, DocumentEditSite editSite)
            : base(content)
        {
            EditSite = editSite;
        }

        /// <summary>
        /// Gets the edit site the rename is asked from (null when the caller has none).
        /// </summary>
        public DocumentEditSite EditSite { get; }

        /// <summary>
        /// Gets the committed transaction of the last rename (null before one, or when the content had no facade), which
        /// the design document's asynchronous alias setter returns.
        /// </summary>
        public ICompletedTransaction LastRenameTransaction { get; private set; }

        /// <summary>
        /// Renames the content and what refers to it; the returned task is complete when the content's rename is
        /// (a project-visible envoy's file rename goes on in the project's own activity).
        /// </summary>
        /// <param name="newName">The new name.</param>
        public Task RefactorAndRenameAsync(string newName)
        {
            RefactorAndRenameOnUI(newName);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Renames the content and what refers to it, on the calling (UI) thread, then calls <paramref name="renameComplete"/>.
        /// A content without a facade (not rooted) is left as it is, and <paramref name="renameComplete"/> is not called.
        /// </summary>
        /// <param name="newName">The new name.</param>
        /// <param name="renameComplete">Called once the rename is committed, or null.</param>
        public void RefactorAndRenameOnUI(string newName, Action renameComplete = null)
        {
            if (Facade == null || newName == null)
            {
                return;
            }

            using (var transaction = Facade.TransactionManager.BeginTransaction("Rename system model content", TransactionPurpose.User))
            {
                Rename(newName);
                LastRenameTransaction = transaction.Commit();
            }
            renameComplete?.Invoke();
        }
    }
}
