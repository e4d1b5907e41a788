/*
 * Reads one plot record into a PlotData for the older layout. All tag handling sits in the public
 * static ParseCommonProperties. HandleTagCore forwards to it, and GraphPlotDataSpecialParser also
 * calls it before its fixed-point cases, so a change here affects both layouts. Tags with no case
 * fall out of the switch without effect, so unknown tags are skipped rather than rejected.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// GraphPlotDataPre2013SpecialParser class.
    /// </summary>
    [Export("GraphPlotDataPre2013SpecialParser", typeof(ISpecialParser))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ClassicSource(
         @"//labview/branches/2013/dev/source/heapobjs/StdGraph.cpp#29",
         Symbol = "StdGraph::LoadObjectData")]
    class GraphPlotDataPre2013SpecialParser : SpecificObjectParser<PlotData>
    {
        /// <summary>
        /// Plot data tag that is reported as handled but has no parsing case.
        /// </summary>
        internal const int UnnamedPlotDataTag = 17;

        /// <summary>
        /// Parse Common Properties.
        /// </summary>
        /// <param name="parser">ITagParser.</param>
        /// <param name="value">PlotData.</param>
        public static void ParseCommonProperties(ITagParser parser, PlotData value)
        {
            // Reader width is fixed per tag. Flags and Interpolation are one byte; the style,
            // width, plot flag and scale fields are Int16; Count and the index fields are Int32.
            // The enum casts store whatever value is read without checking that it is defined.
            switch (parser.Name)
            {
                case (int)PlotDataTags.Color:
                    value.Color = parser.GetColor();
                    break;
                case (int)PlotDataTags.Flags:
                    value.PlotDataFlags = (PlotFlags)parser.GetByte();
                    break;
                case (int)PlotDataTags.Interpolation:
                    value.Interpolation = (InterpolationMode)parser.GetByte();
                    break;
                case (int)PlotDataTags.LineStyle:
                    value.LineStyle = (PlotDataLineStyle)parser.GetInt16();
                    break;
                case (int)PlotDataTags.PointStyle:
                    value.PointStyle = (PointStyle)parser.GetInt16();
                    break;
                case (int)PlotDataTags.FillStyles:
                    value.FillStyles = (FillStyles)parser.GetInt16();
                    break;
                case (int)PlotDataTags.Width:
                    value.Width = parser.GetInt16();
                    break;
                case (int)PlotDataTags.PlotFlags:
                    value.PlotFlags = parser.GetInt16();
                    break;
                case (int)PlotDataTags.PlotName:
                    // PlotName uses GetLongPascalString, unlike the cursor Name, which uses
                    // GetString.
                    value.PlotName = parser.GetLongPascalString();
                    break;
                case (int)PlotDataTags.Count:
                    value.Count = parser.GetInt32();
                    break;
                // Color2 and PointColor both write PointColor, so when both appear the one read
                // later is kept.
                case (int)PlotDataTags.Color2:
                    value.PointColor = parser.GetColor();
                    break;
                case (int)PlotDataTags.PointColor:
                    value.PointColor = parser.GetColor();
                    break;
                case (int)PlotDataTags.XScale:
                    value.XScale = parser.GetInt16();
                    break;
                case (int)PlotDataTags.YScale:
                    value.YScale = parser.GetInt16();
                    break;
                case (int)PlotDataTags.Flags2:
                    // Flags2 is not stored in a field of its own; the Int32 is handed to SetBits
                    // on the PlotData.
                    value.SetBits(parser.GetInt32());
                    break;
                case (int)PlotDataTags.GTOIndex2:
                    // Only GTOIndex2 fills GtoIndex. GTOIndex is listed in HandledTags below but
                    // has no case here, so its value does not reach the PlotData.
                    value.GtoIndex = parser.GetInt32();
                    break;
            }
        }

        /// <summary>
        /// Handle Tag Core.
        /// </summary>
        /// <param name="parser">ITagParser.</param>
        /// <param name="value">PlotData.</param>
        protected override void HandleTagCore(ITagParser parser, PlotData value)
        {
            ParseCommonProperties(parser, value);
        }

        /// <summary>
        /// Handled Tags.
        /// </summary>
        protected override IEnumerable<int> HandledTags
        {
            get
            {
                // GraphPlotDataSpecialParser keeps its own copy of this list plus its fixed-point
                // tags, so the two lists don't change together.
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
                yield return UnnamedPlotDataTag;
                yield return (int)TagName.End;
            }
        }
    }
}
