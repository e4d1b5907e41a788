/*
 * Builds and serves the Data Viewer's shell commands: switching editors and modes, showing
 * waveform metadata, graph checkbox options, plot visibility and locating a document in the Data
 * Pane. The static constructor creates each command once. Where a command has handlers, it pairs
 * an execute handler with a can-execute query. Several queries do more than answer: they also set
 * checkbox state and control visibility, and can write values back into the view model. Graph
 * options reach their view model through GetGraphViewModelFromEditSite. Metadata and plot commands
 * act on the first PlotCardViewModel in the selection.
 */
namespace NationalInstruments.DataManagement.Design
{
    using NationalInstruments.Composition;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.ContextualHelp;
    using NationalInstruments.DataManagement.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.Shell;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using NationalInstruments.Restricted.DataManagement.Design;
    using NationalInstruments.DataManagement.Resources;
    using NationalInstruments.Restricted;

    /// <summary>
    /// A helper class that defines Data Viewer commands and other Data Viewer shell commands
    /// </summary>
    [StableApi]
    public static partial class DataViewerDocumentCommands
    {
        /// <summary>
        /// The prefix for all data command unique ids
        /// </summary>
        public static readonly string DataCommandsUniqueIdPrefix = "NI.DataCommands:";

        /// <summary>
        /// A command to launch the DataViewer Test Panel.
        /// </summary>
        public static readonly ICommandEx LaunchTestPanelCommand;

        /// <summary>
        /// A command to hide/show the Metadata pane.
        /// </summary>
        public static readonly ICommandEx ViewSelectorCommand;

        /// <summary>
        /// Cached info tip, created on first read of DisabledDataViewerInfoTip and then shared by
        /// every menu item it gets attached to.
        /// </summary>
        private static DataViewerDocumentCommands.DisabledDataViewerTip _disabledDataViewerTip;

        /// <summary>
        /// A command to hide/show the Metadata group.
        /// </summary>
        public static readonly ICommandEx MetadataGroupCommand;

        /// <summary>
        /// The command to launch the display of Metadata in the DataViewer
        /// </summary>
        public static readonly ICommandEx DisplayMetadataCommand;

        /// <summary>
        /// The command to hide the display of Metadata as a table
        /// </summary>
        public static readonly ShellRelayCommand MetadataTableLabelCommand;

        /// <summary>
        /// The command to hide/show the No Metadata radio button
        /// </summary>
        public static readonly ShellSelectionRelayCommand NoMetadataLabelCommand;

        /// <summary>
        /// A command to hide/show the Graph group.
        /// </summary>
        public static readonly ICommandEx GraphGroupCommand;

        /// <summary>
        /// A command to set the IgnoreStartTime option on the graph.
        /// </summary>
        public static readonly ICommandEx IgnoreStartTimeCommand;

        /// <summary>
        /// A command to set AutoscaleAxes mode on the graph.
        /// </summary>
        public static readonly ICommandEx AllowAxisEditsCommand;

        /// <summary>
        /// A command to set show absolute time option on the graph.
        /// </summary>
        public static readonly ICommandEx ShowAbsoluteTimeCommand;

        /// <summary>
        /// A command to hide and show the plot in the data viewer graph
        /// </summary>
        public static readonly ICommandEx ShowHidePlotToggleCommand;

        /// <summary>
        /// A command to locate our document in the DataPane.
        /// </summary>
        public static readonly ICommandEx FindInDataPaneCommand;

        /// <summary>
        /// Sets the active document editor to the specified editor. Used as a command.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        public static void SetActiveDocumentEditor(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter is expected to carry the target editor info and a mode identifier; if
            // Item1 is not a data viewer editor info, nothing happens.
            var commandParameter = parameter.Parameter as Tuple<IDocumentEditControlInfo, string>;
            var dataViewerDocEditInfo = commandParameter.Item1 as DataViewerDocumentEditControlInfo<DataViewerView>;
            if (dataViewerDocEditInfo is not null)
            {
                // The switch happens first so that site.EditControl refers to the newly active
                // view before its Mode is assigned.
                site.SwitchToEditor(dataViewerDocEditInfo);
                var dataViewerView = site.EditControl as DataViewerView;
                dataViewerView.Mode = commandParameter.Item2;
                if (dataViewerView.IsCompletelyLoaded)
                {
                    // Usage is logged only once the view has finished loading, and it records the
                    // editor name together with the mode just applied.
                    DataItemUsageDataLogging.OnDataViewerUsed(dataViewerDocEditInfo.Name, dataViewerView.Mode, host);
                }
            }
        }

