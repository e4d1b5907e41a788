namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// A Tag where the Name and TagName members are equal
    /// </summary>
    public class BasicTag : ITag
    {
        /// <summary>
        /// The tag's name is also its TagName.
        /// </summary>
        private string _tagName;

        /// <summary>
        /// Initialize a BasicTag with the given name
        /// </summary>
        /// <param name="tagName">the name of the tag.  This will also be the TagName for the tag</param>
        public BasicTag(string tagName)
        {
            _tagName = tagName;
        }

        /// <summary>
        /// The TagName for this tag
        /// </summary>
        public string TagName { get { return _tagName; } }
    }
}
