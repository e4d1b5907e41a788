/*
 * Add is 0 and None is 2, so default(UdrResourceOperationType) is Add, not None.
 */
namespace NationalInstruments.VI.SourceModel
{
    public enum UdrResourceOperationType
    {
        Add,
        Remove,
        None,
        Rename
    }
}
