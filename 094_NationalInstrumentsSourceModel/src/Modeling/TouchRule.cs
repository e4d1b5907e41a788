using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Base Touch Rule for all Touch rules.
    /// </summary>
    public abstract class TouchRule : ModelBatchRule
    {
        /// <summary>
        /// Gets or sets the <see cref="Element"/> for this TouchRule.
        /// </summary>
        public Element TargetElement { get; set; }
    }
}
