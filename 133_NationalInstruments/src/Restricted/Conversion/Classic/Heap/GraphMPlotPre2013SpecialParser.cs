/*
 * Reads an array of plot records in the older layout. Each element is one PlotData produced by the
 * inherited GraphPlotDataPre2013SpecialParser handling, so the fixed-point plot tags are not among
 * the handled tags.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphMPlotPre2013SpecialParser class.
    /// </summary>
    [Export("GraphMPlotPre2013SpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphMPlotPre2013SpecialParser : GraphPlotDataPre2013SpecialParser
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
            // base.Parse sits inside the lambda rather than being called once up front, so the
            // element parse runs whenever ParseArray invokes the delegate. Calling base avoids
            // re-entering this override.
            return HeapParser.ParseArray(() => (PlotData)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }
    }
}
