/*
 * Builds a view of another range data that keeps only a subset of its samples and, optionally, a
 * subset of its plots, read from the same file-backed data. Both constructors go through
 * Initialize, which adjusts each kept plot's metadata and records one channel name and one sample
 * range per kept plot, in plot order. CreateReader later slices those parallel lists by plot
 * index, and CreateSubDataElementFromChild builds a narrower instance that keeps a single channel.
 * Total ranges are computed from the adjusted metadata on first request and then cached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class TDMSSubRangeData : RangeData
    {
        /// <summary>
        /// Converts a value range, either time or double, into one sample range per plot through
        /// GetSampleRangeForPlot.
        /// </summary>
        public TDMSSubRangeData(ICompositionHost host, RangeData originalRangeData, IDataElement dataElement, IRange subsetRange, bool ignoreStartTime, Func<int, string, bool> plotFilter)
        {
            // The subset is checked against the original's total range in the same start-time
            // mode, so a subset that extends past either end throws ArgumentException.
            if (!subsetRange.IsWithinRange(originalRangeData.GetTotalRange(ignoreStartTime)))
            {
                throw new ArgumentException("Subset range should fit within the total range of the original range data");
            }
            Initialize(host, originalRangeData, dataElement, metaData => GetSampleRangeForPlot(OriginalRangeData, metaData, subsetRange, ignoreStartTime), ignoreStartTime, plotFilter);
        }

        /// <summary>
        /// Uses the same sample range for every kept plot instead of computing one per plot, and
        /// does not check it against the original's total range.
        /// </summary>
        public TDMSSubRangeData(ICompositionHost host, RangeData originalRangeData, IDataElement dataElement, SampleRange sampleRange, bool ignoreStartTime, Func<int, string, bool> plotFilter)
        {
            Initialize(host, originalRangeData, dataElement, m => sampleRange, ignoreStartTime, plotFilter);
        }

        /// <summary>
        /// Largest sample count among the kept plots, found while Initialize runs.
        /// </summary>
        public override long MaxSamples => _maxSamples;

        /// <summary>
        /// Initialize adds a channel name and a plot metadata entry together, so this count always
        /// equals PlotProperties.Count.
        /// </summary>
        public override long PlotCount => ChannelNames.Count;

        public override IRange GetTotalRange(bool ignoreStartTime)
        {
            // Each start-time mode has its own cache, filled on the first call from the adjusted
            // plot metadata; nothing in this class clears it afterwards.
            if (ignoreStartTime)
            {
                return _totalAlignedRange ?? (_totalAlignedRange = PlotMetadata.GetTotalAlignedRange(PlotProperties));
            }
            else
            {
                return _totalRange ?? (_totalRange = PlotMetadata.GetTotalRange(PlotProperties));
            }
        }

        public override Collection<PlotMetadata> PlotProperties => _plotProperties;

        public override DataBlockReader CreateReader(SampleRange sampleRange, Range<int> plotRange)
        {
            // plotRange is inclusive at both ends: Minimum 1 and Maximum 3 take three entries,
            // starting at the second kept plot. Channel names and sample ranges are sliced the
            // same way because Initialize appends them in step.
            var channelNames = ChannelNames.Skip(plotRange.Minimum).Take(plotRange.Maximum - plotRange.Minimum + 1);
            var sampleRangesForSelectedPlots = SampleRanges.Skip(plotRange.Minimum).Take(plotRange.Maximum - plotRange.Minimum + 1);
            // Each selected channel is read over its own stored sample range, from the same file
            // and group as the original.
            return new TDMSDataBlockReader(Host, FilePath, GroupName, channelNames, sampleRangesForSelectedPlots, TDMSRangeData.DefaultBlockSize);
        }

        /// <summary>
        /// The child must expose channel-based data. The position of its name in that channel list
        /// selects which stored sample range is reused.
        /// </summary>
        internal IDataElement CreateSubDataElementFromChild(IDataElement childElement)
        {
            var channelbased = childElement.QueryService<IChannelBasedData>().FirstOrDefault();
            if (channelbased == null)
            {
                throw new ArgumentException("Data element must be channel based");
            }
            var index = ListHelper.IndexOf(channelbased.ChannelNames, childElement.Name);
            // The filter returns true for every plot index except the child's, so Initialize keeps
            // only that one plot.
            return new TDMSSubRangeDataElement(new TDMSSubRangeData(Host, OriginalRangeData, childElement, SampleRanges[index], IgnoreStartTime, (i, metaData) => i != index), childElement);
        }

        private RangeData OriginalRangeData { get; set; }
        private IDataElement DataElement { get; set; }
        private bool IgnoreStartTime { get; set; }
        private List<SampleRange> SampleRanges { get; } = new List<SampleRange>();
        private List<string> ChannelNames { get; } = new List<string>();
        private string GroupName { get; set; }
        private string FilePath { get; set; }
        private ICompositionHost Host { get; set; }
        private Collection<PlotMetadata> _plotProperties;
        private long _maxSamples;
        /// <summary>
        /// Caches used by GetTotalRange, one for each start-time mode.
        /// </summary>
        private IRange _totalRange;
        private IRange _totalAlignedRange;

        /// <summary>
        /// Throws ArgumentException unless the element is both channel based and file backed. Each
        /// kept plot's metadata comes from Clone before its start time or properties are adjusted.
        /// </summary>
        private void Initialize(ICompositionHost host, RangeData originalRangeData, IDataElement dataElement, Func<PlotMetadata, SampleRange> sampleRangeFunc, bool ignoreStartTime, Func<int, string, bool> plotFilter)
        {
            Host = host;
            OriginalRangeData = originalRangeData;
            DataElement = dataElement;
            IgnoreStartTime = ignoreStartTime;
            var channelbased = dataElement.QueryService<IChannelBasedData>().FirstOrDefault();
            var fileBacked = dataElement.QueryService<IFileBackedData>().FirstOrDefault();
            if (channelbased == null || fileBacked == null)
            {
                throw new ArgumentException("Data element must be channel based and file backed");
            }
            FilePath = fileBacked.FilePath;
            GroupName = channelbased.GroupName;
            _maxSamples = 0;
            _plotProperties = new Collection<PlotMetadata>();
            var firstPlotMetaData = (PlotMetadata)null;
            bool firstPlotMetaDataIncluded = false;
            
            // The index i also selects the channel name from channelbased.ChannelNames, so that
            // list must follow the same order as the original's plots.
            for (int i = 0; i < OriginalRangeData.PlotProperties.Count; i++)
            {
                if (i == 0)
                {
                    // retain the first originalPlotMetaData
                    firstPlotMetaData = OriginalRangeData.PlotProperties[i];
                }
                string channelName;
                // A plot is kept when no filter is given, when it has no name, or when the filter
                // returns false, so the filter marks the plots to leave out.
                if (plotFilter == null || !OriginalRangeData.PlotProperties[i].TryGetName(out channelName) || !plotFilter(i, channelName))
                {
                    ChannelNames.Add(channelbased.ChannelNames.ElementAt(i));
                    var plotMetaData = OriginalRangeData.PlotProperties[i].Clone();
                    var sampleRange = sampleRangeFunc(plotMetaData);
                    SampleRanges.Add(sampleRange);
                    if (sampleRange.Count > _maxSamples)
                    {
                        _maxSamples = sampleRange.Count;
                    }

                    // get generic properties from first metadata that is not yet documented or set
                    if (i != 0 && !firstPlotMetaDataIncluded)
                    {
                        // This runs once, for the first kept plot after index 0. LabVIEW data item
                        // keys that plot 0 has and this plot lacks are copied in, and keys the
                        // plot already has are left unchanged.
                        foreach (var keyObject in firstPlotMetaData.Properties.Keys)
                        {
                            if (keyObject is string genericKey &&
                                genericKey.StartsWith(WaveformMetadataKeys.LabVIEWDataItemPrefix, StringComparison.Ordinal) &&
                                !plotMetaData.Properties.Contains(genericKey))
                            {
                                plotMetaData.Properties.Add(genericKey, firstPlotMetaData.Properties[genericKey]);
                            }
                        }
                        firstPlotMetaDataIncluded = true;
                    }

                    // The start is shifted so that the subset's first sample keeps its original
                    // time: with Offset 100 and Increment 0.001, the start time moves 0.1 s later.
                    // When start time is ignored, the start is reset to LabVIEW time zero instead.
                    if (plotMetaData.DataType.IsAnalogWaveform())
                    {
                        if (plotMetaData.TryGetStartTime(out PrecisionDateTime originStartTime))
                        {
                            if (ignoreStartTime)
                            {
                                plotMetaData.SetStartTime(PrecisionDateTime.FromLabViewTime(0, 0));
                            }
                            else
                            {
                                var increment = sampleRange.Offset * plotMetaData.Increment;
                                plotMetaData.SetStartTime(originStartTime.AddSeconds(increment));
                            }
                        }
                        else
                        {
                            // Without an absolute start time, the relative start offset is shifted
                            // in the same way, or set to 0 when start time is ignored.
                            double originStartOffset = 0;
                            if (!ignoreStartTime)
                            {
                                plotMetaData.TryGetStartOffset(out originStartOffset);
                                originStartOffset += sampleRange.Offset * plotMetaData.Increment;
                            }
                            plotMetaData.SetStartOffset(originStartOffset);
                        }
                    }
                    _plotProperties.Add(plotMetaData);
                }
            }
        }

        /// <summary>
        /// The data type of desiredRange chooses between a time range and a double range. The
        /// original's total range is cast to the same kind, so a mismatch throws
        /// InvalidCastException. Its minimum is passed as the file start time, or null when start
        /// time is ignored.
        /// </summary>
        private SampleRange GetSampleRangeForPlot(RangeData rangeData, PlotMetadata plotProperty, IRange desiredRange, bool ignoreStartTime)
        {
            var totalRange = rangeData.GetTotalRange(ignoreStartTime);
            SampleRange sampleRange;
            if (desiredRange.DataType == typeof(PrecisionDateTime))
            {
                PrecisionDateTime? fileStartTime = null;
                if (!ignoreStartTime)
                {
                    fileStartTime = ((Range<PrecisionDateTime>)totalRange).Minimum;
                }
                sampleRange = plotProperty.GetSampleRange((Range<PrecisionDateTime>)desiredRange, fileStartTime);
            }
            else
            {
                double? fileStartTime = null;
                if (!ignoreStartTime)
                {
                    fileStartTime = ((Range<double>)totalRange).Minimum;
                }
                sampleRange = plotProperty.GetSampleRange((Range<double>)desiredRange, fileStartTime);
            }
            return sampleRange;
        }

    }
}
