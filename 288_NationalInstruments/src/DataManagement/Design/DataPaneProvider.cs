/*
 * Writes captured or recorded data elements to a TDMS-style data file through the project's
 * default data IO provider, then mirrors them in the project as a root, group and item envoy
 * hierarchy under the project's data scope. A recording first writes value-less elements and the
 * group properties, builds the hierarchy, marks the group as recording and gives the provider the
 * file path and group name together with a callback. When the recording ends, that callback clears
 * the flag, relocates the file if needed and makes the root persistent. A capture converts element
 * types through the imported transforms, writes the file in a background activity while its group
 * name is listed as in progress, and then builds the hierarchy. The remaining members serve
 * lookups: tool view models, display names, elements convertible to given types, and viewer types
 * found by identifier among the composed factories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Exports DataPaneProvider as IDataPaneProvider.
    /// </summary>
    [Export(typeof(IDataPaneProvider))]
    public class DataPaneProvider : IDataPaneProvider
    {
        #region Consts

        /// <summary>
        /// Qualified names for the root and group envoys; the group name is made unique within its
        /// root by GenerateUniqueName, while the root name is used exactly as given.
        /// </summary>
        private const string TdmsRootEnvoyName = "TDMS_Root";
        private const string TdmsGroupEnvoyName = "TDMS_GROUP";

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the data capture type transforms.
        /// </summary>
        [ImportMany]
        public IEnumerable<IDataCaptureTypeTransform> DataCaptureTypeTransforms { get; set; }

        #endregion

        #region Recording

        /// <summary>
        /// Starts a data recording on a recording provider.
        /// </summary>
        /// <param name="project">The project where the recording will take place.</param>
        /// <param name="recordingProvider">The data recording provider.</param>
        /// <param name="fileName">The file name to use.  If it is empty or null, an automatic file name will be generated and
        /// the recording will be a transient (temporary).</param>
        /// <returns>A task that completes with the newly created data pane group envoy.</returns>
        /// <remarks>A recording provider is most often an <see cref="EditorViewModel"/>, but can be any other object that represents
        /// a data source.</remarks>
        /// <exception cref="System.UnauthorizedAccessException">
        /// Access to the data file is denied.
        /// </exception>
        /// <exception cref="System.IO.IOException">
        /// An IO error occured relating to the creation or maintenance of the data file.
        /// </exception>
        public async Task<Envoy> StartRecordingAsync(
            Project project,
            IDataRecordingProvider recordingProvider,
            string fileName)
        {
            // The returned envoy is the parent under which CreateDataPaneEnvoyHierarchy adds the
            // root envoy.
            var envoy = await project.GetOrCreateDataScopeAsync();

            // These parameters start non-persistent; source, document type, timestamp and group
            // name come from whichever metadata interfaces the provider implements.
            var creationParameters = GetCreationParametersFromRecordingProvider(project, recordingProvider);
            // One metadata instance is shared by every requested element, so all of them report
            // the same source, timestamp and document type.
            var metadata = new DataElementMetadata(
                creationParameters.Source,
                creationParameters.Timestamp,
                creationParameters.DocumentTypeIdentifier);

            // Each (name, type) pair becomes a value-less element, and a null type becomes
            // ValriTor.Unset; the query is lazy, so each later enumeration builds fresh
            // DataElement objects.
            var requests = recordingProvider.DataNamesAndTypes.Select(pair =>
                new DataElement(pair.Item2 ?? ValriTor.Unset, pair.Item1, null, metadata));

            // With no caller name the file name is built from the timestamp, formatted as
            // year-month-day then hours, minutes, seconds and milliseconds with the invariant
            // culture, and the recording stays transient because Persistent remains false.
            if (string.IsNullOrEmpty(fileName))
            {
                var timestamp = creationParameters.Timestamp.ToString("yyyy-MM-dd HHmmss fff", CultureInfo.InvariantCulture);
                fileName = LocalizedStrings.RecordingDataCommands_RecordingFileNamePrefix + timestamp + ".tdms";
            }
            else
            {
                // A caller-supplied name makes the recording persistent from the start, so the
                // envoy transaction and the root envoy are persistent too.
                creationParameters.Persistent = true;
            }

            // This must precede both the write and the hierarchy creation, because each reads
            // FilePath from this struct copy.
            creationParameters.FilePath = TdmsFileManagement.GetNewFilePathForRecording(fileName, project);

            // The file is written and its session disposed here, before the envoys exist and
            // before the provider is told to record into the same path and group.
            WriteDataToFileAsync(project, requests, creationParameters).AssertSynchronous();

            var dataPaneEnvoy = CreateDataPaneEnvoyHierarchy(envoy, requests, creationParameters);

            // The group info is taken from the returned group envoy; IsRecording stays true until
            // OnRecordingComplete clears it.
            var groupInfo = dataPaneEnvoy.GetDataPaneGroupItemInfo();
            groupInfo.IsRecording = true;
            // The callback ignores its argument and closes over this group info only.
            RecordingCompleteCallback callback = _ => OnRecordingComplete(groupInfo);

            // The provider receives the same path, group name and timestamp that were stored on
            // the group definition and written as group properties.
            recordingProvider.StartRecording(creationParameters.FilePath, creationParameters.GroupName, creationParameters.Timestamp, callback);

            // This is the group envoy, not the root envoy.
            return dataPaneEnvoy;
        }

        /// <summary>
        /// Captures the specified data elements.
        /// </summary>
        /// <param name="project">The project where the recording will take place.</param>
        /// <param name="dataElements">The data elements to capture.</param>
        /// <returns>A task that completes with the newly created data pane group envoy.</returns>
        public async Task<Envoy> CaptureDataElementsAsync(Project project, IEnumerable<IDataElement> dataElements)
        {
            // An empty sequence returns null before any data scope is created; only the first
            // element's source metadata feeds the group's parameters.
            var firstElement = dataElements.FirstOrDefault();
            if (firstElement == null)
                return null;

            var dataScope = await project.GetOrCreateDataScopeAsync();

            var creationParameters = GetCreationParametersFromDataElement(project, firstElement);

            // The group name is listed as in progress only while transformation, writing and envoy
            // creation run; the finally block removes it even when one of them throws.
            var inProgressCaptureNames = project.GetInProgressGroupNames();
            inProgressCaptureNames.Add(creationParameters.GroupName);

            Envoy dataPaneRootEnvoy;
            try
            {
                // The transformed sequence replaces the input, so both the file write and the
                // envoy hierarchy see the converted types.
                var transformedElements = await dataElements.SelectAsync(TransformDataElementAsync);
                dataElements = transformedElements;

                // The write is awaited in a background worker activity; access, IO and
                // NIErrorException failures are only logged, so the envoys are still created when
                // the file could not be written, while any other exception propagates.
                await project.Host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync(
                    AsyncTaskPriorityToken.WorkerNormal,
                    "CaptureDataElementsAsync",
                    async () =>
                    {
                        try
                        {
                            await WriteDataToFileAsync(project, dataElements, creationParameters);
                        }
                        catch (Exception e) when (e is UnauthorizedAccessException || e is IOException || e is NIErrorException)
                        {
                            Log.ReportErrorInternal(2003885814u, e);
                        }
                    });

                // The hierarchy is created only after the background write has finished.
                dataPaneRootEnvoy = CreateDataPaneEnvoyHierarchy(dataScope, dataElements, creationParameters);
            }
            finally
            {
                inProgressCaptureNames.Remove(creationParameters.GroupName);
            }

            return dataPaneRootEnvoy;
        }

        #endregion

        #region IDataPaneProvider members

        /// <summary>
        /// The edit-time and run-time tool view models differ only in the editTime flag.
        /// </summary>
        public IDesignerToolViewModel CreateEditTimeDataToolViewModel(IDataToolHelper dataHelper)
        {
            return new DataToolViewModel(dataHelper, editTime: true);
        }

        public IDesignerToolViewModel CreateRunTimeDataToolViewModel(IDataToolHelper dataHelper)
        {
            return new DataToolViewModel(dataHelper, editTime: false);
        }

        public bool IsDataPaneItemEnvoy(Envoy envoy)
        {
            return envoy.IsDataPaneItem();
        }

        public string GetDisplayName(Envoy envoy)
        {
            return DisplayInfo.GetDisplayName(envoy);
        }

        public IEnumerable<IDataElement> GetDataElementsOfType(Project project, ValriTor dataType)
        {
            // The single-type overload wraps the type into a one-element sequence and reuses the
            // multi-type search.
            return GetDataElementsOfType(project, dataType.ToEnumerable());
        }

        public IEnumerable<IDataElement> GetDataElementsOfType(Project project, IEnumerable<ValriTor> dataTypes)
        {
            // The search is a lazy iterator: nothing is queried until the caller enumerates it.
            var dataPaneItemEnvoys = project.GetDataPaneDataItemEnvoys();

            foreach (var envoy in dataPaneItemEnvoys)
            {
                // An envoy without an IDataPaneItemAccessor service is skipped; each remaining
                // envoy yields its element at most once, when its type converts to any of the
                // requested types.
                var dataService = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault();
                if (dataService != null && dataTypes.Any(dataType => DataServices.CanConvertData(dataService.DataElement.DataType, dataType)))
                    yield return dataService.DataElement;
            }
        }

        public string GetDataElementDisplayName(Envoy envoy)
        {
            return DisplayInfo.GetDisplayName(envoy);
        }

        public Type GetViewerType(string viewerId)
        {
            // The first factory whose metadata Identifier equals viewerId wins; with no match the
            // result is null.
            var factoryPair = Host
                .GetExports<IDataViewFactory, DataViewFactoryInfo>()
                .FirstOrDefault(pair => pair.Metadata.Identifier == viewerId);
            return factoryPair?.Value.GetType();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Capture parameters always use the current UTC time, a unique file name derived from it,
        /// a new group name based on the localized Capture text, and Persistent set to true.
        /// </summary>
        private DataPaneItemCreationParameters GetCreationParametersFromDataElement(
            Project project,
            IDataElement dataElement)
        {
            var sourceMetadataQuery = dataElement.QueryService<ISourceMetadata>();
            var sourceMetadata = sourceMetadataQuery.FirstOrDefault();

            var timestamp = PrecisionDateTime.UtcNow;

            return new DataPaneItemCreationParameters
            {
                FilePath = TdmsFileManagement.GetNewFilePathWithUniqueFileName(
                        GetNewDataFileName(timestamp), project),
                GroupName = this.CreateNewGroupName(LocalizedStrings.Capture),
                Persistent = true,
                Source = sourceMetadata?.Source ?? string.Empty,
                DocumentTypeIdentifier = sourceMetadata?.DocumentTypeIdentifier ?? string.Empty,
                Timestamp = timestamp,
            };
        }

        private async Task<IDataElement> TransformDataElementAsync(IDataElement dataElement)
        {
            // Each capture type transform replaces in the captured type what can't be captured as it stands
            // (IDataCaptureTypeTransform.ReplaceType); an element whose type none changes passes through unchanged.
            var capturedType = this.DataCaptureTypeTransforms.Aggregate(dataElement.DataType, (type, transform) => transform.ReplaceType(type));
            // When no transform changed the type, the original element is returned and its value
            // is never read.
            if (capturedType.Equals(dataElement.DataType))
            {
                return dataElement;
            }

            // Only a converted element has its value read; the copy keeps the name and the
            // DataElementMetadata, which is null when the element has none.
            var value = await dataElement.GetValueAsync();
            return new DataElement(capturedType, dataElement.Name, value, dataElement.QueryService<DataElementMetadata>().FirstOrDefault());
        }

        private Envoy CreateDataPaneEnvoyHierarchy(
            Envoy dataScope,
            IEnumerable<IDataElementInfo> dataElements,
            DataPaneItemCreationParameters creationParameters)
        {
            Envoy groupEnvoy;
            // The transaction purpose follows Persistent, so transient recordings create their
            // envoys in an ephemeral transaction.
            var transactionPurpose = creationParameters.Persistent ? TransactionPurpose.Persistent : TransactionPurpose.Ephemeral;
            using (var transaction = dataScope.TransactionManager.BeginTransaction("Creating data envoy hierarchy", transactionPurpose))
            {
                // The root envoy is named by the file name alone, without its directory.
                var rootEnvoy = AddRootEnvoy(dataScope, LongPath.GetFileName(creationParameters.FilePath));
                rootEnvoy.SetPersistent(creationParameters.Persistent);

                groupEnvoy = AddGroupEnvoy(rootEnvoy, creationParameters);
                foreach (var dataElement in dataElements)
                {
                    // An element with range data that also exposes IGroupedDataElement gets no
                    // envoy of its own; only its child elements are added to the group.
                    var dataSource = ((IQueryService)dataElement).QueryService<IGroupedDataElement>().FirstOrDefault();
                    if (dataElement.GetRangeData() != null && dataSource != null)
                    {
                        // If this is a data source and plots have been captured, capture the underlying
                        // data elements of the data source before capturing the data source itself.
                        foreach (var childElement in dataSource.ChildDataElements)
                        {
                            AddItemEnvoy(groupEnvoy, childElement);
                        }
                    }
                    else
                    {
                        AddItemEnvoy(groupEnvoy, dataElement);
                    }
                }

                transaction.CommitAndDiscardUnsafely();
            }

            // The group envoy is returned, since callers read the group item info from it.
            return groupEnvoy;
        }

        #region Envoy Hierarchy Creation

        private static Envoy AddRootEnvoy(Envoy dataScope, string filePath)
        {
            // The data pane window is shown only when an edit site can be found for the scope's
            // host.
            var editSite = DocumentEditSite.GuessEditSite(dataScope.Host);
            editSite?.ShowToolWindow(StandardToolWindowIDs.DataPaneWindowID, true);

            Envoy envoy = dataScope.
                AddNewEmbeddedDefinitionReference(
                "TDMSRootDefinition",
                new QualifiedName(TdmsRootEnvoyName));

            // The root's file service is expected to be a TDMSRootProjectItemInfo, whose storage
            // path links the envoy to the data file.
            var rootInfo = envoy.QueryService<IReferencedFileService>().FirstOrDefault() as TDMSRootProjectItemInfo;

            // Ensure the definition is dirty and will be persisted so the project
            // knows there is a DataFile dependency.
            rootInfo.StoragePath = LongPath.GetFileName(filePath);
            // Callers already pass a bare file name, so GetFileName leaves it unchanged.
            rootInfo.IsDirty = true;

            return envoy;
        }

        private static Envoy AddGroupEnvoy(Envoy rootEnvoy, DataPaneItemCreationParameters creationParameters)
        {
            var groupName = new QualifiedName(TdmsGroupEnvoyName);
            // When another group under this root already uses the name, GenerateUniqueName returns
            // a different one; the TDMS group name itself is stored separately on the definition.
            var uniqueGroupName = rootEnvoy.GenerateUniqueName(groupName);

            Envoy newEnvoy = rootEnvoy.AddNewEmbeddedDefinitionReference(
                "TDMSGroupDefinition",
                uniqueGroupName);

            var definition = newEnvoy.ReferenceDefinition as TDMSGroupProjectItemDefinition;
            // These four values repeat the group properties written to the file, so the envoy and
            // the file describe the group the same way.
            definition.GroupName = creationParameters.GroupName;
            definition.Timestamp = creationParameters.Timestamp;
            definition.Source = creationParameters.Source;
            definition.SourceTypeIdentifier = creationParameters.DocumentTypeIdentifier;

            return newEnvoy;
        }

        private static Envoy AddItemEnvoy(Envoy groupEnvoy, IDataElementInfo dataElement)
        {
            var itemName = new QualifiedName(dataElement.Name);
            // Two elements with the same name get distinct envoy names, but DataName on each
            // definition keeps the element's original name.
            var uniqueItemName = groupEnvoy.GenerateUniqueName(itemName);

            Envoy newEnvoy = groupEnvoy.AddNewEmbeddedDefinitionReference(
                "TDMSDataItemDefinition",
                uniqueItemName);

            var definition = newEnvoy.ReferenceDefinition as TDMSDataProjectItemDefinition;
            definition.DataType = dataElement.DataType;
            definition.DataName = dataElement.Name;

            return newEnvoy;
        }

        #endregion

        #region Data IO

        private async Task WriteDataToFileAsync(
            Project project,
            IEnumerable<IDataElement> dataElements,
            DataPaneItemCreationParameters creationParameters)
        {
            // Files are always written with the project's default IO provider, taken from the
            // shared DataIOHelper export.
            var dataIOProvider = project.Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
            using (var session = NewDataIOWriteSession(creationParameters.FilePath, dataIOProvider, creationParameters.Timestamp))
            {
                // We need to support the case where someone has previously written a single
                // data element or plot and it had been written without an empty-named group.
                // Therefore when writing capture data elements or a recording to a file, in
                // order to provide a consistent file structure, we have to rename the default
                // data group name to be an empty named group.
                if (!creationParameters.GroupName.Equals(TdmsHelper.TDMSDefaultGroupName))
                {
                    // The rename happens only when the requested name differs from the default
                    // group name, and before any element is written into the session.
                    dataIOProvider.RenameGroup(session, TdmsHelper.TDMSDefaultGroupName, creationParameters.GroupName);
                }

                await WriteDataElementGroupToDataIOAsync(dataElements, session, creationParameters);
            }
        }

        private async Task WriteDataElementGroupToDataIOAsync(
            IEnumerable<IDataElement> dataElements,
            IDataIOSession session,
            DataPaneItemCreationParameters creationParameters)
        {
            // Elements with range data are written plot by plot; all others are written as a
            // single value.
            foreach (var dataElement in dataElements)
            {
                // Always write the underlying data of analog waveform data elements, as DigitalWaveform and AnalogWaveform<Complex...>
                // types are not directly written by the TDMS DataIOProvider.
                var rangeData = dataElement.GetRangeData();
                if (rangeData != null)
                {
                    await WriteRangeDataDataElementAsync(dataElement, rangeData, session, creationParameters.GroupName);
                }
                else
                {
                    await WriteDataElementAsync(dataElement, session, creationParameters.GroupName);
                }
            }

            // Set the timestamp, source, and document type for the group
            object[] timestampValues = new object[]
            {
                creationParameters.Source,
                creationParameters.DocumentTypeIdentifier,
                creationParameters.Timestamp
            };

            // The names must stay in the same order as timestampValues, because SetProperties
            // pairs names and values by position.
            string[] timestampProperties = new string[]
            {
                DataElementStandardPropertyNames.GroupSource,
                DataElementStandardPropertyNames.GroupSourceType,
                DataElementStandardPropertyNames.Timestamp
            };

            // A null channel name applies these properties to the group itself rather than to a
            // channel.
            session.IOProvider.SetProperties(session, creationParameters.GroupName, null, timestampProperties, timestampValues);
        }

        private static async Task WriteRangeDataDataElementAsync(
            IDataElement dataElement,
            RangeData rangeData,
            IDataIOSession session,
            string groupName)
        {
            // Analog datatypes need to be flattened out in order for DataIO to write them
            if (dataElement.DataType.CanHaveValues() && !dataElement.DataType.IsMalformedType())
            {
                if (rangeData.PlotCount == 0)
                {
                    // This can happen in the case that someone disabled all of the plots.
                    session.IOProvider.WriteData(session, groupName, dataElement.Name, dataElement.DataType, null);
                }
                else
                {
                    await WriteRangeDataDataElementWithPlotsAsync(rangeData, session, groupName);
                }
            }
        }

        private static async Task WriteRangeDataDataElementWithPlotsAsync(
            RangeData rangeData,
            IDataIOSession session,
            string groupName)
        {
            // The reader covers every plot and samples from zero to MaxSamples.
            using (var reader = rangeData.CreateReader(
                plotRange: new Range<int>(0, (int)rangeData.PlotCount),
                sampleRange: new SampleRange(0, rangeData.MaxSamples)))
            {
                var firstWrite = true;
                // This setting lasts for the rest of the session, so each plot name written below
                // is handled as a channel name.
                session.TreatDataNamesAsChannelNames = true;
                while (!reader.EndOfData)
                {
                    // Zip pairs each buffer of a block with the plot properties at the same
                    // position and stops at the shorter of the two sequences.
                    var plotData = (await reader.ReadNextBlockAsync()).Zip(rangeData.PlotProperties, (p, m) => (Plot: p, MetaData: m));
                    foreach (var pair in plotData)
                    {
                        var buffer = pair.Plot;
                        var metadata = pair.MetaData;

                        if (!metadata.TryGetName(out string name))
                            Log.ReportError(682775400u, "Can't get name from tdms meta data for range data");

                        // When writing these values we need to dumb down the reported ValriTor for analog
                        // waveform types, otherwise we get an exception because the AnalogWaveform<Complex...>
                        // types are not directly writable by the TDMS DataIOProvider.
                        var valritor = metadata.DataType;
                        // An analog waveform type is reduced to an array of its sample type before
                        // it is written.
                        if (valritor.IsAnalogWaveform())
                        {
                            valritor = valritor
                                .GetAnalogWaveformSampleType()
                                .MakeArray();
                        }

                        // Every block writes each plot's buffer, converted to a list, under that
                        // plot's name and with the reduced type.
                        session.IOProvider.WriteData(
                            session,
                            groupName,
                            name,
                            valritor,
                            buffer.BufferToList());

                        // Channel metadata is written only for the first block, and the
                        // empty-array flag depends on that first block's buffer size.
                        if (firstWrite)
                        {
                            WriteMetaDataPropertiesToChannel(session, groupName, name, metadata.Properties, buffer.Size == 0);
                        }
                    }

                    firstWrite = false;
                }
            }
        }

        /// <summary>
        /// Writes the metadata properties that are not yet present on the channel and are not read-only
        /// to the channel, and marks the channel as an empty array when the written data was empty.
        /// </summary>
        private static void WriteMetaDataPropertiesToChannel(
            IDataIOSession session,
            string groupName,
            string channelName,
            ExtendedPropertyDictionary properties,
            bool isEmptyArray)
        {
            // Get the properties already present on the channel
            session.IOProvider.GetProperties(session, groupName, channelName, null, out var channelPropertyNames, out var _);

            // Names already present on the channel are removed and read-only ones filtered out;
            // for example, properties {A, B, C} with A on the channel and C read-only leave only
            // B.
            var missingProperties = properties.Keys.Except(channelPropertyNames).Cast<string>().Unless(TdmsHelper.IsReadOnlyProperty);

            // Values are looked up lazily by name and are not read until ToArray runs, so names
            // and values stay aligned.
            var missingValues = missingProperties.Select(p => properties[p]);

            // When the metadata itself carries IsEmptyArray and it is missing on the channel, its
            // stored value is written and no second entry with true is added.
            if (isEmptyArray && !missingProperties.Contains(WaveformMetadataKeys.IsEmptyArray))
            {
                missingProperties = missingProperties.Append(WaveformMetadataKeys.IsEmptyArray);
                missingValues = missingValues.Append(true);
            }

            session.IOProvider.SetProperties(
                session,
                groupName,
                channelName,
                missingProperties.ToArray(),
                missingValues.ToArray());
        }

        private async Task WriteDataElementAsync(
            IDataElement dataElement,
            IDataIOSession session,
            string groupName)
        {
            // Elements whose type can't hold values or is malformed are skipped, and no properties
            // are written for them either.
            if (!dataElement.DataType.CanHaveValues() || dataElement.DataType.IsMalformedType())
            {
                return;
            }

            // The value is written under the element's name with the element's own type, and its
            // properties are then set on the channel of that name.
            var value = await dataElement.GetValueAsync();
            session.IOProvider.WriteData(
                session,
                groupName,
                dataElement.Name,
                dataElement.DataType,
                value);

            // Property names and values are built as parallel lists and must stay in the same
            // order; the persisted ValriTor is always appended last, with or without control
            // metadata.
            BuildPropertyLists(dataElement, out List<string> propertyNames, out List<object> propertyValues);
            session.IOProvider.SetProperties(session, groupName, dataElement.Name, propertyNames.ToArray(), propertyValues.ToArray());
        }

        private void BuildPropertyLists(
            IDataElement dataElement, out List<string> propertyNames, out List<object> propertyValues)
        {
            propertyNames = new List<string>();
            propertyValues = new List<object>();
            // With control metadata the lists hold six entries, otherwise one; the five control
            // names and values are added in matching order.
            var controlMetadata = dataElement.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata != null)
            {
                propertyNames.Add(DataElementStandardPropertyNames.ControlSettings);
                propertyNames.Add(DataElementStandardPropertyNames.ControlName);
                propertyNames.Add(DataElementStandardPropertyNames.ControlKind);
                propertyNames.Add(DataElementStandardPropertyNames.ControlType);
                propertyNames.Add(DataElementStandardPropertyNames.ControlIsBuffered);
                propertyValues.Add(controlMetadata.ControlSettings);
                propertyValues.Add(controlMetadata.ControlName);
                propertyValues.Add(controlMetadata.ControlKind);
                propertyValues.Add(controlMetadata.ControlType);
                propertyValues.Add(controlMetadata.ControlIsBuffered);
            }
            // The type is serialized with the composition host and always added last, whether or
            // not control metadata exists.
            string serializedType = ValriTorHelpers.SerializeType(dataElement.DataType, this.Host);
            propertyNames.Add(DataElementStandardPropertyNames.PersistedValriTor);
            propertyValues.Add(serializedType);
        }

        #endregion

        #region TDMS Support

        private static IDataIOSession NewDataIOWriteSession(
            string filePath,
            IDataIOProvider dataIOProvider,
            PrecisionDateTime timestamp)
        {
            // The target directory is created before the session opens the file for writing.
            var dataFileDir = LongPath.GetDirectoryName(filePath);
            LongPathDirectory.CreateDirectory(dataFileDir);

            return dataIOProvider.NewSession(filePath, FileOpenMode.OpenWrite, timestamp);
        }

        private static string GetNewDataFileName(PrecisionDateTime timestamp)
        {
            // The file name is the prefix, then the timestamp formatted with the invariant
            // culture, then the extension; GetCreationParametersFromDataElement then makes it
            // unique within the project.
            string timestampString = timestamp.ToString(
                InternalStringResources.TDMSDataFileTimestampFormatString,
                CultureInfo.InvariantCulture);

            return InternalStringResources.TDMSDataFilePrefix
                 + timestampString
                 + InternalStringResources.TDMSExtension;
        }

        #endregion

        private DataPaneItemCreationParameters GetCreationParametersFromRecordingProvider(Project project, IDataRecordingProvider recordingProvider)
        {
            var parameters = new DataPaneItemCreationParameters();
            // A Document supplies its name and model definition type; if the provider also
            // implements ISourceMetadata, those values override the document's.
            if (recordingProvider is Document document)
            {
                parameters.Source = document.DocumentName;
                parameters.DocumentTypeIdentifier = document.Envoy.ModelDefinitionType.ToString();
            }
            if (recordingProvider is ISourceMetadata metadata)
            {
                parameters.Source = metadata.Source;
                parameters.DocumentTypeIdentifier = metadata.DocumentTypeIdentifier;
            }
            // Without ITimingMetadata, the recording timestamp is the current UTC time.
            parameters.Timestamp = (recordingProvider as ITimingMetadata)?.Timestamp ?? PrecisionDateTime.UtcNow;

            // An explicit IDataGroupName wins; otherwise a group name is built from the suggested
            // recording name, with the flag true only when the last recording mode was File.
            parameters.GroupName = (recordingProvider as IDataGroupName)?.GroupName ??
                this.CreateNewGroupName(recordingProvider.RecordingStatus.SuggestedName, recordingProvider.RecordingStatus.LastMode == RecordingMode.File);
            // Recordings start transient, and StartRecordingAsync sets Persistent only when the
            // caller named the file.
            parameters.Persistent = false;

            return parameters;
        }

        private static void OnRecordingComplete(TDMSGroupProjectItemInfo groupInfo)
        {
            var envoy = groupInfo.AssociatedEnvoy;
            // The project is used only when the group's envoy is still rooted; otherwise it is
            // treated as null.
            var project = envoy?.Rooted == true ? envoy.Project : null;

            // Project being disposed. Bail out
            if (project == null || project.IsClosing)
                return;

            groupInfo.IsRecording = false;

            try
            {
                // Relocation errors from access or IO are logged, and completion continues with
                // the persistence step.
                TdmsFileManagement.RelocateTDMSFileIfNecessary(groupInfo.RootInfo);
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                Log.ReportErrorInternal(765109538u, e);
            }

            var rootEnvoy = groupInfo.RootInfo.AssociatedEnvoy;
            // A transient recording's root becomes persistent once recording ends, and the change
            // is followed by an empty transaction with persistent purpose.
            if (!rootEnvoy.Persistent)
            {
                rootEnvoy.SetPersistent(true);
                rootEnvoy.TransactionManager.Transact("dummy", TransactionPurpose.Persistent, () => { });
            }

            // Command availability is re-queried after IsRecording and persistence have changed.
            CommandExtensions.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Because this is a struct, each method receives a copy: changes such as FilePath and
        /// Persistent in StartRecordingAsync must happen before the copy is passed on, and the
        /// background write in CaptureDataElementsAsync uses its own captured copy.
        /// </summary>
        private struct DataPaneItemCreationParameters :
            ISourceMetadata,
            ITimingMetadata,
            IDataGroupName
        {
            public PrecisionDateTime Timestamp { get; set; }
            public string FilePath { get; set; }
            public string GroupName { get; set; }
            public string Source { get; set; }
            public string DocumentTypeIdentifier { get; set; }
            public bool Persistent { get; set; }
        }

        #endregion
    }
}
