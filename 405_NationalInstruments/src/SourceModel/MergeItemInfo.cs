namespace NationalInstruments.SourceModel
{
    // Written new (341's discovery palette hands its discovered items to a merge script as text): a partial model item
    // given as its XML text, merged into the script after its elements (MergeScriptBuilder.AddItem).

    /// <summary>
    /// A partial model item, given as its XML text, to be merged into a merge script.
    /// </summary>
    public class MergeItemInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MergeItemInfo" /> class.
        /// </summary>
        /// <param name="code">The XML text of the item.</param>
        public MergeItemInfo(string code)
        {
            MOCCode = code;
        }

        /// <summary>Gets or sets the XML text of the item.</summary>
        public string MOCCode { get; set; }

        /// <summary>Gets or sets whether the item was added to its script as primary (copied by the user) rather than
        /// brought along by another item; true unless the script records otherwise.</summary>
        public bool IsPrimary { get; set; } = true;
    }
}
