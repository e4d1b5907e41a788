using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    /// <summary>Undo and redo of a document's edits, and whether the document is locked.</summary>
    public partial class Document
    {
        /// <summary>Gets whether the document's content may not be changed (its envoy lacks the modify permission, as
        /// while it is reserved for a run).</summary>
        public bool IsLocked => Envoy != null && Envoy.LacksPermission(EnvoyPermissions.Modify);

        /// <summary>Gets whether an edit of the document can be undone: its definition's transaction manager has one.</summary>
        /// <returns>Whether it can.</returns>
        protected internal virtual bool CanUndo()
        {
            return (Definition?.TransactionManager as TransactionManager)?.CanUndo == true;
        }

        /// <summary>Gets whether an undone edit of the document can be redone.</summary>
        /// <returns>Whether it can.</returns>
        protected internal virtual bool CanRedo()
        {
            return (Definition?.TransactionManager as TransactionManager)?.CanRedo == true;
        }

        /// <summary>Undoes the document's last edit.</summary>
        public virtual void Undo()
        {
            Definition?.TransactionManager?.Undo();
        }

        /// <summary>Redoes the document's last undone edit.</summary>
        public virtual void Redo()
        {
            Definition?.TransactionManager?.Redo();
        }
    }
}
