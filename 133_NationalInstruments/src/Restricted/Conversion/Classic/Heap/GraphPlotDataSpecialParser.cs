/*
 * Reads one plot record into a PlotData for the newer layout, which is the older layout plus five
 * fixed-point tags. Every tag first goes through
 * GraphPlotDataPre2013SpecialParser.ParseCommonProperties and then through the switch below.
 * Neither switch has a default, so a tag known to only one of them passes through the other
 * untouched. GraphMPlotSpecialParser inherits this handling, and GraphBusOrgSpecialParser reaches
 * it through its export name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphPlotDataSpecialParser class.
    /// </summary>
    [Export("GraphPlotDataSpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource(
        @"//labview/branches/2013/dev/source/heapobjs/StdGraph.cpp#12469",
        Symbol = "StdGraph::LoadMultiPlotDataHandle")]
    class GraphPlotDataSpecialParser : SpecificObjectParser<PlotData>
    {
        /// <summary>
        /// Handle Tag Core.
        /// </summary>
        /// <param name="parser">ITagParser.</param>
        /// <param name="value">PlotData.</param>
        protected override void HandleTagCore(ITagParser parser, PlotData value)
        {
            // This call runs for every tag, including the fixed-point ones, which match no case
            // there and leave value unchanged.
            GraphPlotDataPre2013SpecialParser.ParseCommonProperties(parser, value);
            switch (parser.Name)
            {
                // Word length, integer length, fraction digits and style are stored as the Int32
                // values read, with no range check; the signed flag is read as a Boolean.
                case (int)PlotDataTags.FixPtWordLength:
                    value.FixedPointWordLength = parser.GetInt32();
                    break;
                case (int)PlotDataTags.FixPtIntLength:
                    value.FixedPointIntegerLength = parser.GetInt32();
                    break;
                case (int)PlotDataTags.FixPtIsSigned:
                    value.FixedPointIsSigned = parser.GetBoolean();
                    break;
                case (int)PlotDataTags.FixPtFractionDigits:
                    value.FixedPointFractionDigits = parser.GetInt32();
                    break;
                case (int)PlotDataTags.FixPtStyle:
                    value.FixedPointStyle = parser.GetInt32();
                    break;
            }
        }

        /// <summary>
        /// Handled Tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                yield return (int)PlotDataTags.Color;
                yield return (int)PlotDataTags.Flags;
                yield return (int)PlotDataTags.Interpolation;
                yield return (int)PlotDataTags.LineStyle;
                yield return (int)PlotDataTags.PointStyle;
                yield return (int)PlotDataTags.FillStyles;
                yield return (int)PlotDataTags.Width;
                yield return (int)PlotDataTags.PlotFlags;
                yield return (int)PlotDataTags.PlotName;
                yield return (int)PlotDataTags.Count;
                yield return (int)PlotDataTags.GTOIndex;
                yield return (int)PlotDataTags.Color2;
                yield return (int)PlotDataTags.PointColor;
                yield return (int)PlotDataTags.XScale;
                yield return (int)PlotDataTags.YScale;
                yield return (int)PlotDataTags.Flags2;
                yield return (int)PlotDataTags.GTOIndex2;
                // The shared constant keeps this list's unnamed tag equal to the one in the older
                // parser's list.
                yield return GraphPlotDataPre2013SpecialParser.UnnamedPlotDataTag;
                yield return (int)PlotDataTags.FixPtWordLength;
                yield return (int)PlotDataTags.FixPtIntLength;
                yield return (int)PlotDataTags.FixPtIsSigned;
                yield return (int)PlotDataTags.FixPtFractionDigits;
                yield return (int)PlotDataTags.FixPtStyle;
                yield return (int)TagName.End;
            }
        }
    }
}
