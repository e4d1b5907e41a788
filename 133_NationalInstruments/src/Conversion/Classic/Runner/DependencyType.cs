namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Kinds of dependency. Compile is 0, so a default-initialised value means Compile.
    /// </summary>
    public enum DependencyType
    {
        Compile = 0,
        Member,
        IncludeInProject,
        Owner,
        Unneeded,
        // Named by the library file (a document that is no menu: a plain data file); the next free value.
        Data,
    }
}
