using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.PropertyEditing
{
    /// <summary>
    /// Allows the grid to enforce batching functinoality on a set of edits.
    /// </summary>
    public interface IPropertyEditContext
    {
        /// <summary>
        /// Informs the context that it is about to be edited.
        /// </summary>
        void BeginEdit();

        /// <summary>
        /// Commits the final edit, and deactivates the edit context.
        /// </summary>
        void Commit();

        /// <summary>
        /// Deactivates the edit context.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Called by an editor to ask the context to cache a change.
        /// </summary>
        void Rollback();

        /// <summary>
        /// Queries whether a certain item's change set can be cached.
        /// </summary>
        /// <param name="edit">Item in question.</param>
        bool CanBatch(IPropertyEdit edit);
    }
}
