/*
 * Reads an array of cursor records, building each element with the single-cursor tag handling
 * inherited from GraphCursorDataSpecialParser.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphCursorsSpecialParser
    /// </summary>
    [Export("GraphCursorsSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphCursorsSpecialParser : GraphCursorDataSpecialParser
    {
        /// <summary>
        /// Parse.
        /// </summary>
        /// <param name="data">data.</param>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parsed CursorData.</returns>
        public override object Parse(object data, ITagParser tagParser)
        {
            // The explicit cast throws InvalidCastException for an element whose base.Parse result
            // isn't a CursorData. A null result passes through the cast unchanged.
            return HeapParser.ParseArray(() => (CursorData)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }

    }
}
