using System;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Data for one execution of a group of rules
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class RuleExecutionData
    {
        /// <summary>
        /// Transaction to build up of all changes made this execution by rules
        /// </summary>
        public TransactionItem Transaction { get; set; }
        /// <summary>
        /// Gets or sets the rules and cookies for this transaction
        /// </summary>
        public Dictionary<ModelBatchRule, Int32> RuleAndCookie { get; set; }
        /// <summary>
        /// Transaction that is being applied to the model
        /// </summary>
        public TransactionItem OriginalTransaction { get; set; }
    }
}
