namespace NationalInstruments.Conversion
{
    /// <summary>
    /// Written new (no part declares it): the type that names this assembly (NationalInstruments.Conversion) to ResourceUri
    /// when its resources are loaded (the conversion wizard's output list icons).
    /// </summary>
    public static class ConversionResourceKey
    {
    }
}
