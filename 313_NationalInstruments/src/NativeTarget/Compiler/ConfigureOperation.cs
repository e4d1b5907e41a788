namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Integer values must stay fixed because callers pass them as plain ints.
    /// </summary>
    public enum ConfigureOperation : int
    {
        Create = 0,
        Merge = 1,
        Remove = 2
    }
}