        /// <summary>
        /// Lazily creates the shared tip with an empty title, no image and mouse-click behavior;
        /// the tip computes its own description text.
        /// </summary>
        private static DataViewerDocumentCommands.DisabledDataViewerTip DisabledDataViewerInfoTip
        {
            get
            {
                _disabledDataViewerTip ??= new DataViewerDocumentCommands.DisabledDataViewerTip(string.Empty, null, InfoTipBehavior.OnMouseClick);

                return _disabledDataViewerTip;
            }
        }

        /// <summary>
        /// Determines whether the specified editor can be set as the active document editor. Used as a command query.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document edit site.</param>
        /// <returns><see langword="true"/> if the specified editor can be set as the active document editor; otherwise <see langword="false"/>.</returns>
        public static bool CanSetActiveDocumentEditor(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // This is null when the command is not checkable; then no check state is written, and
            // the method still returns true once an active document exists.
            var commandParameter = parameter as CheckableCommandParameter;

            // Without an active document, every editor entry is disabled and no check state is
            // touched.
            if (site.ActiveDocument is null)
            {
                return false;
            }

            // Expected to hold the editor info and mode identifier, in the same form
            // SetActiveDocumentEditor consumes.
            Tuple<IDocumentEditControlInfo, string> editParameter = parameter.Parameter as Tuple<IDocumentEditControlInfo, string>;
            if (commandParameter is not null && editParameter is not null)
            {
                DataViewerDocumentEditControlInfo<DataViewerView> dataViewerDocEditInfo = editParameter.Item1 as DataViewerDocumentEditControlInfo<DataViewerView>;
                ShellComboBoxItem menuItem = commandParameter.AssociatedVisual as ShellComboBoxItem;
                // SupportLevel is tested as a flag set, so other flags may be present. When
                // NotSupportedBigData is among them and the entry is a combo box item, the
                // explanatory tip is attached and the entry is disabled.
                if (dataViewerDocEditInfo is not null && menuItem is not null && (dataViewerDocEditInfo.SupportLevel & DataViewSupportLevel.NotSupportedBigData) == DataViewSupportLevel.NotSupportedBigData)
                {
                    InfoTipFramework.SetupInfoTip(menuItem, DataViewerDocumentCommands.DisabledDataViewerInfoTip);
                    return false;
                }
                else if (site.EditControl is DataViewerView dataViewerView)
                {
                    // When the view has no mode yet, the editor's first declared mode is treated
                    // as current. For example, with modes A and B on the active editor, the entry
                    // for A is checked and the entry for B is not.
                    if (dataViewerView.Mode is null)
                    {
                        if (dataViewerDocEditInfo is not null && dataViewerDocEditInfo.Modes.Any())
                        {
                            commandParameter.IsChecked = editParameter.Item1 == site.ActiveDocument.ActiveEditorInfo && dataViewerDocEditInfo.Modes.First().Identifier == editParameter.Item2;
                        }
                        else
                        {
                            // An editor without modes is checked whenever it is the active editor,
                            // whatever mode string the entry carries.
                            commandParameter.IsChecked = editParameter.Item1 == site.ActiveDocument.ActiveEditorInfo;
                        }
                    }
                    else
                    {
                        // Once a mode is set, an entry is checked only when both its editor and
                        // its mode identifier match the active ones.
                        commandParameter.IsChecked = editParameter.Item1 == site.ActiveDocument.ActiveEditorInfo && editParameter.Item2 == dataViewerView.Mode;
                    }
                }
            }

            // Reaching here enables the entry, even when the parameter or the edit control is not
            // of the expected type.
            return true;
        }

