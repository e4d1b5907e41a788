namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Enumeration that describes the ways the LiteralInterpretation can be specified.
    /// </summary>
    public enum LiteralInterpretation
    {
        /// <summary>
        /// Interprete the literal as a typical double.
        /// </summary>
        Numeric,
        /// <summary>
        /// Interpret the literal in an exact manner, similar to x+ base2.
        /// </summary>
        Exact,
    }
}
