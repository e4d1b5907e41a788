namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    
    /// <summary>
    /// List hierarchy abstract parser, restoring an item from the list into a Object
    /// </summary>
    internal abstract class ReadAndIgnoreArrayStruct : CommonArraySpecialParser<object>
    {
        /// <summary>
        /// Chooses the item parser function.
        /// </summary>
        /// <param name="tagParser">The tag parser.</param>
        /// <returns>the prser to be used for one item</returns>
        protected override HeapParser.ParseFunction<object> GetParseFunction(ITagParser tagParser)
        {
            // Each element's tags are consumed and discarded, so the reader moves past the
            // element; only the default valid tags are accepted.
            return new ReadAndIgnoreAllTags(tagParser, CommonSpecialParser._defaultValidTags).LoadElement;
        }

        /// <summary>
        /// Parses all tags and ignore the their results as we do not want to use or save the value.
        /// </summary>
        private class ReadAndIgnoreAllTags
        {
            private readonly ITagParser _tagParser;
            private readonly IValidTags _expectedTags;

            public ReadAndIgnoreAllTags(ITagParser tagParser, IValidTags expectedTags)
            {
                _tagParser = tagParser;
                _expectedTags = expectedTags;
            }

            public object LoadElement()
            {
                object nop = null;
                ParseAllTagsUntilEndRecursive(_tagParser, null, null, _expectedTags, false, ref nop);
                // Always null, because only the stream position matters, not the element's value.
                return nop;
            }
        }
    }
}