        private static bool CanExecuteDisplayMetadata(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first plot card in the selection is considered; with no plot card selected,
            // the command is disabled.
            var plotCardVM = selection.OfType<PlotCardViewModel>().FirstOrDefault();
            if (plotCardVM is not null)
            {
                var attributeList = plotCardVM.MetadataDisplayList;
                // A null list and an empty list both count as having no metadata.
                bool hasData = attributeList is not null && !attributeList.IsEmpty();
                // The associated visual must be a ShellDataGrid; the cast throws for any other
                // visual.
                ShellDataGrid associatedCommand = (ShellDataGrid)parameter.AssociatedVisual;
                // The grid is hidden right away when there is no data, even if the list is
                // unchanged and the block below is skipped.
                if (!hasData && associatedCommand.Visibility != Visibility.Collapsed)
                {
                    associatedCommand.Visibility = Visibility.Collapsed ;
                }

                // Just reassign the item source if this is a different waveform
                if (!AreAttributesEqual(associatedCommand.ItemsSource as IList<WaveformAttributeValuePair>, attributeList))
                {
                    // On a new list, the grid is rebound read-only, and both the grid and the
                    // command parameter become visible exactly when there is data.
                    var showGrid = hasData ? Visibility.Visible : Visibility.Collapsed;
                    associatedCommand.ItemsSource = attributeList;
                    associatedCommand.IsReadOnly = true;
                    associatedCommand.Visibility = showGrid;
                    parameter.Visible = hasData;
                }

                // The command stays enabled only while the selected plot has metadata.
                return hasData;
            }

            return false;
        }

