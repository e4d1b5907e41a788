namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Heap;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    /// <summary>
    /// A page info item special parser.  
    /// </summary>
    [Export("PageInfoSpecialParser", typeof(ISpecialParser)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class PageInfoSpecialParser : SpecificObjectParser<PageInfo>
    {
        private const int FlagsTag = 0;
        private const int CaptionTag = 1;
        private const int ForeColorTag = 2;
        private const int BackColorTag = 3;

        /// <summary>
        /// Called to coerce a parsed property. Allows the derrived class to make class specific corrections.
        /// by default this functions does nothing.
        /// </summary>
        /// <param name="parser">The parser.</param>
        /// <param name="value">The value.</param>
        protected override void HandleTagCore(ITagParser parser, PageInfo value)
        {
            // Tags with other numbers fall through unhandled; HandledTags must list exactly these
            // four.
            switch (parser.Name)
            {
                case ForeColorTag:
                    value.Foreground = parser.GetColor();
                    break;
                case BackColorTag:
                    value.Background = parser.GetColor();
                    break;
                case FlagsTag:
                    value.Flags = parser.GetInt32();
                    break;
                case CaptionTag:
                    value.Caption = parser.GetString();
                    break;
            }
        }

        /// <summary>
        /// Parses the Page Info item.
        /// From "labview/branches/2016/dev/source/heapobjs/TabControl.cpp"
        /// Symbol = "PageInfoItemLoader"
        /// </summary>
        /// <param name="data">The data obtained from the system element.</param>
        /// <param name="tagParser">The tag parser.</param>
        /// <returns>Pass the err back to the system.</returns>
        [ClassicSource("//labview/branches/2016/dev/source/heapobjs/TabControl.cpp#1924", Symbol = "PageInfoItemLoader")]
        public override object Parse(object data, ITagParser tagParser)
        {
            // The stored record is an array, so each element is parsed through base.Parse, which
            // routes every tag to HandleTagCore.
            return HeapParser.ParseArray(() => (PageInfo)base.Parse(data, tagParser), tagParser, SystemTags);
        }

        /// <summary>
        /// Returns an enumeration of handeld tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return ForeColorTag;
                yield return BackColorTag;
                yield return FlagsTag;
                yield return CaptionTag;
            }
        }
    }
}
