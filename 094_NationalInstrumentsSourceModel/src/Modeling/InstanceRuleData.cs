namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Data for each InstanceRule
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class InstanceRuleData
    {
        /// <summary>
        /// InstanceRule in question
        /// </summary>
        public InstanceRule Rule { get; set; }
        /// <summary>
        /// Registering element for the InstanceRule
        /// </summary>
        public Element RegisteringElement { get; set; }
        /// <summary>
        /// Target element for the InstanceRule
        /// </summary>
        public Element TargetElement { get; set; }
        /// <summary>
        /// Status of the TransactionResult
        /// </summary>
        public TransactionResultStatus Status { get; set; }
        /// <summary>
        /// TransactionItem in question
        /// </summary>
        public TransactionItem TransactionItem { get; set; }

        /// <summary>
        /// Create a new InstanceRuleData
        /// </summary>
        public InstanceRuleData()
        {
        }
    }
}
