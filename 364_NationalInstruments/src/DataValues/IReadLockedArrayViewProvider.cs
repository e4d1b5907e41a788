namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Gives read-locked access to data as an untyped array.
    /// </summary>
    public interface IReadLockedArrayViewProvider : IReadLockedDataViewProvider<IReadLockedArrayView>
    {
    }
}
