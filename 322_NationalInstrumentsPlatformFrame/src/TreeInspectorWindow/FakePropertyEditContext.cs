using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Implements Fake Property Edit Context
    /// </summary>
    public class FakePropertyEditContext : IPropertyEditContext
    {
        /// <summary>
        /// Begins the edit.
        /// </summary>
        public void BeginEdit()
        {
        }

        /// <summary>
        /// Commits the edit.
        /// </summary>
        public void Commit()
        {
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Rolls back the edit.
        /// </summary>
        public void Rollback()
        {
        }

        /// <summary>
        /// Determines whether this instance can batch the specified edit.
        /// </summary>
        /// <param name="edit">The edit.</param>
        /// <returns>
        /// 	<c>true</c> if this instance [can batch] the specified edit; otherwise, <c>false</c>.
        /// </returns>
        public bool CanBatch(IPropertyEdit edit)
        {
            // Every edit is accepted for batching. Because begin, commit, cancel and rollback do
            // nothing, batching never undoes a value already written.
            return true;
        }
    }
}
