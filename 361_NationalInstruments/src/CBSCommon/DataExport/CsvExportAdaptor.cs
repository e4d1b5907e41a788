using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NationalInstruments.CBSCommon.UsiDotNetApi;
using NationalInstruments.Core;
using TELRAVIK.USI;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Represents an export adaptor for csv
    /// </summary>
    public class CsvExportAdaptor : IExportAdaptor, IDisposable
    {
        private const string TimeChannelName = "Time";
        private readonly UsiFile _usiExportFile;
        private readonly UsiChannel _usiTimeChannel;
        private readonly UsiChannel[] _usiExportChannels;
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvExportAdaptor"/> class.
        /// </summary>
        /// <param name="path">The path to the .csv file</param>
        /// <param name="channelGroupName">Name of the usi export channel group</param>
        /// <param name="titles">Names of usi export channels</param>
        /// <param name="usiTypes">Data types of usi export channels</param>
        /// <param name="additionalStoreParameter">Additional formatting options for .csv export</param>
        public CsvExportAdaptor(string path, string channelGroupName, string[] titles, tUsiType[] usiTypes, string additionalStoreParameter)
        {
            // The catch disposes an already opened file only for ArgumentException; other
            // exceptions propagate without it.
            try
            {
                // Runs before any channel is made, because the added time channel is named Time.
                // It rewrites the caller's titles array in place.
                EnsureTimeChannelNameExistOnlyOnce(titles);

                _usiExportFile = new UsiFile(path, "CSV", tUsiOpenMode.eUSI_OPENMODE_CREATE_OR_REPLACE, additionalStoreParameter);
                var usiExportChannelGroup = new UsiChannelGroup(channelGroupName);
                var usiChannelGroups = new[] { usiExportChannelGroup };
                _usiExportFile.SetChannelGroups(usiChannelGroups);

                // The time channel comes first in the group, so it is the first column, followed
                // by the titles in their given order.
                _usiTimeChannel = new UsiChannel(TimeChannelName, tUsiType.eTimeUsi, string.Empty);;
                _usiExportChannels = new UsiChannel[titles.Length];

                for (int i = 0; i < _usiExportChannels.Length; i++)
                {
                    // usiTypes is read by the same index, so it needs at least as many entries as
                    // titles.
                    _usiExportChannels[i] = new UsiChannel(titles[i], usiTypes[i], string.Empty);
                }

                var usiChannelSets = new List<UsiChannel>() { _usiTimeChannel };
                usiChannelSets.AddRange(_usiExportChannels);

                usiExportChannelGroup.SetChannels(usiChannelSets.ToArray());
            }
            catch (ArgumentException)
            {
                _usiExportFile?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Indicates whether the target file is open and can be written to
        /// </summary>
        public bool IsOpen => _usiExportFile != null && _usiExportFile.IsOpen;

        /// <inheritdoc />
        public void ExportElement(PrecisionDateTime[] timestamps, IList<IList<double>> rows, CancellationToken token)
        {
            // rows must hold one list per export channel, in titles order.
            _usiTimeChannel.AppendTimeData(timestamps);
            var index = 0;
            foreach (var channel in _usiExportChannels)
            {
                // Checked between channels, so a cancelled call can leave time data and some
                // channels appended but not committed.
                token.ThrowIfCancellationRequested();
                channel.AppendDoubleData(rows[index].ToArray());
                index++;
            }

            // Each block is committed as soon as it is appended.
            _usiExportFile.CommitTransaction();
        }

        /// <summary>
        /// Closes the export file
        /// </summary>
        public void Close()
        {
            try
            {
                if (_usiExportFile != null)
                {
                    // Commits anything still pending before closing. The finally disposes the file
                    // even if the commit or the close throws.
                    _usiExportFile.CommitTransaction();
                    _usiExportFile.Close();
                }
            }
            finally
            {
                _usiExportFile?.Dispose();
            }
        }

        /// <inheritdoc />
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Renames every title equal to the time channel name to a unique name,
        /// so that the time channel name exists only once
        /// </summary>
        /// <param name="titles"> array of strings </param>
        public static void EnsureTimeChannelNameExistOnlyOnce(string[] titles)
        {
            // Not reset for each match, so each later rename starts past the counters already
            // used.
            var i = 0;

            for (var j = 0; j < titles.Length; j++)
            {
                if (titles[j] == TimeChannelName)
                {
                    var newName = TimeChannelName;
                    // The current entry is still Time, so this loop always runs at least once.
                    while (titles.Any(name => name == newName))
                    {
                        i++;
                        newName = UniqueNameHelpers.UniqueName(TimeChannelName, i);
                    }

                    titles[j] = newName;
                }
            }
        }

        /// <summary>
        /// Dispose pattern
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
