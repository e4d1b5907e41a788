/*
 * Exports one channel group of a TDMS file to CSV, with every channel resampled onto one shared
 * time grid. Channels that have samples and a waveform start time are kept, and the earliest of
 * their start times becomes the grid origin. Each kept channel gets a LastValueResampler that uses
 * that origin and an interval of 1/exportSampleRate. A SampleAggregator pulls from all the
 * resamplers and writes rows through a CsvExportAdaptor. The source file stays open until
 * aggregation has finished, and the method returns without writing anything if the group is
 * missing or no channel qualifies.
 */
using NationalInstruments.CBSCommon.UsiDotNetApi;
using System.Linq;
using System.Threading;
namespace NationalInstruments.CBSCommon.DataExport
{
    public static class CsvExport
    {
        public static void ExportTdmsFileChannelGroupToCsv(
            string tdmsFilePath,
            string exportFilePath,
            string channelGroupName,
            double exportSampleRate,
            CsvFormatSettings csvFormatSettings,
            CancellationToken cancellationToken)
        {
            using (var usiSourceFile = new UsiFile(tdmsFilePath, TELRAVIK.USI.tUsiOpenMode.eUSI_OPENMODE_READONLY))
            {
                // Groups are matched by exact, case-sensitive name, and if several share the name
                // the first one wins.
                var channelGroup = usiSourceFile.GetChannelGroups()
                    .FirstOrDefault(g => g.Name == channelGroupName);
                if (channelGroup == null)
                {
                    return;
                }

                // MaxValue is a sentinel, so the first real start time found is always smaller and
                // replaces it.
                PrecisionDateTime startTime = PrecisionDateTime.MaxValue;

                // The filter has a side effect: it lowers startTime while it selects channels.
                // ToArray forces it to run over every channel before startTime is read. For
                // example, channels starting at 10.0 s and 9.5 s give an origin of 9.5 s.
                var sourceChannels =
                    channelGroup.GetChannels().Where(usiChannel =>
                    {
                        PrecisionDateTime channelStartTime = default(PrecisionDateTime);
                        bool hasStartTime = usiChannel.DataCount > 0 &&
                                            usiChannel.GetWaveformStartTime(out channelStartTime);
                        if (hasStartTime && (channelStartTime < startTime))
                        {
                            startTime = channelStartTime;
                        }

                        return hasStartTime;
                    }).ToArray();

                if (sourceChannels.Length == 0)
                {
                    return;
                }
                if (startTime == PrecisionDateTime.MaxValue)
                {
                    return;
                }

                // The interval is the reciprocal of the rate, so a rate of 100 gives a step of
                // 0.01 s.
                var timeInterval = new PrecisionTimeSpan(1 / exportSampleRate);

                var resamplers = new LastValueResampler[sourceChannels.Length];
                for (int i = 0; i < sourceChannels.Length; i++)
                {
                    // Every resampler gets the same origin and interval, so index n of each one
                    // refers to the same timestamp.
                    resamplers[i] = new LastValueResampler((new TdmsResamplerSource(sourceChannels[i])), startTime, timeInterval);
                }

                // Names and types are passed in the same order as sourceChannels, so output column
                // k matches resamplers[k].
                using (var exportAdaptor = new CsvExportAdaptor(exportFilePath, channelGroupName,
                    sourceChannels.Select(ch => ch.Name).ToArray(),
                    sourceChannels.Select(ch => ch.UsiDataType).ToArray(),
                    csvFormatSettings.AdditionalStoreParamXmlString))
                {
                    var sampleAggregator = new SampleAggregator(
                        resamplers.ToList(),
                        exportAdaptor,
                        startTime,
                        timeInterval);
                    sampleAggregator.Aggregate(cancellationToken);

                    // Close commits the written rows, but only when Aggregate returns normally; if
                    // it throws, the using block only disposes the adaptor.
                    exportAdaptor.Close();
                }
            }
        }
    }
}
