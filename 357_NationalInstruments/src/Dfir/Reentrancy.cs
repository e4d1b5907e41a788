namespace NationalInstruments.Dfir
{
    /// <summary>
    /// None is zero; Stateless and Stateful split the reentrant cases.
    /// </summary>
    public enum Reentrancy
    {
        None = 0,
        Stateless = 1,
        Stateful = 2,
    }
}
