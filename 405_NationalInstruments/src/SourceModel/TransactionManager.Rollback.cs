namespace NationalInstruments.SourceModel
{
    // Written new: the rollback of a committed user transaction (TransactionManagerExtensions.RollbackLastCommittedUserTransaction).
    public partial class TransactionManager
    {
        /// <summary>Drops the transaction undone last, so it can't be redone.</summary>
        internal void DiscardLastRedo()
        {
            if (_redoList.Count > 0)
            {
                _redoList.RemoveAt(_redoList.Count - 1);
                OnPropertyChanged(nameof(CanRedo));
            }
        }

        /// <summary>Drops every transaction undone, so none can be redone.</summary>
        internal void DiscardRedoList()
        {
            if (_redoList.Count > 0)
            {
                _redoList.Clear();
                OnPropertyChanged(nameof(CanRedo));
            }
        }
    }
}
