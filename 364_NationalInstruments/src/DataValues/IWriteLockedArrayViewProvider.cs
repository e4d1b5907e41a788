namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Gives write-locked access to data as an untyped array.
    /// </summary>
    public interface IWriteLockedArrayViewProvider : IWriteLockedDataViewProvider<IWriteLockedArrayView>
    {
    }
}
