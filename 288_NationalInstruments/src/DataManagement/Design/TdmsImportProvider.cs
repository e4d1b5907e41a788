using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// One instance stands for one group of a source file and imports it into a new log file when
    /// recording starts.
    /// </summary>
    internal sealed class TdmsImportProvider : IDataRecordingProvider, ISourceMetadata, ITimingMetadata, IDataGroupName
    {
        /// <summary>
        /// Error code raised when writing properties fails because the file is too large; triggers
        /// the single-group fallback.
        /// </summary>
        private const int TdmsFileTooLargeErrorCode = -68018;

        private TdmsImportProvider(ICompositionHost host, string sourceFilePath, string groupName, string source,
            string documentTypeIdentifier, PrecisionDateTime timestamp,
            IEnumerable<Tuple<string, ValriTor?>> dataNamesAndTypes, bool multipleGroups)
        {
            Host = host;
            SourceFilePath = sourceFilePath;
            GroupName = groupName;
            Timestamp = timestamp;
            Source = source;
            DocumentTypeIdentifier = documentTypeIdentifier;
            // Copied to a list so later enumeration does not re-run the caller's sequence.
            DataNamesAndTypes = dataNamesAndTypes.ToList();
            MultipleGroups = multipleGroups;
        }

        ICompositionHost Host { get; }

        /// <summary>
        /// Gets the source path of the TDMS file.
        /// </summary>
        string SourceFilePath { get; }

        /// <summary>
        /// Indicates if the dataset should be imported as is or if only the specific
        /// group should be imported and associated with a new file.
        /// </summary>
        bool MultipleGroups { get; }

        /// <summary>
        /// Gets the task that represents the import process for this provider.
        /// </summary>
        public Task? ImportTask { get; private set; }

        /// <summary>
        /// The group name.
        /// </summary>
        public string GroupName { get; }

        /// <summary>
        /// Gets the document type identifier.
        /// </summary>
        public string DocumentTypeIdentifier { get; }

        /// <summary>
        /// Gets the source. This normally describes how this group was created.
        /// </summary>
        public string Source { get; }

        /// <summary>
        /// Gets the timestamp. This is when the group was created by the source.
        /// </summary>
        public PrecisionDateTime Timestamp { get; }

        /// <summary>
        /// A list of all the data names and their associated data types.
        /// </summary>
        public IEnumerable<Tuple<string, ValriTor?>> DataNamesAndTypes { get; }

        /// <summary>
        /// Gets whether this provider can honor a request to start recording.
        /// </summary>
        public bool IsEnabled => true;

        /// <summary>
        /// Gets the current recording status. This status provides feedback to the provider user about the
        /// current state of the recording and throughput.
        /// </summary>
        public IRecordingStatus RecordingStatus => null!;

        /// <summary>
        /// Gets the data throughput for this session.  Provides a metric for data volume per second for this session.
        /// </summary>
        public double Throughput => 0;

        /// <summary>
        /// Determines whether the provider can currently begin a recording session.
        /// </summary>
        /// <returns>True if the provider can begin a recording session.</returns>
        public bool CanRecord()
        {
            return true;
        }

        /// <summary>
        /// Starts a recording session.  After this method is called, the provider will asynchronously log
        /// data to the log directory and file path provided.  Once the data has been logged,
        /// the Complete method is called with the fileLink provided. An exception may be thrown by the provider
        /// during the session.  This will cause the producer to cancel the recording without invoking the
        /// Complete method. Calling this method on an enabled provider is not an error.
        /// </summary>
        /// <param name="logFilePath">The desired log file path.</param>
        /// <param name="groupName">The desired group name for the data.</param>
        /// <param name="timestamp">The desired timestamp for the data source.</param>
        /// <param name="onComplete">The callback to invoke once the recording has completed.</param>
        public void StartRecording(string logFilePath, string groupName, PrecisionDateTime timestamp, RecordingCompleteCallback onComplete)
        {
            // Recording returns immediately; callers await ImportTask to know when the copy and
            // onComplete have finished.
            ImportTask = ImportDataAsync(logFilePath, groupName, timestamp, onComplete);
        }

        /// <summary>
        /// Always throws, as an import cannot be stopped once started.
        /// </summary>
        public void StopRecording()
        {
            throw new InvalidOperationException();
        }

        private async Task ImportDataAsync(string logFilePath, string groupName, PrecisionDateTime timestamp, RecordingCompleteCallback onComplete)
        {
            // File copying runs off the UI thread.
            await Host!.ContinueOnBackground();
            try
            {
                // If there are multiple groups we move the specific group to its own file.
                // Otherwise we simply use the source file.
                if (MultipleGroups)
                {
                    // With several groups only the requested group is copied, so the new file
                    // holds just that group.
                    TdmsHelper.CopyGroupToFile(SourceFilePath, logFilePath, groupName, Host);
                }
                else
                {
                    // Overwrites any existing file and clears read-only so properties can be
                    // written afterwards.
                    LongPathFile.Copy(SourceFilePath, logFilePath, true);
                    LongPathFile.SetReadOnly(logFilePath, false);

                    // The index file is copied only when the source has one beside it.
                    var logSourceIndexFilePath = TdmsFileManagement.GetAssociatedIndexFilePath(SourceFilePath);
                    if (LongPathFile.Exists(logSourceIndexFilePath))
                    {
                        LongPathFile.Copy(logSourceIndexFilePath, TdmsFileManagement.GetAssociatedIndexFilePath(logFilePath), true);
                    }
                }

                try
                {
                    AddDesiredImportProperties(logFilePath, groupName);
                }
                catch (NIErrorException e) when (e.ErrorCode == TdmsFileTooLargeErrorCode)
                {
                    // The whole-file copy is replaced by a copy of just this group, then the
                    // properties are written again; a second failure is caught by the outer
                    // handler.
                    TdmsHelper.CopyGroupToFile(SourceFilePath, logFilePath, groupName, Host);

                    AddDesiredImportProperties(logFilePath, groupName);
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException or IOException or NIErrorException)
            {
                // IO and data errors are logged, not rethrown, so onComplete still runs with the
                // log path even if the file is incomplete.
                Log.ReportErrorInternal(2356515539, e);
            }

            // onComplete is invoked on the UI thread.
            await Host.ContinueOnUI();

            onComplete(logFilePath);
        }

        private void AddDesiredImportProperties(string logFilePath, string groupName)
        {
            var ioProvider = Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            using var session = ioProvider.NewSession(logFilePath, FileOpenMode.Open);

            // Names and values are matched by position; both arrays must keep the same order.
            string[] propertyNames = new string[]
            {
                DataElementStandardPropertyNames.Timestamp,
                DataElementStandardPropertyNames.GroupSource,
                DataElementStandardPropertyNames.GroupSourceType
            };

            object[] propertyValues = new object[]
            {
                Timestamp,
                Source,
                DocumentTypeIdentifier
            };

            // A null data item name targets the group itself.
            ioProvider.SetProperties(session, groupName, null, propertyNames, propertyValues);
        }

        /// <summary>
        /// Constructs all of the import providers needed for a given file.
        /// </summary>
        public static IEnumerable<TdmsImportProvider> CreateImportProvidersForFile(ICompositionHost host, string path)
        {
            // Returns an empty sequence on IO, access or data errors rather than throwing.
            var ioProvider = host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            var providers = new List<TdmsImportProvider>();
            try
            {
                using var session = ioProvider.NewSession(path, FileOpenMode.OpenReadOnly);
                var groups = ioProvider.GetGroups(session);
                if (groups is null)
                {
                    return Enumerable.Empty<TdmsImportProvider>();
                }

                // Decides for every provider whether the group is copied alone or the whole file
                // is copied.
                var multipleGroups = groups.Count() > 1;

                foreach (var groupName in groups)
                {
                    var channels = ioProvider.GetDataItems(session, groupName).ToSafeEnumerable();

                    // Groups with no data items get no provider.
                    if (channels.Any())
                    {
                        var dataNamesAndTypes = new List<Tuple<string, ValriTor?>>();
                        foreach (var channel in channels)
                        {
                            var dataType = GetDataTypeFromMetadataOrProvider(host, ioProvider, session, groupName, channel);
                            dataNamesAndTypes.Add(new Tuple<string, ValriTor?>(channel, dataType));
                        }

                        var requestedPropertyNames = new string[]
                        {
                            DataElementStandardPropertyNames.Timestamp,
                            DataElementStandardPropertyNames.GroupSource,
                            DataElementStandardPropertyNames.GroupSourceType
                        };

                        // Only the three standard group properties are requested; any missing one
                        // falls back to a default below.
                        ioProvider.GetProperties(session, groupName, null, requestedPropertyNames, out var propertyNames, out var propertyValues);

                        var properties = propertyNames.Zip(propertyValues);

                        providers.Add(new TdmsImportProvider(
                            host,
                            path,
                            groupName,
                            GetPropertyValueOrDefault<string>(properties, DataElementStandardPropertyNames.GroupSource, LocalizedStrings.ImportSource),
                            GetPropertyValueOrDefault<string>(properties, DataElementStandardPropertyNames.GroupSourceType, string.Empty),
                            GetPropertyValueOrDefault(properties, DataElementStandardPropertyNames.Timestamp, PrecisionDateTime.UtcNow),
                            dataNamesAndTypes, multipleGroups));
                    }
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException or IOException or NIErrorException)
            {
                return Enumerable.Empty<TdmsImportProvider>();
            }

            return providers;
        }

        private static ValriTor? GetDataTypeFromMetadataOrProvider(ICompositionHost host, IDataIOProvider dataIOProvider, IDataIOSession session, string groupName, string channel)
        {
            // A persisted type description, when present and non-empty, takes precedence over the
            // type the IO provider reports.
            var typeString = dataIOProvider.GetProperty<string>(session, groupName, channel, DataElementStandardPropertyNames.PersistedValriTor);
            if (!string.IsNullOrEmpty(typeString))
            {
                return new ValriTorXmlParser(SolvaNia.String.Factory, host).ParseXmlType(typeString);
            }
            return dataIOProvider.GetDataType(session, groupName, channel);
        }

        /// <summary>
        /// Returns the default when the name is absent or the stored value is not of type T.
        /// </summary>
        private static T GetPropertyValueOrDefault<T>(IEnumerable<KeyValuePair<string, object?>> properties, string propertyName, T defaultValue)
        {
            var propertyNameFound = properties.FirstOrDefault(t => t.Key == propertyName);

            // Key will be null if our property wasn't there, so we should return the default value.
            return propertyNameFound.Key is not null && propertyNameFound.Value is T value ?
                value : defaultValue;
        }

        internal static async Task<IEnumerable<Envoy>> ImportTdmsFileAsync(Project project, string path)
        {
            var host = project.Host;
            // The file scan runs off the UI thread; recording is started back on the UI thread.
            await host!.ContinueOnBackground();

            var providers = CreateImportProvidersForFile(host, path);

            await host.ContinueOnUI();

            // A file with no readable groups, or one that failed to open, is reported as an import
            // error.
            if (!providers.Any())
            {
                throw new IOException(LocalizedStrings.TdmsImportError);
            }

            var dataPaneProvider = host.GetSharedExportedValue<IDataPaneProvider>();
            var startedRecordings = new List<Envoy>();
            foreach (var provider in providers)
            {
                // Each group gets its own unique file name derived from the source file name.
                var fileName = TdmsFileManagement.CreateUniqueFileName(LongPath.GetFileName(path), project);

                startedRecordings.Add(
                    await dataPaneProvider.StartRecordingAsync(project, provider, fileName));
                // Imports run one at a time; the next group starts only after this one's copy has
                // finished.
                await provider.ImportTask!;
            }

            return startedRecordings;
        }
    }
}
