namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Data for each TouchRule
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class TouchRuleData
    {
        /// <summary>
        /// TouchRule in question
        /// </summary>
        public TouchRule Rule { get; set; }
        /// <summary>
        /// Target element for the TouchRule
        /// </summary>
        public Element TargetElement { get; set; }

        /// <summary>
        /// Create a new TouchRuleData
        /// </summary>
        public TouchRuleData()
        {
        }
    }
}
