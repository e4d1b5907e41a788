namespace NationalInstruments.Comparison
{
    /// <summary>
    /// The kind of compare engine for one model definition type (exported with the definition type it binds to).
    /// </summary>
    public interface IDefinitionCompareEngineType
    {
        /// <summary>Makes a compare engine of this kind.</summary>
        IDefinitionCompareEngine CreateDefinitionCompareEngine();
    }
}
