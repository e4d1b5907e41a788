/*
 * Writes rows to a CSV file through the USI API. The constructor creates the file with a single
 * channel group: a "Time" channel first, then one channel per title in order. Each ExportElement
 * call appends one timestamp and one value per data channel. Close calls CommitTransaction and
 * then closes the file, whereas Dispose only releases the file without committing. A title equal
 * to "Time" is renamed beforehand, so the added time channel keeps that name to itself.
 */
using NationalInstruments.CBSCommon.UsiDotNetApi;
using NationalInstruments.Core;
using TELRAVIK.USI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CBSCommon.DataExport
{
    public class CsvExportAdaptor : IExportAdaptor, IDisposable
    {
        private bool _disposed;
        private const string TimeChannelName = "Time";
        private readonly UsiFile _usiExportFile;
        private readonly UsiChannel _usiTimeChannel;
        private readonly UsiChannel[] _usiExportChannels;

        public CsvExportAdaptor(string path, string channelGroupName, string[] titles, tUsiType[] usiTypes, string additionalStoreParam)
        {
            try
            {
                // This renames entries in the caller's titles array in place, so the caller sees
                // the new names afterwards.
                EnsureTimeChannelNameExistOnlyOnce(titles);
                // CREATE_OR_REPLACE overwrites any existing file at the path. The extra store
                // parameter carries the XML format settings built by CsvFormatSettings.
                _usiExportFile = new UsiFile(path, "CSV", tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE, additionalStoreParam);
                var usiExportChannelGroup = new UsiChannelGroup(channelGroupName);
                _usiExportFile.SetChannelGroups(new[] { usiExportChannelGroup });
                _usiTimeChannel = new UsiChannel(TimeChannelName, tUsiType.eTimeUsi, string.Empty);
                _usiExportChannels = new UsiChannel[titles.Length];
                for (int i = 0; i < _usiExportChannels.Length; i++)
                {
                    _usiExportChannels[i] = new UsiChannel(titles[i],
                    usiTypes[i], string.Empty);
                }
                var channels = new List<UsiChannel> { _usiTimeChannel };
                channels.AddRange(_usiExportChannels);
                usiExportChannelGroup.SetChannels(channels.ToArray());
            }
            catch (ArgumentException)
            {
                // Only an ArgumentException triggers this cleanup. If construction failed before
                // the file was created, the field is still null and nothing is disposed.
                _usiExportFile?.Dispose();
                throw;
            }
        }

        public bool IsOpen => _usiExportFile?.IsOpen ?? false;
        public void ExportElement(PrecisionDateTime timestamp, double[] row)
        {
            // Row i goes to the channel for titles[i], so row needs at least as many entries as
            // there are titles. Values are always appended as doubles, whatever usiTypes were
            // given.
            _usiTimeChannel.AppendTimeData(new[] { timestamp });
            var i = 0;
            foreach (var usiChannel in _usiExportChannels)
            {
                usiChannel.AppendDoubleData(new[] { row[i] });
                i++;
            }
        }

        public void Close()
        {
            try
            {
                if (_usiExportFile != null)
                {
                    // The commit comes before Close. The finally block then disposes the file even
                    // if either call throws.
                    _usiExportFile.CommitTransaction();
                    _usiExportFile.Close();
                }
            }
            finally
            {
                _usiExportFile?.Dispose();
            }
        }

        //http://msdn.microsoft.com/en-us/library/system.idisposable.aspx
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When a title equals "Time", nameCounter is raised until UniqueName("Time", n) matches no
        /// title, and that name replaces it. The counter is shared across the loop, so two "Time"
        /// titles get different names.
        /// </summary>
        public static void EnsureTimeChannelNameExistOnlyOnce(string[] titles)
        {
            int nameCounter = 0;
            for (int i = 0; i < titles.Length; i++)
            {
                if (titles[i] == TimeChannelName)
                {
                    var newName = TimeChannelName;
                    while (titles.Any(name => name == newName))
                    {
                        nameCounter++;
                        newName = UniqueNameHelpers.UniqueName(TimeChannelName, nameCounter);
                    }
                    titles[i] = newName;
                }
            }
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless no-ops.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _usiExportFile?.Dispose();
            }

            _disposed = true;
        }
    }
}
