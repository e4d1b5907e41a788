namespace NationalInstruments.Core
{
    /// <summary>
    /// Asked just before a queued operation runs; the operation is skipped when it returns false.
    /// </summary>
    public delegate bool CheckAsyncOperationValid();
}
