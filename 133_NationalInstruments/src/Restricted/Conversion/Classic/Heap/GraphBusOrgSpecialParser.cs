/*
 * Fills one DigitalBusOrg from tagged data: its cluster array of Int32 values, its bus flag and a
 * nested plot record. The plot record is read by the export named GraphPlotDataSpecialParser,
 * which also covers the fixed-point plot tags. This class carries no Export attribute itself;
 * GraphBusOrgArrayParser derives from it to read whole arrays.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphBusOrgSpecialParser
    /// </summary>
    class GraphBusOrgSpecialParser : SpecificObjectParser<DigitalBusOrg>
    {
        /// <summary>
        /// Handle Tag Core.
        /// </summary>
        /// <param name="tagParser">ITagParser.</param>
        /// <param name="value">DigitalBusOrg value.</param>
        protected override void HandleTagCore(ITagParser tagParser, DigitalBusOrg value)
        {
            switch (tagParser.Name)
            {
                case (int)DigitalBusOrgTags.ClusterArray:
                    value.DigitalBusOrgClusterArray = HeapParser.ParseArray(tagParser.GetInt32, tagParser, this.SystemTags);
                    break;
                case (int)DigitalBusOrgTags.IsBus:
                    value.IsBus = tagParser.GetBoolean();
                    break;
                case (int)DigitalBusOrgTags.PlotData:
                    // The as cast sets PlotData to null rather than throwing if the looked-up
                    // parser returns a non-PlotData object.
                    value.PlotData = this.Host.GetExportedValue<ISpecialParser>("GraphPlotDataSpecialParser").Parse(tagParser.GetRawData(), tagParser) as PlotData;
                    break;
            }
        }

        /// <summary>
        /// Handled tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return (int)DigitalBusOrgTags.ClusterArray;
                yield return (int)DigitalBusOrgTags.IsBus;
                yield return (int)DigitalBusOrgTags.PlotData;
                yield return (int)TagName.End;
            }
        }
    }
}
