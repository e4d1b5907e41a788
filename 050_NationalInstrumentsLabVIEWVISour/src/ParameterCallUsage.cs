namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An enum representing the possible usages that the parameter
    /// call can operate with.
    /// </summary>
    public enum ParameterCallUsage
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        /// <summary>
        /// Required
        /// </summary>
        Required,
        /// <summary>
        /// Optional
        /// </summary>
        Optional,
        /// <summary>
        /// Recommended
        /// </summary>
        Recommended,
    }
}
