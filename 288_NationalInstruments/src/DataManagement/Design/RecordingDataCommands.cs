using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Media;

using NationalInstruments.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.DataManagement.Resources;
using System.Text.RegularExpressions;
using NationalInstruments.Common;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Static class that contains the commands needed for capturing display data and recording data.
    /// </summary>
    [StableApi]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Class is used to hold commands for any IDataVisualizer")]
    public static class RecordingDataCommands
    {
        #region Recording

        /// <summary>
        /// Command to record data.
        /// </summary>
        public static readonly ShellRelayCommand RecordDataCommand = new ShellRelayCommand(RecordDataFromDocument, CanRecordDataForSplitButton)
        {
            UniqueId = "NI.DataCommands:RecordData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/ContinuousRecordingStart_16x16.png"),
            LabelTitle = LocalizedStrings.RecordCommand,
            MenuParent = MenuPathCommands.DataMenu,
        };

        /// <summary>
        /// Command to start an unlimited recording of displayed data.
        /// </summary>
        public static readonly ICommandEx ContinuousRecordDataCommand = new ShellRelayCommand(ContinuousRecordDataFromDocument, CanRecordDataForItem)
        {
            UniqueId = "NI.DataCommands:ContinuousRecordDataFromDocument",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/ContinuousRecordingStart_16x16.png"),
            LabelTitle = LocalizedStrings.ContinuousRecordCommand,
            Weight = 0.05,
        };

        /// <summary>
        /// Command to start an unlimited recording of displayed data.
        /// </summary>
        public static readonly ICommandEx ContinuousRecordDataMenuCommand = new ShellRelayCommand(ContinuousRecordDataFromDocument, CanRecordDataForItem)
        {
            UniqueId = "NI.DataCommands:ContinuousRecordDataFromDocument",
            LabelTitle = LocalizedStrings.ContinuousRecordCommand,
            Weight = 0.05,
        };

        /// <summary>
        /// Command to start a timed recording of displayed data.
        /// </summary>
        public static readonly ICommandEx TimedRecordDataCommand = new ShellRelayCommand(TimedDataRecordFromDocument, CanRecordDataForItem)
        {
            UniqueId = "NI.DataCommands:TimedRecordDataFromDocument",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/TimedRecordingStart_16x16.png"),
            LabelTitle = LocalizedStrings.TimedRecordCommand,
            Weight = 0.06,
        };

        /// <summary>
        /// Command to start a timed recording of displayed data.
        /// </summary>
        public static readonly ICommandEx TimedRecordDataMenuCommand = new ShellRelayCommand(TimedDataRecordFromDocument, CanRecordDataForItem)
        {
            UniqueId = "NI.DataCommands:TimedRecordDataFromDocument",
            LabelTitle = LocalizedStrings.TimedRecordCommand,
            Weight = 0.06,
        };

        /// <summary>
        /// Command to stop record data.
        /// </summary>
        public static readonly ShellRelayCommand StopRecordDataCommand = new ShellRelayCommand(StopRecordDataFromDocument, CanStopRecordDataFromDocument)
        {
            UniqueId = "NI.DataCommands:StopRecordDataFromDocument",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/StopRecord_16x16.png"),
            LabelTitle = LocalizedStrings.StopRecordingCommand,
        };

        /// <summary>
        /// Command to stop record data.
        /// </summary>
        public static readonly ShellRelayCommand StopRecordDataMenuCommand = new ShellRelayCommand(StopRecordDataFromDocument, CanStopRecordDataFromDocument)
        {
            UniqueId = "NI.DataCommands:StopRecordDataFromDocument",
            LabelTitle = LocalizedStrings.StopRecordingCommand
        };

        /// <summary>
        /// Command to capture from a recording.
        /// </summary>
        public static readonly ShellRelayCommand CaptureFromRecordingCommand = new ShellRelayCommand(CaptureDataFromDocument, CanCaptureFromDocument)
        {
            UniqueId = "NI.DataCommands:CaptureRecordingData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/CaptureData_16x16.xml"),
            LabelTitle = LocalizedStrings.CaptureDataAsRecording,
            Weight = 0.1,
        };

        /// <summary>
        /// Command to capture data for a document that does not have an explicit data pane. Pressing this command will enable View All in all frequency
        /// graphs and xy graphs, and ensure all of the data is visible in all of the other cases. Also, the default behavior is to display this in
        /// the shell--the editor doesn't have to have been specifically opened.
        /// </summary>
        public static readonly ShellRelayCommand CaptureFromDocumentCommand = new ShellRelayCommand(CaptureDataFromDocument, CanCaptureFromDocument)
        {
            UniqueId = "NI.DataCommands:CaptureDocumentData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/CaptureData_16x16.xml"),
            LabelTitle = LocalizedStrings.CaptureDataLabel,
            Weight = 0.1,
            Shortcut = new ShellKeyGesture(Key.D, Core.PlatformModifierKeys.Control),
        };

        /// <summary>
        /// Command to capture data for a document from a menu item.
        /// </summary>
        public static readonly ShellRelayCommand CaptureFromDocumentMenuCommand = new ShellRelayCommand(CaptureDataFromDocument, CanCaptureFromDocument)
        {
            UniqueId = "NI.DataCommands:CaptureDocumentData",
            LabelTitle = LocalizedStrings.CaptureDataLabel,
            Weight = 0.1,
            Shortcut = new ShellKeyGesture(Key.D, Core.PlatformModifierKeys.Control),
        };

        /// <summary>
        /// Command to capture data for a document that does not have an explicit data pane. Pressing this command will enable View All in all frequency
        /// graphs and xy graphs, and ensure all of the data is visible in all of the other cases. Also, the default behavior is to display this in
        /// the shell--the editor doesn't have to have been specifically opened.
        /// </summary>
        public static readonly ShellRelayCommand CopyFromDocumentCommand = new ShellRelayCommand(CaptureDataFromDocument, CanCaptureFromDocument)
        {
            UniqueId = "NI.DataCommands:CopyDocumentData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/Copy_16x16.png"),
            LabelTitle = LocalizedStrings.CaptureDataLabel,
            Weight = 0.1,
        };

        /// <summary>
        /// This command captures selected data for wavegraphs and xygraphs, and displays them in the shell in their own editor in their own workband.
        /// Works even if the editor has never been opened in an envoy before.
        /// </summary>
        public static readonly ShellRelayCommand CaptureSelectionFromDocumentCommand = new ShellRelayCommand(CaptureDataFromDocument, CanCaptureFromDocument)
        {
            UniqueId = "NI.DataCommands:CaptureSelectedData",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/CaptureSelectedData_16x16.png"),
            LabelTitle = LocalizedStrings.CaptureSelectedData,
            Weight = 0.1,
        };

        /// <summary>
        /// This command captures the data element passed in as the command parameter for the IDataCaptureSource document.
        /// </summary>
        public static readonly ShellRelayCommand CaptureSingleItemCommand = new ShellRelayCommand(CaptureSingleItem, CanCaptureSingleItem)
        {
            UniqueId = "NI.DataCommands:CaptureSingleItem",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/CaptureData_16x16.xml"),
            LabelTitle = LocalizedStrings.CaptureDataLabel,
            Weight = 1.1,
        };

        /// <summary>
        /// This command captures data from a data element down the visual tree starting at the parameter DependencyObject.
        /// </summary>
        public static readonly ShellRelayCommand CaptureFromVisualTreeCommand = new ShellRelayCommand(CaptureFromVisualTree, CanCaptureFromVisualTree)
        {
            UniqueId = "NI.DataCommands:CaptureFromVisualTree",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(RecordingDataCommands), @"Resources/CaptureData_16x16.xml"),
            LabelTitle = LocalizedStrings.CaptureDataLabel,
        };

        /// <summary>
        /// This command captures data from an IDataProvider that is a dependency object and/or is on the ancestor or descendent tree of a dependency object.
        /// </summary>
        public static readonly ShellRelayCommand CaptureFromDependencyObjectCommand = new ShellRelayCommand(CaptureFromDependencyObject, CanCaptureFromDependencyObject)
        {
            UniqueId = "NI.DataCommands:CaptureFromDependencyObject",
            LabelTitle = LocalizedStrings.CaptureDataLabel,
            Weight = 1.05,
        };

        /// <summary>
        /// This command is a combination of the CaptureElements and CaptureAndSelectData commands.
        /// It captures data elements from the IDataCaptureSource document.
        /// It then displays the captured elements as documents in the workbench and selects them.
        /// </summary>
        public static readonly RelayCommand CaptureElementsAndViewDataCommand = new RelayCommand(
            CaptureElementsAndViewData,
            CanCaptureElementsAndViewData);

        /// <summary>
        /// This command is a combination of the CaptureFromDependencyObject and CaptureAndSelectData commands.
        /// It captures data elements from the IDataCaptureSource document that is either a DependencyObject or in the ancestor or descendant tree of a DependencyObject.
        /// It then displays the captured elements as documents in the workbench and selects them.
        /// </summary>
        public static readonly RelayCommand CaptureDependencyObjectAndViewDataCommand = new RelayCommand(
            CaptureDependencyObjectAndViewData,
            CanCaptureDependencyObjectAndViewData);
        #endregion

        #region Recording

        /// <summary>
        /// Checks if the document contains data that is eligible to record.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The compositionhost.</param>
        /// <param name="site">The Document EditSite.</param>
        /// <returns>Returns true if the items are able to be recorded, false otherwise.</returns>
        private static bool CanRecordDataForSplitButton(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The split button stays enabled while either a recording or a capture can start;
            // LastMode is only overwritten when exactly one of the two is possible, so a user's
            // earlier choice survives when both are available.
            bool canRecord = false;
            if (site != null)
            {
                IDataRecordingProvider recordingProvider = GetRecordingProvider(parameter, host, site);
                if (recordingProvider != null)
                {
                    canRecord = CanRecordDataForItem(parameter, host, site);
                    bool canCaptureNow = CanCaptureFromDocument(parameter, host, site);
                    // Only capture is possible here, for example while the provider cannot record
                    // or has no data names and types, so the button is switched to capture mode.
                    if (canCaptureNow && !canRecord)
                    {
                        recordingProvider.RecordingStatus.LastMode = RecordingMode.Capture;
                    }
                    else if (!canCaptureNow && canRecord)
                    {
                        recordingProvider.RecordingStatus.LastMode = RecordingMode.ContinuousRecord;
                    }

                    // The image and label are copied from the command that matches LastMode, so
                    // the split button shows whichever action RecordDataFromDocument will run
                    // next.
                    parameter.LargeImageSource = GetCommandForRecordingMode(recordingProvider.RecordingStatus.LastMode).LargeImageSource;
                    parameter.SmallImageSource = GetCommandForRecordingMode(recordingProvider.RecordingStatus.LastMode).SmallImageSource;
                    parameter.LabelTitle = GetCommandForRecordingMode(recordingProvider.RecordingStatus.LastMode).LabelTitle;

                    // Combined here, after the mode update, because the mode checks above need the
                    // two results kept separate.
                    canRecord = canRecord || canCaptureNow;
                    // The button is hidden only while a recording runs and nothing else can start,
                    // which leaves room for the stop command shown by
                    // CanStopRecordDataFromDocument.
                    parameter.Visible = canRecord || !recordingProvider.RecordingStatus.IsRecording;
                }
            }

            return canRecord;
        }

        /// <summary>
        /// Maps a recording mode to the command whose image and label represent it; any mode
        /// outside these three throws.
        /// </summary>
        private static ICommandEx GetCommandForRecordingMode(RecordingMode mode)
        {
            switch (mode)
            {
                case RecordingMode.TimedRecord:
                    return TimedRecordDataCommand;
                case RecordingMode.Capture:
                    return CaptureFromRecordingCommand;
                case RecordingMode.ContinuousRecord:
                    return ContinuousRecordDataCommand;
                default:
                    throw new ArgumentException("Enum value was out of bounds", nameof(mode));
            }
        }

        /// <summary>
        /// Determines the correct type of recording and starts it.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        internal static void RecordDataFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This relies on the can-execute check having found an enabled provider; a null
            // provider here throws.
            var recordingProvider = GetRecordingProvider(parameter, host, site);
            if (recordingProvider.RecordingStatus.LastMode == RecordingMode.Capture)
            {
                // Capture mode runs the document capture rather than starting a recording.
                CaptureDataFromDocument(parameter, host, site);
            }
            else if (recordingProvider.RecordingStatus.LastMode == RecordingMode.TimedRecord)
            {
                TimedDataRecordFromDocument(parameter, host, site);
            }
            else
            {
                // Continuous mode starts directly with the duration and name already stored in the
                // recording status.
                StartRecord(parameter, host, site);
            }
        }
        #endregion Recording

        #region DocumentCapture

        /// <summary>
        /// Indicates if you can capture the data of the current document.
        /// </summary>
        /// <param name="dataElements">The data elements to be captured.</param>
        /// <returns>True if the current document can be captured otherwise false.</returns>
        public static bool CanBeCapturedFromDocument(this IEnumerable<IDataElement> dataElements)
        {
            // A null sequence counts as nothing to capture; an empty one gives false through Any.
            if (dataElements != null)
            {
                return dataElements.Any(element => element.CanBeCaptured(DataCaptureMode.EntireDocument));
            }
            return false;
        }

        /// <summary>
        /// Determines if the CaptureFromDocument have the capability to execute.
        /// </summary>
        /// <param name="parameter">The ICommandParameter to which this capture command is applied.</param>
        /// <param name="host">The CompositionHost for this document.</param>
        /// <param name="site">The Document Edit Site.</param>
        /// <returns>True if the CaptureFromDocumentCommand has the capability to execute, false otherwise.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "parameter")]
        private static bool CanCaptureFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A capture is blocked while the same provider is recording, so capture and record
            // never run at once from one document.
            var recordingProvider = GetRecordingProvider(parameter, host, site);
            if (recordingProvider != null && recordingProvider.RecordingStatus.IsRecording)
            {
                return false;
            }

            IDataCaptureSource dataSource = site?.EditControl?.EditorInfo?.Document as IDataCaptureSource;
            return dataSource != null && dataSource.CanCapture;
        }

        /// <summary>
        /// Captures the data from the document.
        /// </summary>
        /// <param name="parameter">The ICommandParameter to which this capture command is applied.</param>
        /// <param name="host">The CompositionHost for this document.</param>
        /// <param name="site">The DocumentEditSite containing the data.</param>
        private static void CaptureDataFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // With no site there is nothing to attach the busy dialog to, so the command does
            // nothing.
            if (site == null)
            {
                return;
            }

            // The capture runs as a UI-affinity activity so the busy dialog can show while the
            // asynchronous capture is awaited.
            var captureActivity = new BasicAsyncFuncActivity(
                ActivityResourceAffinities.UIThread,
                AsyncTaskPriority.WorkerNormal,
                "Capture Data",
                () => true,
                async () =>
                {
                    await CaptureDataFromDocumentAsync(parameter, host, site);
                });

            BusyDialog.ShowIndeterminateBusyDialog(site, captureActivity, LocalizedStrings.CaptureWaitMessage, LocalizedStrings.CaptureWaitCaption);
        }

        /// <summary>
        /// LastMode is set to Capture after the capture finishes, so the split button then repeats
        /// a capture even when it was started from the capture command.
        /// </summary>
        private static async Task CaptureDataFromDocumentAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Ensure that pending editor operations are completed before data is captured.
            site.ActiveDocumentEditor?.CompletePendingOperations(false);

            // Capture the data.
            var document = site.EditControl.EditorInfo.Document;
            // A null document skips the capture but still updates LastMode.
            if (document != null)
            {
                // The cast gives null for a document that is not an IDataCaptureSource, and
                // CaptureDataAsync reads that argument without a null check.
                await CaptureDataAsync(document.Envoy.Project, document as IDataCaptureSource);
            }

            var recordingProvider = GetRecordingProvider(parameter, host, site);
            if (recordingProvider != null)
            {
                recordingProvider.RecordingStatus.LastMode = RecordingMode.Capture;
            }
        }

        /// <summary>
        /// This function takes the data from the data provider pane and places it a data explorer.
        /// </summary>
        /// <param name="project">The project to place the new captured envoys.</param>
        /// <param name="dataProvider">The data provider that will generate voagh that contains the captured data. </param>
        /// <returns>The newly created data envoy.</returns>
        public static Task<Envoy> CaptureDataAsync(Project project, IDataCaptureSource dataProvider) => CaptureDataElementsAsync(dataProvider.DataElementsForCapture, project, DataCaptureMode.EntireDocument);
        #endregion DocumentCapture

        #region Timed Recording
        /// <summary>
        /// Records data with a time delay from the dataPane.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The compositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        private static void TimedDataRecordFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Without an enabled provider there is no status to read the previous duration from,
            // so no dialog is shown.
            var recordingProvider = GetRecordingProvider(parameter, host, site);

            if (recordingProvider == null)
            {
                return;
            }

            // A positive stored duration fills the dialog with the last timed length; zero or the
            // -1 set by continuous recording leaves the dialog with no preset time.
            TimeSpan? timeSpan = null;
            if (recordingProvider.RecordingStatus.Duration > 0)
            {
                timeSpan = TimeSpan.FromMilliseconds(recordingProvider.RecordingStatus.Duration);
            }

            // Existing data pane item names are passed to the dialog together with the suggested
            // name.
            IEnumerable<string> names = site.EditControl.EditorInfo.Document.Envoy.Project.GetDataPaneGroupItemEnvoys().Select(e => e.GetDataPaneGroupItemInfo().DisplayName);
            TimedRecordingDialog recordingDialog = new TimedRecordingDialog(null, timeSpan, names)
            {
                Throughput = recordingProvider.Throughput,
            };

            // The dialog is shown on the host's UI thread; recording starts only when it returns
            // true, and cancel or close leaves the status untouched.
            host.BeginInvokeIfNecessary(() =>
                                            {
                                                var success = recordingDialog.ShowDialog();
                                                if (success.HasValue && success.Value)
                                                {
                                                    // Command states are refreshed before the recording
                                                    // starts so buttons such as stop can re-evaluate.
                                                    CommandExtensions.InvalidateRequerySuggested();
                                                    StartTimedRecording(parameter, host, site, recordingDialog);
                                                }
                                            }, "TimedDataRecordFromDocument");
        }

        /// <summary>
        /// Converts the dialog's hours, minutes and fractional seconds into a millisecond duration,
        /// stores it with the mode and name, then starts the recording.
        /// </summary>
        internal static void StartTimedRecording(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site, TimedRecordingDialog recordingDialog)
        {
            // Seconds is split into whole seconds and milliseconds because the TimeSpan
            // constructor takes integers; for example 12.345 becomes 12 s and 345 ms.
            int seconds = Convert.ToInt32(Math.Truncate(recordingDialog.Seconds));
            int milliseconds = Convert.ToInt32(Math.Truncate((recordingDialog.Seconds % 1) * 1000.0));
            // For example 1 h, 2 min and 3.5 s gives 3,723,500 ms.
            double delay = new TimeSpan(0, recordingDialog.Hours, recordingDialog.Minutes, seconds, milliseconds).TotalMilliseconds;

            var recordingProvider = GetRecordingProvider(parameter, host, site);
            // The duration must be stored before StartRecord, because the recording provider is
            // handed to the data pane provider which starts the recording.
            recordingProvider.RecordingStatus.Duration = delay;
            recordingProvider.RecordingStatus.LastMode = RecordingMode.TimedRecord;
            recordingProvider.RecordingStatus.SuggestedName = recordingDialog.FileName;
            StartRecord(parameter, host, site);
        }
        #endregion Timed Recording

        #region Continuous Recording
        /// <summary>
        /// Records data continuously from a document.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        internal static void ContinuousRecordDataFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var recordingProvider = GetRecordingProvider(parameter, host, site);
            // -1 marks an unlimited recording and is skipped by the positive check when the timed
            // dialog next opens.
            recordingProvider.RecordingStatus.Duration = -1;
            recordingProvider.RecordingStatus.LastMode = RecordingMode.ContinuousRecord;
            recordingProvider.RecordingStatus.SuggestedName = LocalizedStrings.RecordingCaptureName;
            StartRecord(parameter, host, site);
        }
        #endregion Continuous Recording

        #region Record
        /// <summary>
        /// Records data from the document.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        private static void StartRecord(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Pending editor operations are completed first so the recording starts from the
            // editor's current state.
            if (site != null)
            {
                if (site.ActiveDocumentEditor != null)
                {
                    site.ActiveDocumentEditor.CompletePendingOperations(false);
                }

                var project = GetProject(parameter, host, site);
                var recordingProvider = GetRecordingProvider(parameter, host, site);
                // The start task is not awaited, so the command returns at once and errors from
                // the start are not seen here.
                host.GetSharedExportedValue<IDataPaneProvider>()
                    .StartRecordingAsync(project, recordingProvider, null).IgnoreAwait();
            }
        }

        /// <summary>
        /// The document's project is used only without an enabled provider; otherwise the active
        /// project of the document manager is used.
        /// </summary>
        private static Project GetProject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var provider = GetRecordingProvider(parameter, host, site);
            return provider == null ? site.EditControl.EditorInfo.Document.Envoy.Project
                                    : host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
        }

        /// <summary>
        /// Checks if the could execute record from the docuemnt.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        /// <returns>True if the command could execute record from the document.</returns>
        private static bool CanRecordDataForItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Recording needs an enabled provider that can record, is not already recording and
            // has at least one data name and type.
            var recordingProvider = GetRecordingProvider(parameter, host, site);
            return recordingProvider != null && recordingProvider.CanRecord() && !recordingProvider.RecordingStatus.IsRecording && !recordingProvider.DataNamesAndTypes.IsEmpty();
        }
        #endregion Record

        #region Stop Record

        /// <summary>
        /// Stops the recording from the document.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        private static void StopRecordDataFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // ActiveDocumentEditor and the provider are not checked for null here; this relies on
            // CanStopRecordDataFromDocument having returned true.
            if (site != null)
            {
                site.ActiveDocumentEditor.CompletePendingOperations(false);
                var recordingProvider = GetRecordingProvider(parameter, host, site);
                recordingProvider.StopRecording();
            }
        }

        /// <summary>
        /// Checks if the Stop Record could execute.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        /// <returns>True if the Stop Record could execute.</returns>
        private static bool CanStopRecordDataFromDocument(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Visibility follows the result, so the stop button appears only while a recording
            // runs and is hidden otherwise.
            bool canStopRecord = false;
            if (site != null && site.EditControl != null && site.EditControl.EditorInfo != null)
            {
                var recordingProvider = GetRecordingProvider(parameter, host, site);
                if (recordingProvider != null)
                {
                    canStopRecord = recordingProvider.RecordingStatus.IsRecording;
                }
            }

            parameter.Visible = canStopRecord;
            return canStopRecord;
        }

        #endregion Stop Record

        #region Shared Getters

        /// <summary>
        /// Gets the data provider from the command parameter. If a parameter doens't exist or the data provider doesn't exist the data provider from the document will be used.
        /// </summary>
        /// <param name="parameter">The parameter the params are to be taken from.</param>
        /// <param name="host">The CompositionHost.</param>
        /// <param name="site">The DocumentEditSite.</param>
        /// <returns>Returns the data provider or null if null.</returns>
        internal static IDataRecordingProvider GetRecordingProvider(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A provider passed as the command parameter takes priority over the document open in
            // the editor.
            var recordingProvider = parameter.Parameter as IDataRecordingProvider;
            if (recordingProvider == null && site?.EditControl != null)
            {
                recordingProvider = site.EditControl.EditorInfo.Document as IDataRecordingProvider;
            }

            // A disabled provider is treated as absent, so every command here acts as if no
            // provider exists.
            if (recordingProvider != null && !recordingProvider.IsEnabled)
            {
                recordingProvider = null;
            }

            return recordingProvider;
        }
        #endregion Shared Getters

        #region CaptureFromDependencyObjects
        private static void CaptureSingleItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Ensure that pending editor operations are completed before data is captured.
            site.ActiveDocumentEditor.CompletePendingOperations(false);

            // A parameter that is not an IDataElement gives null, which CanCaptureSingleItem
            // rejects because CanBeCaptured returns false for null.
            var targetDataElement = parameter.Parameter as IDataElement;

            var docManager = host.GetSharedExportedValue<IDocumentManager>();
            var dataPaneProvider = host.GetSharedExportedValue<IDataPaneProvider>();
            var captureActivity = new BasicAsyncFuncActivity(
                ActivityResourceAffinities.UIThread,
                AsyncTaskPriorityToken.WorkerNormal,
                "Capture Data",
                () => true,
                async () =>
                    {
                        // The single element is captured into the active project, not the project
                        // of the document being edited.
                        await dataPaneProvider.CaptureDataElementsAsync(docManager.ActiveProject, targetDataElement.ToEnumerable());
                        return true;
                    });

            BusyDialog.ShowIndeterminateBusyDialog(site, captureActivity, LocalizedStrings.CaptureWaitMessage, LocalizedStrings.CaptureWaitCaption);
        }

        private static bool CanCaptureSingleItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only elements that allow capture as a specific item enable this command.
            return (parameter.Parameter as IDataElement).CanBeCaptured(DataCaptureMode.SpecificItem);
        }

        private static void CaptureFromVisualTree(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The walk is not awaited; the command returns before children are captured.
            WalkDownCaptureAsync(parameter?.Parameter as DependencyObject).IgnoreAwait();
        }

        private static bool CanCaptureFromVisualTree(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return WalkDownCanCapture(parameter?.Parameter as DependencyObject);
        }

        /// <summary>
        /// Depth first: each child is captured in full-document mode, then its own children, one
        /// after another in visual tree order.
        /// </summary>
        private static async Task WalkDownCaptureAsync(DependencyObject dependencyObject)
        {
            var numberOfKids = VisualTreeHelper.GetChildrenCount(dependencyObject);
            for (int i = 0; i < numberOfKids; i++)
            {
                var childDependencyObject = VisualTreeHelper.GetChild(dependencyObject, i);
                await CaptureDependencyObjectAsync(childDependencyObject, DataCaptureMode.EntireDocument);
                await WalkDownCaptureAsync(childDependencyObject);
            }
        }

        private static bool WalkDownCanCapture(DependencyObject dependencyObject)
        {
            var numberOfKids = VisualTreeHelper.GetChildrenCount(dependencyObject);
            for (int i = 0; i < numberOfKids; i++)
            {
                var childDependencyObject = VisualTreeHelper.GetChild(dependencyObject, i);
                // Each child is tested in full-document mode, then its own subtree is searched,
                // matching the order of the capture walk.
                if (CanCaptureDependencyObject(childDependencyObject, DataCaptureMode.EntireDocument) || WalkDownCanCapture(childDependencyObject))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The parameter must be a tuple of data elements and a composition host; any other
        /// non-null type throws on the cast.
        /// </summary>
        private static bool CanCaptureElementsAndViewData(object parameter)
        {
            if (parameter != null)
            {
                var parameterApplicationHost = (Tuple<IEnumerable<IDataElement>, ICompositionHost>)parameter;
                IEnumerable<IDataElement> dataElements = parameterApplicationHost.Item1;
                if (parameterApplicationHost.Item2 != null && dataElements != null)
                {
                    // The command is enabled when at least one element can be captured as a
                    // specific item.
                    return dataElements.Any(element => element.CanBeCaptured(DataCaptureMode.SpecificItem));
                }
                return false;
            }
            return false;
        }

        private static void CaptureElementsAndViewData(object parameter)
        {
            OnCaptureElementsAndViewDataAsync(parameter).IgnoreAwait();
        }

        private static async Task OnCaptureElementsAndViewDataAsync(object parameter)
        {
            var parameterApplicationHost = (Tuple<IEnumerable<IDataElement>, ICompositionHost>)parameter;

            // Only the children of the captured group are opened, each in its own editor.
            var capturedElements = (await CaptureDataElementsAsync(parameterApplicationHost.Item1, parameterApplicationHost.Item2, DataCaptureMode.SpecificItem)).GetDataPaneGroupItemInfo().Children;
            capturedElements.ForEach(c => c.Envoy.EditDocument());
        }

        private static bool CanCaptureDependencyObjectAndViewData(object parameter)
        {
            // The pattern test returns false for a non-DependencyObject parameter instead of
            // throwing.
            return parameter is DependencyObject dependencyObject && CanCaptureDependencyObject(dependencyObject, DataCaptureMode.SpecificItem);
        }

        private static void CaptureDependencyObjectAndViewData(object parameter)
        {
            OnCaptureDependencyObjectAndViewDataAsync(parameter).IgnoreAwait();
        }

        private static async Task OnCaptureDependencyObjectAndViewDataAsync(object parameter)
        {
            var dependencyObject = parameter as DependencyObject;
            if (dependencyObject != null)
            {
                var capturedElements = (await CaptureDependencyObjectAsync(dependencyObject, DataCaptureMode.SpecificItem)).GetDataPaneGroupItemInfo().Children;
                capturedElements.ForEach(c => c.Envoy.EditDocument());
            }
        }

        internal static void ExecuteCaptureFromDependencyObjectCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            CaptureFromDependencyObject(parameter, host, site);
        }

        private static void CaptureFromDependencyObject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The first DependencyObject the parameter offers is used; with none, the command does
            // nothing.
            var dependencyObject = parameter.QueryService<DependencyObject>().FirstOrDefault();
            if (dependencyObject != null)
            {
                var captureActivity = new BasicAsyncFuncActivity(
                    ActivityResourceAffinities.UIThread,
                    AsyncTaskPriorityToken.WorkerNormal,
                    "Capture Data",
                    () => true,
                    async () =>
                    {
                        await CaptureDependencyObjectAsync(dependencyObject, DataCaptureMode.SpecificItem);
                        return true;
                    });

                BusyDialog.ShowIndeterminateBusyDialog(site, captureActivity, LocalizedStrings.CaptureWaitMessage, LocalizedStrings.CaptureWaitCaption);
            }
        }

        private static bool CanCaptureFromDependencyObject(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dependencyObject = parameter.QueryService<DependencyObject>().FirstOrDefault();
            // A host is required because CaptureDependencyObjectAsync returns a null envoy without
            // one.
            return dependencyObject?.GetHost() != null && CanCaptureDependencyObject(dependencyObject, DataCaptureMode.SpecificItem);
        }

        internal static Task<Envoy> CaptureDependencyObjectAsync(DependencyObject dependencyObject, DataCaptureMode captureMode)
        {
            // Data elements are collected from the object and its tree by DataCaptureHelper; the
            // host decides the target project.
            var dataElements = DataCaptureHelper.GetDataElements(dependencyObject);
            ICompositionHost host = dependencyObject.GetHost();
            // Without a host there is no project to capture into, so the result is a completed
            // task holding null.
            if (host == null)
            {
                return Task.FromResult<Envoy>(null);
            }
            return CaptureDataElementsAsync(dataElements, host, captureMode);
        }

        private static bool CanCaptureDependencyObject(DependencyObject dependencyObject, DataCaptureMode captureMode)
        {
            // A null element list counts as nothing to capture.
            var captureElements = DataCaptureHelper.GetDataElements(dependencyObject);
            if (captureElements != null && captureElements.Any(d => d.CanBeCaptured(captureMode)))
            {
                return true;
            }

            return false;
        }
        #endregion CaptureFromDependencyObjects

        #region Helper Capture Functions

        /// <summary>
        /// The function for capturing an array of dat elements. The data elements must be associated with an IDataCaptureSource document.
        /// </summary>
        /// <param name="dataElements">The data elements to capture.</param>
        /// <param name="host">The composition host to get shared export values from.</param>
        /// <param name="captureMode">The mode the capture should be done in.</param>
        /// <returns>The task that will contain the newly capted envoy.</returns>
        private static Task<Envoy> CaptureDataElementsAsync(IEnumerable<IDataElement> dataElements, ICompositionHost host, DataCaptureMode captureMode)
        {
            // Captured data always goes into the active project of the document manager.
            Project activeProject = host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
            return CaptureDataElementsAsync(dataElements, activeProject, captureMode);
        }

        /// <summary>
        /// The function for capturing an array of dat elements. The data elements must be associated with an IDataCaptureSource document.
        /// </summary>
        /// <param name="dataElements">The data elements to capture.</param>
        /// <param name="project">The envoy project to capture the data in.</param>
        /// <param name="captureMode">The mode the capture should be done in.</param>
        /// <returns>The task that will contain the newly capted envoy.</returns>
        private static Task<Envoy> CaptureDataElementsAsync(IEnumerable<IDataElement> dataElements, Project project, DataCaptureMode captureMode)
        {
            // Elements that cannot be captured in this mode are filtered out; when none remain,
            // the result is a completed task with a null envoy rather than an empty capture.
            if (dataElements != null)
            {
                // The filtered list is made once here so the data pane provider receives a fixed
                // list and the filter is not run again.
                var validDataElements = dataElements.Where(dataElement => dataElement.CanBeCaptured(captureMode)).ToList();
                if (validDataElements.Any())
                {
                    return project.Host.GetSharedExportedValue<IDataPaneProvider>().CaptureDataElementsAsync(project, validDataElements);
                }
            }
            return Task.FromResult<Envoy>(null);
        }

        private static bool CanBeCaptured(this IDataElement dataElement, DataCaptureMode captureMode)
        {
            // Null elements and elements without a valid value are never captured in any mode.
            if (dataElement == null || !dataElement.IsValidValue)
            {
                return false;
            }

            var captureSettings = ((IQueryService)dataElement).QueryService<ICaptureSettings>().FirstOrDefault();
            if (captureSettings == null)
            {
                // We allow working with IDataElements without capture settings, but ideally we should require all IDataElements have them.
                return true;
            }

            // With capture settings present, full-document capture follows IncludeInCapture and
            // single-item capture follows CanBeCapturedAsSpecificItem; any other mode throws.
            switch (captureMode)
            {
                case DataCaptureMode.EntireDocument:
                    return captureSettings.IncludeInCapture;
                case DataCaptureMode.SpecificItem:
                    return captureSettings.CanBeCapturedAsSpecificItem;
                default:
                    throw new ArgumentException("Unexpected value for DataCaptureMode");
            }
        }

        #endregion
    }
}
