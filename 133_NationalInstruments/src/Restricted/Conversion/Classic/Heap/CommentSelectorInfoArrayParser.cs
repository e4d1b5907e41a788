using System;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// "Special" parser that specifically parses a list of "LMSelector" tags into an array of 'CommentSelectorInfo' C#' objects.
    /// </summary>
    [Export("CommentSelectorInfoArrayParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class CommentSelectorInfoArrayParser : CommonSpecialParser
    {
        /// <summary>
        /// Parses a tag.
        /// </summary>
        /// <param name="data">byte array containing the tag's data.</param>
        /// <param name="tagParser">Object containing tag information to parse.</param>
        /// <returns></returns>
        public override object Parse(object data, ITagParser tagParser)
        {
            // Each element is handled by the shared CommentSelectorInfoParser export, so element
            // parsing follows that parser's tag rules.
            return HeapParser.ParseArray<CommentSelectorInfo>(Host.GetSharedExportedValue<CommentSelectorInfoParser>(), tagParser, SystemTags);
        }
    }
}
