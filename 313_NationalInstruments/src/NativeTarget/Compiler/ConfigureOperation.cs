namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Integer values must stay fixed because callers pass them as plain ints.
    /// </summary>
    public enum ConfigureOperation : int
    {
        Create = 0,
        Merge = 1,
        Remove = 2,
        // Named by 325's application execution service (it adds its settings to the file the build wrote); its number
        // is not in the tree: the next free value. The configuration file modifier keeps the file's lines, as for Merge.
        Append = 3
    }
}
