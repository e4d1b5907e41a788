/*
 * Supplies the VI diagram editor with view models for the file, path, queue, notifier, string,
 * matrix, dialog, TDMS, session, variant, waveform, occurrence and measurement-file nodes in the
 * VI source model. The MEF attributes export the class for VIDiagramControl under the source-model
 * namespace string. The one override registers a factory lambda per model type, and each lambda
 * wraps the given model element in its matching view model. Nothing here builds view models
 * directly; each lambda runs only when the inherited ViewModelProvider code calls it.
 */
using System.ComponentModel.Composition;

using NationalInstruments.Design;
using NationalInstruments.Shell;

using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// PartMetadata is the MEF attribute that attaches the key "RootContainer" with an empty string
    /// value to this exported part. The namespace string passed to ExportProvideViewModels matches
    /// the NationalInstruments.VI.SourceModel namespace imported above, where the registered model
    /// types come from.
    /// </summary>
    [PartMetadata("RootContainer", "")]
    [ExportProvideViewModels(typeof(VIDiagramControl), "NationalInstruments.VI.SourceModel")]
    public sealed class PluginViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Registration only pairs a model type with a lambda. None of the lambdas runs while this
        /// method executes. A model type that gets no line here gets no view model from this
        /// provider, so a new source-model node needs its own line added below. Because the class
        /// is sealed, a subclass cannot add extra registrations.
        /// </summary>
        protected override void AddSupportedModels()
        {
            // The generic argument must be the model type whose instances the view model
            // constructor accepts, since the lambda passes e straight into that constructor with
            // no cast or check.
            AddSupportedModel<PathType>(e => new PathTypeViewModel(e));
            AddSupportedModel<PathToString>(e => new PathToStringViewModel(e));
            AddSupportedModel<StringToPath>(e => new StringToPathViewModel(e));
            AddSupportedModel<OpenOrCreateOrReplaceFile>(e => new OpenOrCreateOrReplaceFileViewModel(e));
            AddSupportedModel<ReadFromBinaryFile>(e => new ReadFromBinaryFileViewModel(e));
            AddSupportedModel<WriteToBinaryFile>(e => new WriteToBinaryFileViewModel(e));
            AddSupportedModel<WriteToTextFile>(e => new WriteToTextFileViewModel(e));
            AddSupportedModel<FileOrDirectoryInfo>(e => new FileOrDirectoryInfoViewModel(e));
            AddSupportedModel<ListFolder>(e => new ListFolderViewModel(e));
            AddSupportedModel<ReadFromTextFile>(e => new ReadFromTextFileViewModel(e));
            // The file-handling nodes from opening through closing, sizing and positioning are
            // each registered separately. Every one uses the same shape, with one model type
            // mapped to one view model constructed from the element.
            AddSupportedModel<CloseFile>(e => new CloseFileViewModel(e));
            AddSupportedModel<DeleteFileOrFolder>(e => new DeleteFileOrFolderViewModel(e));
            AddSupportedModel<SetFileSize>(e => new SetFileSizeViewModel(e));
            AddSupportedModel<GetFileSize>(e => new GetFileSizeViewModel(e));
            AddSupportedModel<SetFilePosition>(e => new SetFilePositionViewModel(e));
            AddSupportedModel<GetFilePosition>(e => new GetFilePositionViewModel(e));
            AddSupportedModel<BuildPath>(e => new BuildPathViewModel(e));
            AddSupportedModel<StripPath>(e => new StripPathViewModel(e));
            AddSupportedModel<DefaultDirectory>(e => new DefaultDirectoryViewModel(e));
            AddSupportedModel<VILibrary>(e => new VILibraryViewModel(e));
            AddSupportedModel<TemporaryDirectory>(e => new TemporaryDirectoryViewModel(e));
            AddSupportedModel<CreateFolder>(e => new CreateFolderViewModel(e));
            AddSupportedModel<GetVolumeInfo>(e => new GetVolumeInfoViewModel(e));
            AddSupportedModel<MoveFileOrFolder>(e => new MoveFileOrFolderViewModel(e));
            AddSupportedModel<SetPermissions>(e => new SetPermissionsViewModel(e));
            AddSupportedModel<GetPermissions>(e => new GetPermissionsViewModel(e));
            AddSupportedModel<CopyFileOrFolder>(e => new CopyFileOrFolderViewModel(e));
            // The queue nodes start here and run down to EnqueueElementAtOppositeEnd. Each queue
            // operation, including lossy enqueue and preview, has its own model type and view
            // model.
            AddSupportedModel<ObtainQueue>(e => new ObtainQueueViewModel(e));
            AddSupportedModel<ReleaseQueue>(e => new ReleaseQueueViewModel(e));
            AddSupportedModel<GetQueueStatus>(e => new GetQueueStatusViewModel(e));
            AddSupportedModel<EnqueueElement>(e => new EnqueueElementViewModel(e));
            AddSupportedModel<LossyEnqueueElement>(e => new LossyEnqueueElementViewModel(e));
            AddSupportedModel<PreviewQueueElement>(e => new PreviewQueueElementViewModel(e));
            AddSupportedModel<DequeueElement>(e => new DequeueElementViewModel(e));
            AddSupportedModel<FlushQueue>(e => new FlushQueueViewModel(e));
            AddSupportedModel<EnqueueElementAtOppositeEnd>(e => new EnqueueElementAtOppositeEndViewModel(e));
            // The data value reference nodes come as a pair, one for creating a reference and one
            // for deleting it.
            AddSupportedModel<NewDataValueReference>(e => new NewDataValueReferenceViewModel(e));
            AddSupportedModel<DeleteDataValueReference>(e => new DeleteDataValueReferenceViewModel(e));
            // The notifier nodes cover obtain, send, cancel, status and release. They also cover
            // the four wait variants, from a single notifier or from several, with or without
            // notifier history, and each variant is its own model type.
            AddSupportedModel<ObtainNotifier>(e => new ObtainNotifierViewModel(e));
            AddSupportedModel<SendNotification>(e => new SendNotificationViewModel(e));
            AddSupportedModel<CancelNotification>(e => new CancelNotificationViewModel(e));
            AddSupportedModel<GetNotifierStatus>(e => new GetNotifierStatusViewModel(e));
            AddSupportedModel<ReleaseNotifier>(e => new ReleaseNotifierViewModel(e));
            AddSupportedModel<WaitOnNotification>(e => new WaitOnNotificationViewModel(e));
            AddSupportedModel<WaitOnNotificationFromMultiple>(e => new WaitOnNotificationFromMultipleViewModel(e));
            AddSupportedModel<WaitOnNotificationWithNotifierHistory>(e => new WaitOnNotificationWithNotifierHistoryViewModel(e));
            AddSupportedModel<WaitOnNotificationFromMultipleWithNotifierHistory>(e => new WaitOnNotificationFromMultipleWithNotifierHistoryViewModel(e));
            AddSupportedModel<MatchFirstString>(e => new MatchFirstStringViewModel(e));
            AddSupportedModel<ArrayToSpreadsheetString>(e => new ArrayToSpreadsheetStringViewModel(e));
            AddSupportedModel<SpreadsheetStringToArray>(e => new SpreadsheetStringToArrayViewModel(e));
            AddSupportedModel<ArrayOfStringsToPath>(e => new ArrayOfStringsToPathViewModel(e));
            AddSupportedModel<PathToArrayOfStrings>(e => new PathToArrayOfStringsViewModel(e));
            AddSupportedModel<GetDateAndTimeString>(e => new GetDateAndTimeStringViewModel(e));
            AddSupportedModel<FlattenToJson>(e => new FlattenToJsonViewModel(e));
            // Casing differs between the model and view model names here (Json versus JSON). The
            // registration goes by the exact type names as written, so a rename of either type
            // must keep this line in step.
            AddSupportedModel<UnflattenFromJson>(e => new UnflattenFromJSONViewModel(e));
            // The matrix nodes cover size, resize, transpose and sub-matrix, and each maps
            // one-to-one to a view model of the same base name.
            AddSupportedModel<MatrixSize>(e => new MatrixSizeViewModel(e));
            AddSupportedModel<ResizeMatrix>(e => new ResizeMatrixViewModel(e));
            AddSupportedModel<TransposeMatrix>(e => new TransposeMatrixViewModel(e));
            AddSupportedModel<GetSubMatrix>(e => new GetSubMatrixViewModel(e));
            // The dialog registrations are interleaved with GetComponentDirectory. That line is an
            // ordinary entry like the rest, so its position among the dialog entries has no
            // special effect in this method.
            AddSupportedModel<OneButtonDialog>(e => new OneButtonDialogViewModel(e));
            AddSupportedModel<GetComponentDirectory>(e => new GetComponentDirectoryViewModel(e));
            AddSupportedModel<TwoButtonDialog>(e => new TwoButtonDialogViewModel(e));
            AddSupportedModel<ThreeButtonDialog>(e => new ThreeButtonDialogViewModel(e));
            AddSupportedModel<FileDialog>(e => new FileDialogViewModel(e));
            AddSupportedModel<CloseReference>(e => new CloseReferenceViewModel(e));
            AddSupportedModel<OpenApplicationReference>(e => new OpenApplicationReferenceViewModel(e));
            AddSupportedModel<GetCommandLineArguments>(e => new GetCommandLineArgumentsViewModel(e));
            // The Tdms model types pair with view models whose names use uppercase TDMS. Their
            // lines continue down to TdmsFlush.
            AddSupportedModel<TdmsOpen>(e => new TDMSOpenViewModel(e));
            AddSupportedModel<TdmsWrite>(e => new TDMSWriteViewModel(e));
            AddSupportedModel<TdmsRead>(e => new TDMSReadViewModel(e));
            AddSupportedModel<TdmsClose>(e => new TDMSCloseViewModel(e));
            AddSupportedModel<TdmsListContents>(e => new TDMSListContentsViewModel(e));
            AddSupportedModel<TdmsSetProperties>(e => new TDMSSetPropertiesViewModel(e));
            AddSupportedModel<TdmsGetProperties>(e => new TDMSGetPropertiesViewModel(e));
            AddSupportedModel<TdmsDefragment>(e => new TDMSDefragmentViewModel(e));
            AddSupportedModel<TdmsFlush>(e => new TDMSFlushViewModel(e));
            AddSupportedModel<FlattenToXml>(e => new FlattenToXmlViewModel(e));
            // As with the JSON pair above, the Xml model type maps to a view model spelled with
            // XML.
            AddSupportedModel<UnflattenFromXml>(e => new UnflattenFromXMLViewModel(e));
            // The session and refnum conversion nodes are registered here, and their entries use
            // the same model-to-view-model factory form.
            AddSupportedModel<UnregisterSession>(e => new UnregisterSessionViewModel(e));
            AddSupportedModel<RegisterSession>(e => new RegisterSessionViewModel(e));
            AddSupportedModel<RefnumToSession>(e => new RefnumToSessionViewModel(e));
            AddSupportedModel<SessionToRefnum>(e => new SessionToRefnumViewModel(e));
            // The variant nodes cover conversion to and from data, conversion to and from
            // flattened byte arrays, and attribute set, get and delete.
            AddSupportedModel<ToVariant>(e => new ToVariantViewModel(e));
            AddSupportedModel<VariantToData>(e => new VariantToDataViewModel(e));
            AddSupportedModel<VariantToFlattenedByteArray>(e => new VariantToFlattenedByteArrayViewModel(e));
            AddSupportedModel<SetVariantAttribute>(e => new SetVariantAttributeViewModel(e));
            AddSupportedModel<GetVariantAttribute>(e => new GetVariantAttributeViewModel(e));
            AddSupportedModel<DeleteVariantAttribute>(e => new DeleteVariantAttributeViewModel(e));
            AddSupportedModel<FlattenedByteArrayToVariant>(e => new FlattenedByteArrayToVariantViewModel(e));
            // The waveform nodes cover getting and setting attributes and building digital
            // waveforms and digital data.
            AddSupportedModel<GetWaveformAttribute>(e => new GetWaveformAttributeViewModel(e));
            AddSupportedModel<SetWaveformAttribute>(e => new SetWaveformAttributeViewModel(e));
            AddSupportedModel<BuildDigitalWaveform>(e => new BuildDigitalWaveformViewModel(e));
            AddSupportedModel<BuildDigitalData>(e => new BuildDigitalDataViewModel(e));
            // The occurrence nodes cover generate, wait and set.
            AddSupportedModel<GenerateOccurrence>(e => new GenerateOccurrenceViewModel(e));
            AddSupportedModel<WaitOnOccurrence>(e => new WaitOnOccurrenceViewModel(e));
            AddSupportedModel<SetOccurrence>(e => new SetOccurrenceViewModel(e));
            // The measurement-file read and write nodes are registered together. The ClearData
            // registration that follows is the last entry added by this method.
            AddSupportedModel<ReadFromMeasurementFile>(e => new ReadFromMeasurementFileViewModel(e));
            AddSupportedModel<WriteToMeasurementFile>(e => new WriteToMeasurementFileViewModel(e));
            AddSupportedModel<ClearData>(e => new ClearDataViewModel(e));
        }
    }
}
