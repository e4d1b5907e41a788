namespace NationalInstruments.Conversion.ConversionBatchRules
{
    /// <summary>
    /// The scope of the content covered by a conversion message.
    /// </summary>
    internal enum ConversionMessageContentScope
    {
        /// <summary>
        /// The node and all of its descendant nodes.
        /// </summary>
        SelfAndDescendantNodes,

        /// <summary>
        /// The node only.
        /// </summary>
        SelfNode
    }
}
