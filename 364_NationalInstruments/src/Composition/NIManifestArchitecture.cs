namespace NationalInstruments.Composition
{
    /// <summary>
    /// The processor architecture a package manifest is built for.
    /// </summary>
    public enum NIManifestArchitecture
    {
        Independent = 0,
    }
}
