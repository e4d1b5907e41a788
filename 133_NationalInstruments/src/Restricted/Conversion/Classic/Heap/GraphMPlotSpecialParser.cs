/*
 * Reads an array of plot records in the newer layout. Each element is parsed by the inherited
 * GraphPlotDataSpecialParser handling, which adds the fixed-point tags to the common plot tags.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphMPlotSpecialParser class.
    /// </summary>
    [Export("GraphMPlotSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphMPlotSpecialParser : GraphPlotDataSpecialParser
    {
        /// <summary>
        /// Parse.
        /// </summary>
        /// <param name="data">data.</param>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parsed PlotData.</returns>
        [ClassicSource(@"//labview/branches/2016/dev/source/heapobjs/StdGraph.cpp#13966", Symbol = "ScaleDataHandleLoader")]
        public override object Parse(object data, ITagParser tagParser)
        {
            // A base.Parse result that isn't a PlotData makes the cast throw InvalidCastException,
            // while null passes through unchanged. Calling base keeps this from re-entering the
            // array override.
            return HeapParser.ParseArray(() => (PlotData)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }
    }
}
