namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Numeric values are explicit, so reordering members does not change them.
    /// </summary>
    public enum InitializationStyle
    {
        InitializeOnFirstCall = 0,
        InitializeOnCompileLoad = 1,
        InitializerOnLoop = 2,
    }
}
