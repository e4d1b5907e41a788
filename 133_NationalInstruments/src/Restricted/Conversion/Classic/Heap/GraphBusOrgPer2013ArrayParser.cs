/*
 * Parses an array of DigitalBusOrg records using the older-layout element handling of
 * GraphBusOrgPre2013SpecialParser. It is exported under the name GraphBusOrgPre2013ArrayParser.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphBusOrgPer2013ArrayParser
    /// </summary>
    [Export("GraphBusOrgPre2013ArrayParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphBusOrgPer2013ArrayParser : GraphBusOrgPre2013SpecialParser
    {
        /// <summary>
        /// Parse.
        /// </summary>
        /// <param name="data">data.</param>
        /// <param name="tagParser">ITagParser.</param>
        /// <returns>Parsed DigitalBusOrg.</returns>
        public override object Parse(object data, ITagParser tagParser)
        {
            // Each element comes from base.Parse, so its nested PlotData is read through the
            // GraphPlotDataPre2013SpecialParser export rather than the newer plot parser.
            return HeapParser.ParseArray(() => (DigitalBusOrg)base.Parse(data, tagParser), tagParser, this.SystemTags);
        }
    }
}
