namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Contains information about partial models that have been merged after the <see cref="ModelGenerator.GenerateMergedModelOperation"/> has executed.
    /// </summary>
    public class ParsedMergeItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParsedMergeItem"/> class.
        /// </summary>
        public ParsedMergeItem()
        {
        }

        /// <summary>
        /// Gets or sets the merge item that was specified for merging in the <see cref="ModelGenerator"/>.
        /// </summary>
        /// <value>The merge item that was specified for merging in the <see cref="ModelGenerator"/>.</value>
        public MergeItem Item { get; set; }

        /// <summary>
        /// Gets or sets the element the code merged into.
        /// </summary>
        /// <value>The element the code merged into.</value>
        public Element Element { get; set; }
    }
}
