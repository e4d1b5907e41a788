/*
 * Fills one DigitalBusOrg from tagged data in the older layout: a cluster array of Int32 values, a
 * bus flag and a nested plot record. The nested PlotData is handed to the export named
 * GraphPlotDataPre2013SpecialParser. That export name is the only point where its tag handling
 * differs from GraphBusOrgSpecialParser.
 */
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphBusOrgPre2013SpecialParser
    /// </summary>
    [Export("GraphBusOrgPre2013SpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    class GraphBusOrgPre2013SpecialParser : SpecificObjectParser<DigitalBusOrg>
    {
        /// <summary>
        /// Handle tag core.
        /// </summary>
        /// <param name="tagParser">ITagParser.</param>
        /// <param name="value">DigitalBusOrg value.</param>
        protected override void HandleTagCore(ITagParser tagParser, DigitalBusOrg value)
        {
            switch (tagParser.Name)
            {
                case (int)DigitalBusOrgTags.ClusterArray:
                    // Passing the GetInt32 method group makes ParseArray read each element as a
                    // plain Int32 with the same SystemTags.
                    value.DigitalBusOrgClusterArray = HeapParser.ParseArray(tagParser.GetInt32, tagParser, this.SystemTags);
                    break;
                case (int)DigitalBusOrgTags.IsBus:
                    value.IsBus = tagParser.GetBoolean();
                    break;
                case (int)DigitalBusOrgTags.PlotData:
                    // The nested parser gets the raw data of this tag. The as cast leaves PlotData
                    // null, instead of throwing, if that parser returns something other than a
                    // PlotData.
                    value.PlotData = this.Host.GetExportedValue<ISpecialParser>("GraphPlotDataPre2013SpecialParser").Parse(tagParser.GetRawData(), tagParser) as PlotData;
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