        /// <summary>
        /// Compares the two lists by position, using Equals on each name and value. A null on
        /// either side, or differing counts, means unequal, so the caller rebinds. For example,
        /// [(a,1),(b,2)] and [(b,2),(a,1)] are unequal because order matters.
        /// </summary>
        private static bool AreAttributesEqual(IList<WaveformAttributeValuePair> thisList, IList<WaveformAttributeValuePair> otherList)
        {
            if (thisList is null || otherList is null || thisList.Count != otherList.Count)
            {
                return false;
            }

            for (int i = 0; i < thisList.Count; i++)
            {
                if (!(thisList[i].Name.Equals(otherList[i].Name) && thisList[i].Value.Equals(otherList[i].Value)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Counterpart of CanExecuteDisplayMetadata. The text block is shown exactly when the
        /// selected plot has no metadata, visibility is only written when it would change, and the
        /// result is always true.
        /// </summary>
        private static bool CanExecuteNoMetadata(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var plotCardVM = selection.OfType<PlotCardViewModel>().FirstOrDefault();
            if (plotCardVM is not null)
            {
                var attributeList = plotCardVM.MetadataDisplayList;
                bool hasData = attributeList is not null && !attributeList.IsEmpty();

                ShellTextBlock associatedCommand = (ShellTextBlock)parameter.AssociatedVisual;
                if (hasData && associatedCommand.Visibility != Visibility.Collapsed)
                {
                    associatedCommand.Visibility = Visibility.Collapsed;
                }
                else if (!hasData && associatedCommand.Visibility != Visibility.Visible)
                {
                    associatedCommand.Visibility = Visibility.Visible;
                }
            }

            return true;
        }

        /// <summary>
        /// The checkbox is labeled as hiding the plot, so its checked state is the inverse of
        /// IsPlotVisible. It is disabled when no plot card is selected or the parameter is not
        /// checkable.
        /// </summary>
        private static bool CanShowHidePlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var plotCardVM = selection.OfType<PlotCardViewModel>().FirstOrDefault();
            if (plotCardVM is not null)
            {
                bool isVisible = plotCardVM.IsPlotVisible;

                var commandParameter = parameter as CheckableCommandParameter;
                if (commandParameter is not null)
                {
                    commandParameter.IsChecked = !isVisible;
                    return true;
                }
            }

            return false;
        }

        private static void OnShowHidePlot(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var plotCardVM = selection.OfType<PlotCardViewModel>().FirstOrDefault();
            if (plotCardVM is not null)
            {
                var commandParameter = parameter as CheckableCommandParameter;
                if (commandParameter is not null)
                {
                    // The same inversion applies in reverse: checking the box sets IsPlotVisible
                    // to false.
                    plotCardVM.IsPlotVisible = !commandParameter.IsChecked.Value;
                }
            }
        }

        /// <summary>
        /// Enabled only when the first Document service offered by the parameter is a
        /// DataViewerDocument.
        /// </summary>
        private static bool CanFindInDataPane(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var document = parameter.QueryService<Document>().FirstOrDefault();
            if (document is DataViewerDocument)
            {
                return true;
            }

            return false;
        }
        
        private static void OnFindInDataPane(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The search starts only after the Data Pane tool window is obtained. The returned
            // task is not awaited, so the command returns before highlighting finishes.
            if ((site != null) && (site.ShowToolWindow(StandardToolWindowIDs.DataPaneWindowID, true) != null))
            {
                AsyncHelpers.IgnoreAwait(FindInDataPaneAsync(parameter.QueryService<Document>().FirstOrDefault() as DataViewerDocument));
            }
        }

        /// <summary>
        /// If given dataviewer document, attempts to locate it in datapane
        /// </summary>
        /// <param name="document">The data viewer document to locate.</param>
        /// <returns>A task whose result tells whether the item was highlighted.</returns>
        internal static Task<bool> FindInDataPaneAsync(DataViewerDocument document)
        {
            // The try block only covers work done before HighlightItemAsync returns its task; a
            // later failure of that task is not caught here.
            try
            {
                var project = document.Envoy.Project;
                // The Data Pane item is looked up by the string form of the envoy's name within
                // the envoy's project.
                string fullItemPath = document.Envoy.Name.ToString();
                return DataPaneView.HighlightItemAsync(fullItemPath, project);
            }
            catch (InvalidStateException) { /*only trying to select in datapane, ignore if not valid.*/}
            catch (OperationCanceledException) { /*attempting to cancel already canceled highlight operation.*/}
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Other exceptions that ExceptionHelper allows to be caught are logged internally;
                // any others propagate.
                Log.ReportErrorInternal(0x7F33A70, ex);
            }

            // Every handled exception ends in an already completed task with result false.
            return AsyncHelpers.FalseCompletedTask;
        }

        /// <summary>
        /// Gets the IGraphPanelViewModel from the container edit control.
        /// </summary>
        /// <param name="site">The document edit site.</param>
        /// <returns><see cref="IGraphPanelViewModel"/> implementation that represents the current edit control.</returns>
        public static IGraphPanelViewModel GetGraphViewModelFromEditSite(DocumentEditSite site)
        {
            // The graph view model is resolved in this order: the edit control itself if it is a
            // container, otherwise the first container inside a split edit control. The method
            // returns null if no container is found, the active view is not a FrameworkElement, or
            // its DataContext is not an IGraphPanelViewModel.
            var editControl = site.EditControl as IContainerEditControl;
            if (editControl is null && site.EditControl is SplitEditControl splitEditControl)
            {
                editControl = splitEditControl.ContainedEditControls.FirstOrDefault(c => c is IContainerEditControl) as IContainerEditControl;
            }

            if (editControl is object)
            {
                var activeView = editControl.ActiveView as FrameworkElement;
                if (activeView is not null)
                {
                    return activeView.DataContext as IGraphPanelViewModel;
                }
            }

            return null;
        }

        #region Commands on the Graph TDMS Wrapper IGraphPanelViewModel
        /// <summary>
        /// Copies the checkbox state into IgnoreStartTime; an indeterminate (null) state counts as
        /// unchecked.
        /// </summary>
        private static void SetIgnoreStartTimeMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dataViewVm = GetGraphViewModelFromEditSite(site);

            if (dataViewVm is not null)
            {
                var commandParameter = parameter as CheckableCommandParameter;
                if (commandParameter is not null)
                {
                    if (commandParameter.IsChecked is true)
                    {
                        dataViewVm.IgnoreStartTime = true;
                    }
                    else
                    {
                        dataViewVm.IgnoreStartTime = false;
                    }
                }
            }
        }

        private static bool CanSetIgnoreStartTimeMode(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as CheckableCommandParameter;

            if (commandParameter is not null)
            {
                var dataViewVm = GetGraphViewModelFromEditSite(site);
                if (dataViewVm is not null)
                {
                    // ignore start time only makes sense if you're original and not live
                    var isLive = dataViewVm.LiveData;
                    // Live data forces IgnoreStartTime off and disables the checkbox. Because this
                    // runs on every query, the view model is reset each time the command state is
                    // evaluated.
                    if (isLive)
                    {
                        dataViewVm.IgnoreStartTime = false;
                        commandParameter.IsChecked = false;
                        return false;
                    }
                    else
                    {
                        commandParameter.IsChecked = dataViewVm.IgnoreStartTime;
                    }
                }
            }

            // Also enables the checkbox when the parameter is not checkable or there is no graph
            // view model, in which case the check state is left unchanged.
            return true;
        }

        /// <summary>
        /// The AllowAxisEdits checkbox drives AutoScaleAxis directly: checked turns autoscaling on,
        /// and unchecked or indeterminate turns it off.
        /// </summary>
        private static void SetAutoScaleGraph(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dataViewVm = GetGraphViewModelFromEditSite(site);
            if (dataViewVm is not null)
            {
                var commandParameter = parameter as CheckableCommandParameter;
                if (commandParameter is not null)
                {
                    if (commandParameter.IsChecked is true)
                    {
                        dataViewVm.AutoScaleAxis = true;
                    }
                    else
                    {
                        dataViewVm.AutoScaleAxis = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors AutoScaleAxis onto the checkbox; unlike the time options, this command is never
        /// disabled.
        /// </summary>
        private static bool CanSetAutoScaleGraph(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as CheckableCommandParameter;
            if (commandParameter is not null)
            {
                var dataViewVm = GetGraphViewModelFromEditSite(site);
                if (dataViewVm is not null)
                {
                    commandParameter.IsChecked = dataViewVm.AutoScaleAxis;
                }
            }

            return true;
        }

        private static void SetUseAbsoluteTime(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var dataViewVm = GetGraphViewModelFromEditSite(site);

            if (dataViewVm is not null)
            {
                var commandParameter = parameter as CheckableCommandParameter;
                if (commandParameter is not null)
                {
                    if (commandParameter.IsChecked is true)
                    {
                        dataViewVm.ShowAbsoluteTime = true;
                    }
                    else
                    {
                        dataViewVm.ShowAbsoluteTime = false;
                    }
                }
            }
        }

        private static bool CanSetUseAbsoluteTime(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var commandParameter = parameter as CheckableCommandParameter;

            if (commandParameter is not null)
            {
                var dataViewVm = GetGraphViewModelFromEditSite(site);
                if (dataViewVm is not null)
                {
                    // If we're ignore start time showAbsoluteTimeshould be off.
                    if (dataViewVm.IgnoreStartTime is true)
                    {
                        // This makes ignoring the start time and showing absolute time mutually
                        // exclusive. For example, checking Ignore Start Time turns Show Absolute
                        // Time off and disables it, and live data clears IgnoreStartTime, which
                        // makes absolute time available again.
                        dataViewVm.ShowAbsoluteTime = false;
                        commandParameter.IsChecked = false;
                        return false;
                    }
                    else
                    {
                        commandParameter.IsChecked = dataViewVm.ShowAbsoluteTime;
                    }
                }
            }

            return true;
        }
        #endregion
        /// <summary>
        /// Every unique id is the shared prefix followed by a suffix, so LaunchTestPanelCommand
        /// gets "NI.DataCommands:AnalysisPanel". Commands built with a null execute handler act
        /// only through their query handler.
        /// </summary>
        static DataViewerDocumentCommands()
        {
            LaunchTestPanelCommand = new ShellRelayCommand(null, CanExecuteLaunchTestPanel)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "AnalysisPanel",
                LabelTitle = LocalizedStrings.DataViewerDocumentCommands_LaunchTestPanelCommandName,
                Weight = 10d,
            };
            // ViewSelectorCommand is built without handlers and carries only its id and weight.
            ViewSelectorCommand = new ShellRelayCommand() { UniqueId = DataCommandsUniqueIdPrefix + "ViewSelectorCommand", Weight = 0.1 };
            MetadataGroupCommand = new ShellRelayCommand()
            {
                UniqueId = DataCommandsUniqueIdPrefix + "MetaDataGroupCommand",
                LabelTitle = LocalizedStrings.DataViewerDocumentCommands_MetadataGroupCommandName,
                Weight = 15d,
            };
            // DisplayMetadataCommand has no execute action; its query both fills the metadata grid
            // and decides its visibility.
            DisplayMetadataCommand = new ShellSelectionRelayCommand(null, CanExecuteDisplayMetadata)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "MetaDataCommand",
                LabelTitle = LocalizedStrings.DataViewerDocumentCommands_DisplayMetadataCommandName,
            };
            MetadataTableLabelCommand = new ShellRelayCommand() { UniqueId = DataCommandsUniqueIdPrefix + "MetaDataTableLabelCommand", LabelTitle = LocalizedStrings.DataViewerPlotRR_PropertyTable };
            NoMetadataLabelCommand = new ShellSelectionRelayCommand(null, CanExecuteNoMetadata) { UniqueId = DataCommandsUniqueIdPrefix + "NoMetaDataCommand" };
            GraphGroupCommand = new ShellRelayCommand()
            {
                UniqueId = DataCommandsUniqueIdPrefix + "GraphGroupCommand",
                LabelTitle = LocalizedStrings.TimeDomainGraphSection,
                Weight = 15d,
            };
            // The three graph options are checkboxes whose checked state is written by their query
            // handlers before each is shown.
            IgnoreStartTimeCommand = new ShellRelayCommand(SetIgnoreStartTimeMode, CanSetIgnoreStartTimeMode)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "IgnoreStartTimeCommand",
                LabelTitle = LocalizedStrings.IgnoreStartTimeCommandLabel,
                UIType = "checkBox",
                Weight = 10d,
            };
            AllowAxisEditsCommand = new ShellRelayCommand(SetAutoScaleGraph, CanSetAutoScaleGraph)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "AllowAxisEditsCommand",
                LabelTitle = LocalizedStrings.AllowAxisEditsCommandLabel,
                UIType = "checkBox",
                Weight = 10d,
            };
            ShowAbsoluteTimeCommand = new ShellRelayCommand(SetUseAbsoluteTime, CanSetUseAbsoluteTime)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "ShowAbsoluteTime",
                LabelTitle = LocalizedStrings.ShowAbsoluteTime,
                UIType = "checkBox",
                Weight = 11d,
            };
            // As a selection command, ShowHidePlotToggleCommand passes the current selection to
            // both handlers, which find the plot card in it.
            ShowHidePlotToggleCommand = new ShellSelectionRelayCommand(OnShowHidePlot, CanShowHidePlot)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "ShowHidePlot",
                LabelTitle = LocalizedStrings.HidePlotCommandLabel,
                UIType = "checkBox"
            };
            FindInDataPaneCommand = new ShellRelayCommand(OnFindInDataPane, CanFindInDataPane)
            {
                UniqueId = DataCommandsUniqueIdPrefix + "FindInDataCommand",
                LabelTitle = LocalizedStrings.ShellCommands_FindInDataPane,
            };
        }

        /// <summary>
        /// Info tip for data viewers disabled because of big data; its description is recomputed on
        /// every read instead of being stored.
        /// </summary>
        private sealed class DisabledDataViewerTip : InfoTipProvider
        {
            public DisabledDataViewerTip(string title, System.Windows.Media.ImageSource image, InfoTipBehavior behavior)
                : base(title, image, behavior)
            {
            }

            /// <inheritdoc />
            public override string Description
            {
                get
                {
                    // The decimation threshold is divided by 2^20 (1,048,576) and truncated toward
                    // zero. For example, a threshold of 3,670,016 gives 3, which is then formatted
                    // into the localized message using the current culture.
                    var maxSizeMB = (int)(TDMSDecimationEngine.MinimumFileSizeForDecimation / Math.Pow(2, 20));
                    return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DataViewerNotSupportedMessage, maxSizeMB);
                }
            }
        }
    }
}
