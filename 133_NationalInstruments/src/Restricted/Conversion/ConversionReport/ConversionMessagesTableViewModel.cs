/*
 * Drives the conversion-messages table over a ConversionMessagesDataSource. It supplies the
 * toolbar commands: mark complete or incomplete, open in original version, copy, and help. Copy
 * puts the selected rows on the clipboard as comma-separated text. A row can lead either to the
 * converted object, through a help-server trigger, or to the original source file, through
 * ConversionReportSourceFileInterface. Mark complete is a toggle: its can-execute handler relabels
 * the command from the selection, and its execute handler reads that label to decide which status
 * to write.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.ConversionWizard;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Core.Web;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    internal class ConversionMessagesTableViewModel : ContentSctViewModel
    {
        private readonly ConversionReportContentProvider _conversionContentProvider;
        private readonly ConversionReportSourceFileInterface _sourceFileInterface;
        private ICommandEx _openInOriginalVersionCommand;
        private ICommandEx _markCompletedCommand;
        private ICommandEx _helpCommand;

        private const string OpenInOriginalVersionCommandUniqueId = "ConversionMessagesTableViewModel.OpenInOriginalVersionCommand";
        private const string HelpCommandUniqueId = "ConversionMessagesTableViewModel.HelpCommand";
        private const string MarkCompleteCommandUniqueId = "ConversionMessagesTableViewModel.MarkCompletedCommand";

        /// <summary>
        /// The cast holds because the constructor passes a ConversionMessagesDataSource to the base
        /// class.
        /// </summary>
        internal ConversionMessagesDataSource ConversionMessagesDataSource => (ConversionMessagesDataSource) DataSource;

        /// <summary>
        /// Resolved from the content provider's host on each access rather than cached.
        /// </summary>
        private IDocumentManager DocumentManager => _conversionContentProvider.Host.GetSharedExportedValue<IDocumentManager>();

        /// <summary>
        /// The base CopyCommand is yielded between the local commands; the sequence is rebuilt on
        /// each enumeration.
        /// </summary>
        public override IEnumerable<ICommand> Commands
        {
            get
            {
                yield return _markCompletedCommand;
                yield return _openInOriginalVersionCommand;
                yield return CopyCommand;
                yield return _helpCommand;
            }
        }

        public ConversionMessagesTableViewModel(ConversionMessagesDataSource dataSource,
            ConversionReportContentProvider conversionContentProvider, IHttpServiceLocator serviceLocator)
            : base(dataSource)
        {
            _conversionContentProvider = conversionContentProvider;
            _sourceFileInterface = new ConversionReportSourceFileInterface(serviceLocator);
            // Initialization is started but not awaited, so construction returns before it
            // finishes.
            _sourceFileInterface.InitializeAsync().IgnoreAwait();
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            _openInOriginalVersionCommand = CreateShellRelayCommand(OpenInOriginalVersionCommandUniqueId,
                ConversionReportResources.OpenInOriginalVersionCommandLabel, "button",
                HandleOpenInOriginalVersion, OnExecuteOpenInOriginalVersion);
            _markCompletedCommand = CreateShellRelayCommand(MarkCompleteCommandUniqueId,
                ConversionReportResources.MarkCompleteCommandLabel, "button",
                HandleMarkComplete, OnExecuteMarkComplete);
            _helpCommand = CreateShellRelayCommand(HelpCommandUniqueId,
                ConversionReportResources.HelpCommandLabel, "button",
                HandleHelp, OnExecuteHelp);
        }

        /// <summary>
        /// Besides reporting availability, this sets the label that HandleMarkComplete later reads,
        /// and it always returns true. With an empty selection All yields true, so the label
        /// becomes the incomplete text.
        /// </summary>
        private bool OnExecuteMarkComplete(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var isAllRowsMarkedAsComplete = AreAllSelectedRowsMarkedComplete();
            _markCompletedCommand.LabelTitle = isAllRowsMarkedAsComplete ? ConversionReportResources.MarkIncompleteCommandLabel : ConversionReportResources.MarkCompleteCommandLabel;
            return true;
        }

        private bool AreAllSelectedRowsMarkedComplete()
        {
            // Each Status cell is unboxed to bool, so a non-bool value there throws.
            return SelectedRowRanges.Indices().All(rowIndex => (bool)GetValue(ConversionMessagesColumnManager.StatusColumn, rowIndex));
        }

        private void HandleMarkComplete(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The action follows the current label. Example: selected statuses true and false give
            // not-all-complete, so the label reads Mark Complete and true is written to every
            // selected row.
            var isMarkAsComplete = string.Equals(_markCompletedCommand.LabelTitle, ConversionReportResources.MarkCompleteCommandLabel, System.StringComparison.Ordinal);
            SetValue(ConversionMessagesColumnManager.StatusColumn, isMarkAsComplete, SelectedRowRanges);
        }

        private bool OnExecuteOpenInOriginalVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled only when exactly one row is selected, because navigation uses a single
            // message.
            return SelectedRowCount == 1;
        }

        private void HandleOpenInOriginalVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            HighlightClassicVIObject();
        }

        private bool OnExecuteHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return SelectedRowCount == 1;
        }

        private void HandleHelp(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The URL is the base product URL plus GeneralLink and a trailing slash; it does not
            // depend on which row is selected.
            var helpUrl = string.Format(CultureInfo.InvariantCulture, "{0}{1}/", ConversionWizardHelpers.GetBaseProductUrl(),
                ConversionIdUrlResources.GeneralLink);
            LaunchProductWebRequestHelpers.LaunchProductWebRequest(host, helpUrl);
        }

        public override bool CanCopy()
        {
            return true;
        }

        public override void OnCopy()
        {
            // HandleCopy ignores the column and row passed here and copies the whole selection.
            HandleCopy(LastClickedColumn, LastSelectedRowIndex);
        }

        public override bool HandleCopy(IDataColumn column, int rowIndex)
        {
            // StringBuilder.ToString never returns null, so the clipboard is always written; an
            // empty selection gives an empty string.
            var copiedRowsInCsvFormat = GetCopiedRowsInCsvFormat();
            if (copiedRowsInCsvFormat != null)
            {
                PlatformClipboard.SetText(copiedRowsInCsvFormat);
            }
            return true;
        }

        private string GetCopiedRowsInCsvFormat()
        {
            var stringBuilder = new StringBuilder();
            const string separator = ", ";
            // One line per selected row, each ended by AppendLine.
            foreach (var rowIndex in SelectedRowRanges.Indices())
            {
                stringBuilder.AppendLine(GetCommaSeparatedValues(rowIndex, separator));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Every value, including the last, is followed by the separator: values A and B give "A,
        /// B, ". A null value appends nothing.
        /// </summary>
        private string GetCommaSeparatedValues(int rowIndex, string separator)
        {
            var result = new StringBuilder();
            foreach (var dataColumn in ConversionMessagesDataSource.FilterColumns)
            {
                result.Append(GetValue(dataColumn, rowIndex)).Append(separator);
            }
            return result.ToString();
        }

        internal void UpdateMessagesCollection(Collection<ConversionUserMessage> messages)
        {
            // The data source is cleared before the new collection is assigned.
            ClearData();
            ConversionMessagesDataSource.AllMessages = messages;
        }

        internal void HighlightSourceFileObject(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicks in the Status or Notes column never navigate.
            if (LastClickedColumn == ConversionMessagesColumnManager.StatusColumn ||
                LastClickedColumn == ConversionMessagesColumnManager.NotesColumn)
            {
                return;
            }
            var selectedMessage = GetSelectedMessage(LastSelectedRowIndex);
            if (selectedMessage == null)
            {
                return;
            }
            var sourceFileQualifiedName = selectedMessage.NextGenFileAbsoluteQualifiedName.ToEncodedString();
            var sourceFileObjectId = selectedMessage.NextGenObjectId.ToParsableString();
            // A default object id names no particular object, so the first envoy resolved for the
            // file is opened instead. If nothing resolves, nothing happens.
            if (selectedMessage.NextGenObjectId.IsDefault())
            {
                var selectedEnvoy = DocumentManager.ActiveProject.LocalResolve(selectedMessage.NextGenFileAbsoluteQualifiedName).FirstOrDefault();
                selectedEnvoy?.EditDocument();
                return;
            }
            // The trigger name passed here matches the one given to InvokeTrigger below.
            var triggerController = _conversionContentProvider.TriggerControllerFactory.GetTriggerController(
                "HIGHLIGHTSOURCEFILEOBJECT");
            var triggerParams = new Dictionary<string, string[]>
            {
                {"SOURCEFILEABSOLUTEQUALIFIEDNAME", new[] {sourceFileQualifiedName}},
                {"SOURCEFILEOBJECTID", new[] {sourceFileObjectId}}
            };
            triggerController.InvokeTrigger(triggerParams, "HIGHLIGHTSOURCEFILEOBJECT", (status, messageDescription) =>
            {
                // Only a NotFound status is reported to the user; other statuses pass silently.
                if (status == TriggerStatus.NotFound)
                {
                    ShowMessageBox(_conversionContentProvider.Host, messageDescription);
                }
            });
        }

        private void ShowMessageBox(ICompositionHost host, string userDisplayMessage)
        {
            host.VerifyArgumentIsNotNull(nameof(host));
            // The warning is queued through host.BeginInvoke instead of being shown inside the
            // trigger callback.
            host.BeginInvoke(
                () =>
                {
                    NIMessageBox.Show(userDisplayMessage, string.Empty, NIMessageBoxButton.OK, MessageBoxImage.Warning);
                });
        }

        private void HighlightClassicVIObject()
        {
            var selectedMessage = GetSelectedMessage(LastSelectedRowIndex);
            if (selectedMessage == null)
            {
                return;
            }
            var sourceFilePath = selectedMessage.SourceFilePath;
            // A null SourceObjectId opens the file, giving "OpenFile?Path=x". Otherwise the node
            // is highlighted, giving "HighlightNode?Path=x&ObjectID=7".
            var helpContract = selectedMessage.SourceObjectId == null
            ? string.Format(CultureInfo.InvariantCulture, "OpenFile?Path={0}", sourceFilePath)
                  : string.Format(CultureInfo.InvariantCulture, "HighlightNode?Path={0}&ObjectID={1}", sourceFilePath, selectedMessage.SourceObjectId);
            _sourceFileInterface.ContactCurrentGenHelpServer(helpContract);
        }

        private ConversionUserMessage GetSelectedMessage(int index)
        {
            // An index of -1, or one past the last row, yields null, as does a row that is not a
            // MessageRow.
            if (index < 0 || index >= DataSource.Count)
            {
                return null;
            }
            return (DataSource[index] as MessageRow)?.Message;
        }
        private void ClearData()
        {
            ConversionMessagesDataSource.Clear();
        }

        /// <summary>
        /// A shared factory, static and internal, so other view models can build commands the same
        /// way.
        /// </summary>
        internal static ShellRelayCommand CreateShellRelayCommand(string uniqueId, string labelTitle,
            string uiType, ShellRelayCommand.ExecuteHandler executeHandler, ShellRelayCommand.CanExecuteHandler canExecuteHandler)
        {
            return new ShellRelayCommand(executeHandler, canExecuteHandler)
            {
                UniqueId = uniqueId,
                LabelTitle = labelTitle,
                UIType = uiType
            };
        }
        
        internal static ShellRelayCommand CreateShellRelayCommand(string uniqueId, string labelTitle,
            string uiType, ShellRelayCommand.ExecuteHandler executeHandler, ShellRelayCommand.CanExecuteHandler canExecuteHandler, string iconPath)
        {
            var shellCommand = CreateShellRelayCommand(uniqueId, labelTitle, uiType, executeHandler, canExecuteHandler);
            // The image is loaded relative to ConversionMessagesToolBarViewModel, and one image
            // serves as both the small and the large icon.
            var image = ResourceHelpers.LoadImage(typeof (ConversionMessagesToolBarViewModel), iconPath);
            shellCommand.SmallImageSource = image;
            shellCommand.LargeImageSource = image;
            return shellCommand;
        }
    }
}
