using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Records the changes of a model's elements in the transaction that is open.
    /// </summary>
    public interface ITransactionRecruiter
    {
        /// <summary>Gets the content of the model by identifier.</summary>
        IdentifierDictionary IdentifierDictionary { get; }

        /// <summary>Gets whether changes are recorded now.</summary>
        bool IsRecording { get; }

        /// <summary>
        /// Records the change of a property; undo and redo set the value back and forth through the setter.
        /// </summary>
        void EnlistPropertyItem<T>(Element element, string propertyName, T oldValue, T newValue, PropertySetter<T> setter, TransactionHints hints = TransactionHints.Semantic);

        /// <summary>
        /// Records that a property changed (its observers are told when the transaction ends); nothing to undo.
        /// </summary>
        void EnlistPropertyChanged(Element element, string propertyName);

        /// <summary>
        /// Records a change.
        /// </summary>
        void EnlistTransactionItem(TransactionItem item);

        /// <summary>
        /// Stops recording until the returned token is disposed: changes made meanwhile are not undoable.
        /// </summary>
        IDisposable DisableTransactionRecording();

        /// <summary>
        /// Answers whether the model may be read now: its lock is held (a read lock, or the write lock of a transaction).
        /// </summary>
        /// <returns>True when the model may be read.</returns>
        bool CheckReadAccess();
    }
}
