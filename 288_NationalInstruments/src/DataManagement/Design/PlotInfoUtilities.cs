/*
 * Builds the list of PlotInfo entries that describe each plot a graph will draw from some data,
 * and trims data down to a maximum plot count. AppendPlotInfoList sorts the data by its runtime
 * shape and ValriTor type: range data, complex data, numeric arrays, waveforms, clusters or loose
 * lists. Each case creates one or more entries labelled by plot index, with complex data split
 * into real and imaginary entries. Waveform and range metadata entries are read from extended
 * property dictionaries through a shared set of TryGet helpers. Every path appends to the caller's
 * list and never clears it, so labels that use the list's count carry on numbering after what is
 * already there.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.DataManagement.Design
{
    internal static class PlotInfoUtilities
    {
        /// <summary>
        /// Method that appends the plot information from the StorerControlState to the list of plot info.
        /// </summary>
        /// <param name="data">The graph data.</param>
        /// <param name="plotInfoList">The plot info list.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="dataType">The data type of the graph data.</param>
        public static void AppendPlotInfoList(object data, List<PlotInfo> plotInfoList, ICompositionHost host,
            ValriTor dataType)
        {
            // Range data already carries per-plot metadata, so it is handled before any type
            // checks and does not look at dataType.
            var graphRangeData = data as GraphRangeData;
            if (graphRangeData != null)
            {
                // Appends one entry per plot metadata item, taking its colour, thickness, range,
                // units and formatter from the stored properties.
                AppendFromGraphRangeData(host, graphRangeData, plotInfoList);
            }
            else if (CheckAndAppendComplexPlotInfo(data, plotInfoList, dataType, host))
            {
                // do nothing here
            }
            else if (dataType.IsArrayOfType(type => type.IsNumeric(), 1))
            {
                // A 1D numeric array is one plot; it is not a waveform, so the core helper falls
                // through to a plain entry labelled by list position.
                AppendPlotInfoListCore(data, plotInfoList, host);
            }
            else if (dataType.IsArrayOfType(type => type.IsNumeric(), 2))
            {
                // If data is not an Array the count is null, the i < count comparison is false,
                // and no entries are added; for a 4x100 array it adds four entries, labelled from
                // index 0 to 3.
                int? count = (data as Array)?.GetLength(0);
                for (int i = 0; i < count; i++)
                {
                    var plotInfo = new PlotInfo {Label = GetDefaultPlotLabel(i)};
                    plotInfoList.Add(plotInfo);
                }
            }
            else
            {
                // The checks below are separate if statements, not an else-if chain, so one value
                // may be tested against more than one of them.
                if (data is HistoryBuffer2D<AnalogWaveform<double>> hb)
                {
                    // If just one row is stored this is not recognized as a 2d bletch
                    for (int i = 0; i < hb.Width; i++)
                    {
                        // Only row 0 of the history buffer is read, giving one entry per column
                        // across the buffer's width.
                        AppendPlotInfoListCore(hb[0, i], plotInfoList, host);
                    }
                }

                if (dataType.IsWaveform())
                {
                    AppendPlotInfoListCore(data, plotInfoList, host);
                }

                // A 1D array whose element cluster has the coordinate field layout counts as a
                // single plot.
                if (dataType.IsArrayOfType(type => type.IsCluster(), 1) &&
                    GraphDataTypeChecker.IsCoordinateCluster(
                        dataType.GetElementType().GetFields().ToArray(),
                        GraphDataTypeChecker.TypeFilterForGraphDataView))
                {
                    AppendPlotInfoListCore(data, plotInfoList, host);
                }
                else if (GraphDataTypeChecker.IsAllowedCluster(dataType, GraphDataTypeChecker.TypeFilterForGraphDataView))
                {
                    AppendPlotInfoListCore(data, plotInfoList, host);
                }
                else if (data is ClusterFieldCollection ctc)
                {
                    // Each cluster in the collection is handled by a recursive call that uses the
                    // element type, so nested waveforms or arrays get their own entries.
                    var type = dataType.GetElementType();
                    foreach (var cluster in ctc)
                    {
                        AppendPlotInfoList(cluster, plotInfoList, host, type);
                    }
                }
                else if (data is object[] arr && arr.Any())
                {
                    // Arrays of object should be handled for loose
                    // object lists returned from graph data views.
                    foreach (var element in arr)
                    {
                        // Empty object arrays are excluded by Any above, so they add nothing and
                        // also skip the IList branch below.
                        AppendPlotInfoListCore(element, plotInfoList, host);
                    }
                }
                else if (data is IList list && list.Count > 0)
                {
                    foreach (var element in list)
                    {
                        // object[] also implements IList, but it is caught by the branch above;
                        // this branch covers other non-empty lists, with each element treated as
                        // its own plot.
                        AppendPlotInfoListCore(element, plotInfoList, host);
                    }
                }
            }
        }

        /// <summary>
        /// Method that reduces the data in the GraphRangeData object or arrayified loose waveforms to the specified plot count
        /// </summary>
        /// <param name="data">The graph data.</param>
        /// <param name="maxPlotCount">The maximum number of plots allowed.</param>
        /// <returns>The supplied data, reduced in size to maximum number of plots supplied.</returns>
        public static object ReducePlots(object data, int maxPlotCount)
        {
            var rangeData = data as GraphRangeData;
            if (rangeData != null)
            {
                // Uses >= rather than >, so range data with exactly maxPlotCount plots is still
                // replaced by a subset of the same size.
                if (rangeData.PlotData.Count >= maxPlotCount)
                {
                    return rangeData.GetPlotSubset(0, maxPlotCount);
                }
            }
            else
            {
                // Other data is reduced based on its ValriTor type, worked out from the value
                // itself.
                var blobType = data.GetValriTor();

                // Scalars, single waveforms, single clusters and 1D numeric arrays count as one
                // plot each, so they are returned unchanged.
                if (blobType.IsNumeric() || blobType.IsWaveform() || blobType.IsCluster() ||
                    blobType.IsArrayOfType(type => type.IsNumeric(), 1))
                {
                    // do nothing here
                }
                else if (blobType.IsArrayOfType(type => type.IsAnalogWaveform(), 1))
                {
                    // Assumes arrays of analog waveforms arrive as object[]; the cast throws if
                    // they are stored as some other array type.
                    if (((object[]) data).Length >= maxPlotCount)
                    {
                        return ((object[]) data).Take(maxPlotCount).ToArray();
                    }
                }
                else if (blobType.IsArrayOfType(type => type.IsCluster(), 1))
                {
                    var ctc = (ClusterFieldCollection) data;
                    if (ctc.Count >= maxPlotCount)
                    {
                        // The result is a plain array of the first maxPlotCount clusters, not a
                        // ClusterFieldCollection, so callers get a different runtime type after
                        // reduction.
                        return ctc.Take(maxPlotCount).ToArray();
                    }
                }
                else if (blobType.IsArrayOfType(type => type.IsNumeric(), 2))
                {
                    var arr = (Array) data;
                    var totalWidth = arr.GetLength(0);
                    var orignalHeight = arr.GetLength(1);
                    // Strict >, unlike the branches above, so an array that already has
                    // maxPlotCount rows is returned as is.
                    if (totalWidth > maxPlotCount)
                    {
                        totalWidth = maxPlotCount;
                        var dataToBroadcast = Array.CreateInstance(ListHelper.GetElementType(arr), totalWidth, orignalHeight);
                        // Array.Copy walks a multidimensional array in row-major order, so copying
                        // the target's element count takes whole leading rows: a 5x100 array with
                        // a maximum of 3 gives a 3x100 array holding 300 values from rows 0 to 2.
                        Array.Copy(arr, dataToBroadcast, dataToBroadcast.Length);
                        return dataToBroadcast;
                    }
                }
            }

            // Reached when there is nothing to trim, or when the type is not one of the cases
            // above.
            return data;
        }

        /// <summary>
        /// Returns the data type representative of the component data of a split complex blob. This type
        /// can be used as the data type for generated plots.
        /// </summary>
        /// <param name="complexArrayType">The incoming complex array type.</param>
        /// <returns>Returns the components of an incoming complex array.</returns>
        private static ValriTor GetDecomposedComplexPlotDataType(ValriTor complexArrayType)
        {
            // For a 1D complex array this is the complex scalar; in the nested case it is the
            // inner complex array.
            var complex = complexArrayType.GetElementType();
            if (complex.IsArray())
            {
                // Only ComplexDouble maps to double; any other complex element type maps to the
                // single-precision array type.
                var arrayElementType = complex.GetElementType().Equals(SolvaNia.ComplexDouble)
                    ? SolvaNia.DoubleArray1D
                    : SolvaNia.SingleArray1D;
                var clusterBuilder = arrayElementType.Factory.DefineCluster();
                clusterBuilder.DefineField(arrayElementType, ClusterFieldExtensions.MakeDefaultFieldName(1));
                // The nested case gives an array of one-field clusters, each holding a real-valued
                // 1D array, so each row's part has the same shape as the data.
                var representativeType = clusterBuilder.CreateType().MakeArray();
                return representativeType;
            }
            else
            {
                // A plain complex element maps to a 1D real array type, used for both the real and
                // imaginary entries.
                var representativeType = complex.Equals(SolvaNia.ComplexDouble)
                    ? SolvaNia.DoubleArray1D
                    : SolvaNia.SingleArray1D;
                return representativeType;
            }
        }

        /// <summary>
        /// Checks the data for complex type and creates the plot info
        /// </summary>
        /// <param name="data">Input data to check for complex type</param>
        /// <param name="plotInfoList">List of plot info</param>
        /// <param name="blobType">ValriTor for input data</param>
        /// <param name="host">Composition host service to get at the ni entrepreneur</param>
        /// <returns>True if the data type is of any of the complex types. False otherwise</returns>
        private static bool CheckAndAppendComplexPlotInfo(object data, List<PlotInfo> plotInfoList, ValriTor blobType,
            ICompositionHost host)
        {
            // A 1D complex array is one signal, so it becomes exactly two entries, real then
            // imaginary, sharing a label base taken from the list's current count.
            if (blobType.IsArrayOfType(type => type.IsComplex(), 1))
            {
                var representativeType = GetDecomposedComplexPlotDataType(blobType);
                var labelBase = GetDefaultPlotLabel(plotInfoList.Count);
                var plotInfo =
                    new PlotInfo
                    {
                        Label = labelBase + LocalizedStrings.PlotLabelRealTag,
                        DataType = representativeType
                    };
                plotInfoList.Add(plotInfo);
                plotInfo =
                    new PlotInfo
                    {
                        Label = labelBase + LocalizedStrings.PlotLabelImaginaryTag,
                        DataType = representativeType
                    };
                plotInfoList.Add(plotInfo);
                return true;
            }

            // Both the 2D form and the array-of-1D-arrays form are treated as one complex signal
            // per row.
            bool immediateFlag = blobType.IsArrayOfType(type => type.IsComplex(), 2);
            bool nestedFlag = blobType.IsArrayOfType(type => type.IsArrayOfType(t => t.IsComplex(), 1), 1);

            if (immediateFlag || nestedFlag)
            {
                var representativeType = GetDecomposedComplexPlotDataType(blobType);
                // Row labels use the loop index i, not the list count, so numbering starts at 0
                // again even when the list already holds entries; three rows add six entries.
                int count = ((Array) data).GetLength(0);
                for (int i = 0; i < count; i++)
                {
                    var labelBase = GetDefaultPlotLabel(i);
                    var plotInfo =
                        new PlotInfo
                        {
                            Label = labelBase + LocalizedStrings.PlotLabelRealTag,
                            DataType = representativeType
                        };
                    plotInfoList.Add(plotInfo);
                    plotInfo =
                        new PlotInfo
                        {
                            Label = labelBase + LocalizedStrings.PlotLabelImaginaryTag,
                            DataType = representativeType
                        };
                    plotInfoList.Add(plotInfo);
                }

                return true;
            }

            // Computed before the waveform type tests; the single-waveform cases use it, while the
            // array cases overwrite it for each element.
            var label = GetDefaultPlotLabel(plotInfoList.Count);
            if (data is ComplexWaveform<ComplexDouble> closeWaveF)
            {
                // Index 0 is used as the real part and index 1 as the imaginary part, matching the
                // tags attached below.
                var waveFormForimaginaryReal = ComplexSplitter.GetWaveformsFromComplexWaveform(closeWaveF);
                plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[0], label, host,
                    LocalizedStrings.PlotLabelRealTag));
                plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[1], label, host,
                    LocalizedStrings.PlotLabelImaginaryTag));
                return true;
            }
            else if (data is ComplexWaveform<ComplexSingle> cwaveF)
            {
                var waveFormForimaginaryReal = ComplexSplitter.GetWaveformsFromComplexWaveform(cwaveF);
                plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[0], label, host,
                    LocalizedStrings.PlotLabelRealTag));
                plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[1], label, host,
                    LocalizedStrings.PlotLabelImaginaryTag));
                return true;
            }
            else
            {
                // Waveform arrays number their labels from 0 with this counter, no matter how many
                // entries the list already holds.
                int ctr = 0;
                if (data is ComplexWaveform<ComplexDouble>[] wf8BArray)
                {
                    foreach (var wf in wf8BArray)
                    {
                        label = GetDefaultPlotLabel(ctr++);
                        var waveFormForimaginaryReal = ComplexSplitter.GetWaveformsFromComplexWaveform(wf);
                        plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[0], label, host,
                            LocalizedStrings.PlotLabelRealTag));
                        plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[1], label, host,
                            LocalizedStrings.PlotLabelImaginaryTag));
                    }

                    return true;
                }
                else if (data is ComplexWaveform<ComplexSingle>[] wf4BArray)
                {
                    foreach (var wf in wf4BArray)
                    {
                        label = GetDefaultPlotLabel(ctr++);
                        var waveFormForimaginaryReal = ComplexSplitter.GetWaveformsFromComplexWaveform(wf);
                        plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[0], label, host,
                            LocalizedStrings.PlotLabelRealTag));
                        plotInfoList.Add(TryCreateFromWaveform(waveFormForimaginaryReal[1], label, host,
                            LocalizedStrings.PlotLabelImaginaryTag));
                    }

                    return true;
                }
            }

            // False tells the caller that the data is not complex, so it goes on to the numeric,
            // waveform and cluster checks.
            return false;
        }

        /// <summary>
        /// Method that appends the plot information from the data to the list plot info.
        /// </summary>
        /// <param name="data">The graph data.</param>
        /// <param name="plotInfoList">The plot info list.</param>
        /// <param name="host">The composition host.</param>
        private static void AppendPlotInfoListCore(object data, List<PlotInfo> plotInfoList, ICompositionHost host)
        {
            // The label index is the current list length, so the first plot gets the bare default
            // label and later plots are numbered in sequence.
            string label = GetDefaultPlotLabel(plotInfoList.Count);

            // Tries each supported analog waveform sample type in turn; TryCreateFromWaveform
            // returns null when the cast produced null, and the first match wins.
            PlotInfo plotInfo = TryCreateFromWaveform(data as AnalogWaveform<double>, label, host);
            if (plotInfo != null)
            {
                plotInfoList.Add(plotInfo);
                return;
            }

            plotInfo = TryCreateFromWaveform(data as AnalogWaveform<float>, label, host);
            if (plotInfo != null)
            {
                plotInfoList.Add(plotInfo);
                return;
            }

            plotInfo = TryCreateFromWaveform(data as AnalogWaveform<int>, label, host);
            if (plotInfo != null)
            {
                plotInfoList.Add(plotInfo);
                return;
            }

            // Anything that is not one of those waveform types gets a minimal entry with just a
            // label and the data's own type.
            plotInfo = new PlotInfo
            {
                Label = label,
                DataType = data.GetValriTor()
            };
            plotInfoList.Add(plotInfo);
        }

        /// <summary>
        /// Index 0 returns the localized default label as it is; any positive index appends its
        /// number, so index 3 gives that label followed by "3".
        /// </summary>
        internal static string GetDefaultPlotLabel(int plotIndex)
        {
            var defaultPlotLabel = LocalizedStrings.DefaultPlotLabel;
            if (plotIndex > 0)
            {
                defaultPlotLabel = defaultPlotLabel + plotIndex.ToString();
            }

            return defaultPlotLabel;
        }

        /// <summary>
        /// Method that appends plot infos to the list based on the data in the GraphRangeData.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="rangeData">The range data.</param>
        /// <param name="plotInfoList">The plot info list.</param>
        private static void AppendFromGraphRangeData(ICompositionHost host, GraphRangeData rangeData,
            List<PlotInfo> plotInfoList)
        {
            var count = rangeData.PlotMetaData.Count;

            for (int i = 0; i < count; i++)
            {
                // Each metadata item becomes one entry, labelled by its index unless a channel
                // name replaces that label.
                if (i < rangeData.PlotMetaData.Count)
                {
                    var plotSuffix = string.Empty;
                    // If the Channel Name is empty
                    var plotLabel = GetDefaultPlotLabel(i);
                    var plotMetadata = rangeData.PlotMetaData[i];
                    var extendedProperties = rangeData.PlotMetaData[i].Properties;
                    var waveformMetadata = (ExtendedPropertyDictionary) null;
                    // A missing unit description property gives an empty unit string, which later
                    // also becomes the unit of the fallback formatter.
                    var yUnit = extendedProperties["NI_UnitDescription"] !=
                                null
                        ? (string) extendedProperties["NI_UnitDescription"]
                        : string.Empty;
                    var type = rangeData.PlotMetaData[i].DataType;

                    if (type.IsAnalogWaveform())
                    {
                        var channelName = extendedProperties["NI_ChannelName"] as string;
                        // Whitespace-only channel names are ignored, so the index-based default
                        // label stays.
                        if (!string.IsNullOrWhiteSpace(channelName))
                        {
                            plotLabel = channelName;
                        }

                        // Waveform timing metadata is only built when the plot has a start time;
                        // otherwise WaveformMetadata stays null.
                        if (plotMetadata.TryGetStartTime(out var time))
                        {
                            waveformMetadata = TryGetWaveformMetadata(time.ToDateTime(), plotMetadata.Increment,
                                plotMetadata.SampleCount, plotMetadata.WaveformProperties);
                        }
                    }

                    var complexPart = GraphRangeData.GetComplexPartForPlot(rangeData.PlotMetaData[i]);
                    // None adds no suffix, Real adds the real tag, and every other value,
                    // including any added later, is labelled imaginary.
                    switch (complexPart)
                    {
                        case ComplexPart.None:
                            // Do nothing.
                            break;
                        case ComplexPart.Real:
                            plotSuffix = LocalizedStrings.PlotLabelRealTag;
                            break;
                        default:
                            plotSuffix = LocalizedStrings.PlotLabelImaginaryTag;
                            break;
                    }

                    var plotInfo = new PlotInfo
                    {
                        Label = plotLabel + plotSuffix,
                        Color = TryGetPlotColor(extendedProperties),
                        Thickness = TryGetPlotThickness(extendedProperties),
                        DataType = type,
                        Units = yUnit,
                        PlotRange = TryGetPlotRange(extendedProperties),
                        WaveformMetadata = waveformMetadata,
                        CustomYValueFormatter = TryGetCustomYValueFormatter(host, extendedProperties, yUnit)
                    };
                    plotInfoList.Add(plotInfo);
                }
            }
        }

        /// <summary>
        /// A null waveform returns null instead of throwing, which lets AppendPlotInfoListCore
        /// chain one attempt per sample type; the complex tag is added after either the channel
        /// name or the fallback label.
        /// </summary>
        private static PlotInfo TryCreateFromWaveform<T>(AnalogWaveform<T> waveform, string fallbackLabel,
            ICompositionHost host, string complexNameTag = "")
        {
            PlotInfo plotInfo = null;
            if (waveform != null)
            {
                plotInfo = new PlotInfo
                {
                    Label = (!string.IsNullOrWhiteSpace(waveform.ChannelName)
                                ? waveform.ChannelName
                                : fallbackLabel) + complexNameTag,
                    Color = TryGetWaveformPlotColor(waveform),
                    Thickness = TryGetWaveformPlotThickness(waveform),
                    DataType = waveform.GetValriTor(),
                    Units = waveform.UnitDescription,
                    PlotRange = TryGetWaveformPlotRange(waveform),
                    WaveformMetadata = TryGetWaveformMetadata(waveform),
                    CustomYValueFormatter = TryGetWaveformCustomYValueFormatter(waveform, host)
                };
            }

            return plotInfo;
        }

        private static Range<double>? TryGetWaveformPlotRange<T>(AnalogWaveform<T> waveform)
        {
            return TryGetPlotRange(waveform.ExtendedProperties);
        }

        private static Range<double>? TryGetPlotRange(ExtendedPropertyDictionary properties)
        {
            // Both bounds must be present; a lone maximum or minimum gives no range.
            if (properties.Contains(WaveformMetadataKeys.PlotMaximum) &&
                properties.Contains(WaveformMetadataKeys.PlotMinimum))
            {
                // 2012-07-27 DAQ PDM handling of NIVariant is broken, so we might also have double instead.
                NIVariant maxValue = properties[WaveformMetadataKeys.PlotMaximum] as NIVariant;
                NIVariant minValue = properties[WaveformMetadataKeys.PlotMinimum] as NIVariant;

                // Bounds may be stored as NIVariant wrapping a double or as plain doubles; both
                // forms are accepted, but mixed or non-double values give null.
                if (maxValue != null && minValue != null &&
                    maxValue.Data is double && minValue.Data is double)
                {
                    double dMin = (double) minValue.Data;
                    double dMax = (double) maxValue.Data;

                    // Requires a strictly positive span: a minimum of 0 and a maximum of 10 gives
                    // a range, while 5 and 5, or reversed bounds, give null.
                    if (dMax > dMin)
                    {
                        return Range.Create(dMin, dMax);
                    }
                }
                else if (properties[WaveformMetadataKeys.PlotMaximum] is double &&
                         properties[WaveformMetadataKeys.PlotMinimum] is double)
                {
                    double dMin = (double) properties[WaveformMetadataKeys.PlotMinimum];
                    double dMax = (double) properties[WaveformMetadataKeys.PlotMaximum];

                    if (dMax > dMin)
                    {
                        return Range.Create(dMin, dMax);
                    }
                }
            }

            return null;
        }

        private static Color? TryGetWaveformPlotColor<T>(AnalogWaveform<T> waveform)
        {
            return TryGetPlotColor(waveform.ExtendedProperties);
        }

        private static Color? TryGetPlotColor(ExtendedPropertyDictionary extendedProperties)
        {
            if (extendedProperties.Contains(WaveformMetadataKeys.PlotColorARGB))
            {
                // A colour stored as anything other than a string is ignored, and null is
                // returned.
                var colorString = extendedProperties[WaveformMetadataKeys.PlotColorARGB] as string;
                if (colorString != null)
                {
                    try
                    {
                        // The string is parsed by the WPF ColorConverter; a FormatException from
                        // an unreadable value is caught below, so a bad colour leaves the plot
                        // colour unset.
                        var converter = ColorConverter.ConvertFromString(colorString);
                        if (converter != null)
                        {
                            return (Color) converter;
                        }
                    }
                    catch (FormatException)
                    {
                        // Bad color string, bail.
                    }
                }
            }

            return null;
        }

        private static double? TryGetWaveformPlotThickness<T>(AnalogWaveform<T> waveform)
        {
            return TryGetPlotThickness(waveform.ExtendedProperties);
        }

        private static double? TryGetPlotThickness(ExtendedPropertyDictionary extendedProperties)
        {
            if (extendedProperties.Contains(WaveformMetadataKeys.PlotThickness))
            {
                // The as double? cast yields null when the stored value is not a double, so a
                // badly typed thickness is dropped quietly.
                return extendedProperties[WaveformMetadataKeys.PlotThickness] as double?;
            }

            return null;
        }

        private static ExtendedPropertyDictionary TryGetWaveformMetadata<T>(AnalogWaveform<T> waveform)
        {
            // The sample interval is passed in seconds so that duration and rate below come out in
            // seconds and hertz.
            return TryGetWaveformMetadata(waveform.Timing.StartTime, waveform.PrecisionTiming.SampleInterval.TotalSeconds,
                waveform.SampleCount, waveform.ExtendedProperties);
        }

        private static ExtendedPropertyDictionary TryGetWaveformMetadata(DateTime t0, double deltaTime,
            long sampleCount, ExtendedPropertyDictionary properties)
        {
            // Clone the waveform metadata for creating the "extracted" version.
            var waveformMetadataProperties = properties.Clone();
            // For example 1000 samples at a 0.001 s interval give a duration of 1.0 s and a rate
            // of 1000 Hz.
            var duration = sampleCount * deltaTime;
            // Double division means a zero interval gives a rate of positive infinity instead of
            // an exception.
            var sampleRate = 1.0 / deltaTime;

            // These derived timing values are written into the clone and overwrite any entries
            // with the same keys copied from the source properties.
            waveformMetadataProperties[WaveformMetadataKeys.WaveformLength] = sampleCount;
            waveformMetadataProperties[WaveformMetadataKeys.WaveformT0] = t0;
            waveformMetadataProperties[WaveformMetadataKeys.WaveformDeltaTime] = deltaTime;
            waveformMetadataProperties[WaveformMetadataKeys.WaveformSampleRate] = sampleRate;
            waveformMetadataProperties[WaveformMetadataKeys.WaveformDuration] = duration;

            return waveformMetadataProperties;
        }

        private static IMeasurementValueFormatter TryGetWaveformCustomYValueFormatter<T>(AnalogWaveform<T> waveform,
            ICompositionHost host)
        {
            return TryGetCustomYValueFormatter(host, waveform.ExtendedProperties, waveform.UnitDescription);
        }

        private static IMeasurementValueFormatter TryGetCustomYValueFormatter(ICompositionHost host,
            ExtendedPropertyDictionary metadata, string unitDescription)
        {
            // An absent key or a non-string value both leave the identifier null; the parameters
            // below follow the same rule.
            var ffIdentifier = metadata.Contains(WaveformMetadataKeys.FormatFactoryIdentifier)
                ? metadata[WaveformMetadataKeys.FormatFactoryIdentifier] as string
                : null;

            var ffParameters = metadata.Contains(WaveformMetadataKeys.FormatFactoryParameters)
                ? metadata[WaveformMetadataKeys.FormatFactoryParameters] as string
                : null;

            var customFormatter =
                MeasurementValueFormatterUtility.TryGetMeasurementValueFormatter(host, ffIdentifier, ffParameters);

            if (customFormatter != null)
            {
                return customFormatter;
            }

            // When no custom formatter is resolved, a new adaptive-precision formatter is built
            // with this plot's unit, so these paths always give a non-null formatter and
            // PlotInfo's static default is not used for them.
            return new AdaptivePrecisionDoubleValueFormatter(unitDescription);
        }
    }
}
