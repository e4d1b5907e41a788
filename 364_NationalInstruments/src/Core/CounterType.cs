namespace NationalInstruments.Core
{
    /// <summary>
    /// The table a logged counter is kept in.
    /// </summary>
    public enum CounterType
    {
        Text = 0,
        Usage,
    }
}
