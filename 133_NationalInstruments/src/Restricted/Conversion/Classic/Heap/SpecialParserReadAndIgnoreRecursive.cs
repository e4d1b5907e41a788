using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Parser for special parser type 80 and 36.
    /// </summary>
    [Export("SpecialParserReadAndIgnoreRecursive", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SpecialParserReadAndIgnoreRecursive : CommonSpecialParser
    {
        #region Overrides of CommonSpecialParser

        /// <inheritdoc/>
        public override object Parse(object data, ITagParser tagParser)
        {
            // Consumes every nested tag up to the matching end so the heap stays positioned after
            // this object; the contents are discarded.
            ParseAllTagsUntilEndRecursive(tagParser, null);

            // For some reason, this special parser doesn't set the control heap object data to null - but it doesn't do
            // anything with the tags inside, either, so leaving it null
            return null;
        }

        #endregion
    }
}
