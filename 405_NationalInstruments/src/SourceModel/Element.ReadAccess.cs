namespace NationalInstruments.SourceModel
{
    // Written new: moved up from UIModel, as 279's scoping builders assert it on envoys.
    public abstract partial class Element
    {
        /// <summary>
        /// Asserts that the model is read under its lock (read or write), as code that reads a model's state from
        /// outside a transaction must be; a model with no transaction manager has no lock to hold.
        /// </summary>
        public void AssertInternalReadAccess()
        {
            var manager = TransactionManager;
            NationalInstruments.Core.Log.Assert(
                0x4A3D1E07,
                manager == null || manager.Lock.IsLocked,
                "The model must be read under its read or write lock");
        }
    }
}
