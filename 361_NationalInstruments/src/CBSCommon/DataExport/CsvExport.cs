/*
 * Exports one channel group of a TDMS file to a CSV file at a fixed sample rate. It opens the TDMS
 * file read-only and finds the group by name. It keeps only channels that hold data and report a
 * waveform start time, and takes the earliest of those start times as the shared time origin. Each
 * kept channel gets a LastValueResampler that steps from that origin by 1/rate. A SampleAggregator
 * pulls from all the resamplers and writes rows to a CsvExportAdaptor. If the group is missing or
 * has no usable channel, the method returns before any CSV file is created.
 */
using System.Linq;
using System.Threading;
using NationalInstruments.CBSCommon.UsiDotNetApi;
using TELRAVIK.USI;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Provides convinience method for exporting files
    /// </summary>
    public static class CsvExport
    {
        /// <summary>
        /// Exports the tdms file channel group to csv using given formatting
        /// </summary>
        /// <param name="tdmsFilePath">TDMS file path</param>
        /// <param name="exportFilePath">Csv export file path</param>
        /// <param name="channelGroupName">Channel group name to export</param>
        /// <param name="exportSampleRate">Export sample rate</param>
        /// <param name="csvFormatSettings">Additional Csv formatting</param>
        /// <param name="cancellationToken">Cancellation token to cancel export</param>
        public static void ExportTdmsFileChannelGroupToCsv(string tdmsFilePath, string exportFilePath, string channelGroupName, double exportSampleRate, CsvFormatSettings csvFormatSettings, CancellationToken cancellationToken)
        {
            // Cancellation is checked once before any file is opened; from then on the token is
            // only observed inside Aggregate.
            cancellationToken.ThrowIfCancellationRequested();

            using (var tdmsFile = new UsiFile(tdmsFilePath, tUsiOpenMode.eUSI_OPENMODE_READONLY))
            {
                var channelGroup = tdmsFile.GetChannelGroups().FirstOrDefault(g => g.Name == channelGroupName);
                if (channelGroup == null)
                {
                    return;
                }

                var startTime = PrecisionDateTime.MaxValue;
                var validChannels = channelGroup.GetChannels().Where(usiChannel =>
                    {
                        // This filter also updates startTime as a side effect. It runs only while
                        // ToArray enumerates, so startTime is final once validChannels exists. For
                        // example, channels starting at 10 s and 12 s leave startTime at 10 s.
                        PrecisionDateTime channelStart = default; var isValid = usiChannel.DataCount > 0 && usiChannel.GetWaveformStartTime(out channelStart);
                        if (isValid && channelStart < startTime)
                        {
                            startTime = channelStart;
                        }
                        return isValid;
                    }).ToArray();

                if (validChannels.Length == 0)
                {
                    return;
                }

                if (startTime == PrecisionDateTime.MaxValue)
                {
                    return;
                }

                // One output row per interval; a rate of 100 gives a step of 1/100 = 0.01 s.
                var exportSpanPerIntervalValue = new PrecisionTimeSpan(1.0/exportSampleRate);
                var resamplers = new LastValueResampler[validChannels.Length];
                for (var i = 0; i < validChannels.Length; i++)
                {
                    // All resamplers share the same origin and step, so interval n of every
                    // channel lines up with row n of the CSV.
                    resamplers[i] = new LastValueResampler(new TdmsResamplerSource(validChannels[i]), startTime, exportSpanPerIntervalValue);
                }

                // Names and types come from validChannels in the same order as the resamplers, so
                // CSV column i holds resampler i's values.
                using (var csvExporter = new CsvExportAdaptor(exportFilePath,
                    channelGroupName,
                    validChannels.Select(ch => ch.Name).ToArray(),
                    validChannels.Select(ch => ch.UsiDataType).ToArray(),
                    csvFormatSettings.AdditionalStoreParameterXmlString))
                {

                    var sampleAggregator = new SampleAggregator(resamplers.ToList(), csvExporter, startTime, exportSpanPerIntervalValue);
                    sampleAggregator.Aggregate(cancellationToken);

                    // Close commits pending data and closes the file before the using block
                    // disposes the adaptor.
                    csvExporter.Close();
                }
            }
        }
    }
}
