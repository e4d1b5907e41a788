namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element a <see cref="MergeScriptBuilder"/> writes into its merge script.
    /// </summary>
    public class MergeElementInfo
    {
        /// <summary>
        /// Creates the information of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        public MergeElementInfo(Element element)
        {
            Element = element;
        }

        /// <summary>Gets the element.</summary>
        public Element Element { get; }

        /// <summary>Gets or sets the path (relative to the merge location) of the owner the element is merged into; null for
        /// the merge location.</summary>
        public string Path { get; set; }
    }
}
