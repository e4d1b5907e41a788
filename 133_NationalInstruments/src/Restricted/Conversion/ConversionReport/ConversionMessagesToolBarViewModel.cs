/*
 * Builds the toolbar above the conversion messages table and decides which message rows that table
 * shows. Every control's state feeds one combined predicate, FilterView: three severity toggles, a
 * completed-messages toggle, a document combo box, ID and tag drop-downs of check boxes, and the
 * search text box. ApplyCustomFilter installs that predicate on the table, re-filters, and
 * refreshes the filtered counts held by ConversionMessagesSeverity, whose numbers appear in the
 * severity toggle labels. The two nested manager classes own the per-item and per-severity state,
 * and call back into ApplyCustomFilter whenever the user changes a check box or toggle. Export
 * writes every message in the data source, filtered or not, to an XML or CSV file on a background
 * activity.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.FuseControls;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
    /// <summary>
    /// Controls are created by appending them to the inherited Items collection, so their order on
    /// the toolbar is the order of the Items.Add calls in UpdateCommands and the helpers it calls.
    /// </summary>
    internal class ConversionMessagesToolBarViewModel : SctToolBarViewModel
    {
        #region Private/Internal fields

        private const int FontSize = 13;
        /// <summary>
        /// Shared minimum width for the document combo box and for both filter drop-down buttons.
        /// </summary>
        private const int MinWidthDropDownControl = 190;
        private const string ManualFixLabelUniqueId = "Command:ManualFixStatus";
        private const string ReviewRequiredLabelUniqueId = "Command:ReviewRequiredStatus";
        private const string InfoLabelUniqueId = "Command:InfoStatus";
        private const string ShowCompletedMessageLabelUniqueId = "Command:ShowHideComplete";
        private const string ExportLabelUniqueId = "Command:ExportToFile";
        private const string FilterDocumentDropDownControlUniqueId = "Command:FilterDocumentDropDownControl";
        private const string FilterByMessageIdCommandUniqueId = "Command:FilterByMessageIdCommand";
        private const string FilterByMessageTagCommandUniqueId = "Command:FilterByMessageTagCommand";
        private const string ClearFilterCommandUniqueId = "Command:ClearFilter";
        /// <summary>
        /// Icon paths are relative resource paths passed to CreateShellRelayCommand along with the
        /// command's unique id.
        /// </summary>
        private const string ManualFixButtonIconPath = "Resources/Images/ManualFix_16X16.png";
        private const string ReviewRequiredButtonIconPath = "Resources/Images/ReviewRequired_16X16.png";
        private const string InfoButtonIconPath = "Resources/Images/Info_16X16.png";
        private const string ShowCompletedButtonIconPath = "Resources/Images/ShowHideComplete_16X16.png";
        private const string ClearFilterButtonIconPath = "Resources/Images/ClearFilter_16X16.png";
        private const string ExportButtonIconPath = "Resources/Images/ExportReport_16X16.png";

        private readonly ConversionMessagesTableViewModel _conversionMessagesTableViewModel;
        /// <summary>
        /// Holds the total and filtered counts per severity and the ShowCompletedMessages flag; it
        /// is read by the label properties and FilterShowCompletedMessages, and written by the
        /// handlers here.
        /// </summary>
        private readonly ConversionMessagesSeverity _conversionMessagesSeverity;
        /// <summary>
        /// Read once in the constructor, so FilterSearchBox keeps using this snapshot even though
        /// the FilterColumns override re-reads the data source each time.
        /// </summary>
        private readonly IEnumerable<IDataColumn> _filterColumns;
        /// <summary>
        /// Distinct category tags in order of first registration; this order fixes both the
        /// Category_ header columns and the category field positions in each CSV row.
        /// </summary>
        private readonly List<string> _categoryTags = new List<string>();
        /// <summary>
        /// Copy of the search box text taken in ApplyCustomFilter, so FilterView compares rows
        /// against the text in effect at the last filter pass.
        /// </summary>
        private string _customFilterText;
        /// <summary>
        /// Name of the document last passed to UpdateMessages; a new SingleDocumentFilter starts
        /// from it when the combo box leaves index 0.
        /// </summary>
        private string _currentDocumentName;
        private ShellComboBox _filterDocumentDropDownControl;
        /// <summary>
        /// Kept so HandleClearFilter can uncheck the completed-messages toggle directly.
        /// </summary>
        private ShellToggleButton _showHideShellToggleButton;
        private FilterDropDownManager _idDropDownManager;
        private FilterDropDownManager _tagDropDownManager;
        private FilterToggleManager _manualFixToggleManager;
        private FilterToggleManager _reviewRequiredToggleManager;
        private FilterToggleManager _infoToggleManager;
        private ICommandEx _showHideCompleteCommand;
        private ICommandEx _exportToFileCommand;
        private ICommandEx _filterDocumentDropDownControlCommand;
        private ICommandEx _clearFilterCommand;
        /// <summary>
        /// Starts as the whole-project filter to match the combo box's initial SelectedIndex of 0.
        /// </summary>
        private DocumentMessageFilter _documentMessageFilter = new EntireProjectFilter();
        private readonly Thickness _margin = new Thickness(0, 5, 0, 5);

        #endregion

        #region Commands

        /// <summary>
        /// Each label formats two counts with the invariant culture: argument 0 is the count after
        /// filtering, argument 1 the total for that severity; the resource string decides how they
        /// appear.
        /// </summary>
        private string ManualFixCommandLabel => string.Format(
            CultureInfo.InvariantCulture,
            ConversionReportResources.ManualFixCommandLabel,
            _conversionMessagesSeverity.FilteredManualFixMessagesCount,
            _conversionMessagesSeverity.ManualFixMessagesCount);

        private string ReviewRequiredCommandLabel => string.Format(
            CultureInfo.InvariantCulture,
            ConversionReportResources.ReviewRequiredCommandLabel,
            _conversionMessagesSeverity.FilteredReviewRequiredMessagesCount,
            _conversionMessagesSeverity.ReviewRequiredMessagesCount);

        private string InfoCommandLabel => string.Format(
            CultureInfo.InvariantCulture,
            ConversionReportResources.InfoCommandLabel,
            _conversionMessagesSeverity.FilteredInfoMessagesCount,
            _conversionMessagesSeverity.InfoMessagesCount);

        #endregion

        public ConversionMessagesToolBarViewModel(SctViewModel sctViewModel)
            : base(sctViewModel)
        {
            // The cast throws InvalidCastException if the view model is of any other type, so this
            // toolbar only works with a ConversionMessagesTableViewModel.
            _conversionMessagesTableViewModel = (ConversionMessagesTableViewModel)sctViewModel;
            _conversionMessagesSeverity = new ConversionMessagesSeverity(_conversionMessagesTableViewModel);
            _filterColumns = _conversionMessagesTableViewModel.ConversionMessagesDataSource.FilterColumns;
            // Creates the managers and commands up front, so AddMessageId, AddMessageTag and
            // UpdateCommands can use them without null checks.
            InitializeCommands();
        }

        internal void AddMessageId(string messageId)
        {
            // Duplicate IDs are ignored by the manager; a new ID starts checked, so registering it
            // does not hide any row.
            _idDropDownManager.RegisterFilterItem(messageId);
        }

        internal void AddMessageTag(string messageTag)
        {
            _tagDropDownManager.RegisterFilterItem(messageTag);

            // The empty-tag label is offered in the tag drop-down but gets no CSV column, and the
            // Contains check keeps each tag to one column.
            if (messageTag != ConversionReportResources.EmptyMessageTagLabel && !_categoryTags.Contains(messageTag))
            {
                _categoryTags.Add(messageTag);
            }
        }

        #region Protected methods

        /// <summary>
        /// Allows subclasses to filter on custom columns, which are interpreted using IRowContent.Values
        /// </summary>
        protected override IEnumerable<IDataColumn> FilterColumns()
        {
            // Unlike _filterColumns, this reads the data source's columns at every call.
            return _conversionMessagesTableViewModel.ConversionMessagesDataSource.FilterColumns;
        }

        protected override void UpdateCommands()
        {
            // Builds the toolbar left to right: separators, the three severity toggles, the
            // completed toggle, the document combo box, the ID and tag drop-downs, Clear and
            // Export, then the search box.
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));

            // Each manager creates its toggle only once and returns early afterwards.
            _manualFixToggleManager.CreateToggleButton();
            _reviewRequiredToggleManager.CreateToggleButton();
            _infoToggleManager.CreateToggleButton();

            _showHideShellToggleButton = CreateAndConfigureShellToggleButton(
                _showHideCompleteCommand,
                _conversionMessagesSeverity.ShowCompletedMessages,
                ConversionReportResources.ShowCompletedMessagesCommandLabel,
                false,
                true,
                ConversionReportResources.ShowCompletedMessagesCommandLabel);

            // Index 0 of ConversionReportHelper.FilterDocuments means the whole project;
            // HandleFilterDocumentDropDown treats any other index as the current document only.
            _filterDocumentDropDownControl = CreateShellComboBoxButton(
                _filterDocumentDropDownControlCommand,
                ConversionReportHelper.FilterDocuments, 
                MinWidthDropDownControl);

            Items.Add(_filterDocumentDropDownControl);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            RegisterCommandWithInfoTipFramework(_filterDocumentDropDownControlCommand, _filterDocumentDropDownControl, ConversionReportResources.FilterDocumentOrProjectInfoTipTitle);

            // Drop-downs created here receive check boxes for every ID or tag registered so far;
            // later registrations add their check boxes directly.
            _idDropDownManager.CreateDropDownButton();
            _tagDropDownManager.CreateDropDownButton();

            CreateAndConfigureTextShellButton(_clearFilterCommand, false, true, ConversionReportResources.ClearFilterLabel);
            CreateAndConfigureTextShellButton(_exportToFileCommand, false, true, ConversionReportResources.ExportCommandLabel);

            // The search box is added before ApplyCustomFilter, which does nothing while
            // FilterTextBox is null, so the initial filter pass runs only after this call.
            AddFilterToToolBar();
            ApplyCustomFilter();
        }
        
        /// <summary>
        /// Adds the toggle, a separator after it and an info tip, and returns the toggle so callers
        /// can change IsChecked later.
        /// </summary>
        private ShellToggleButton CreateAndConfigureShellToggleButton(ICommandEx command, bool isChecked, string labelTitle, bool largeButton, bool renderImageAsMask, string infoTipTitle)
        {
            var shellButton = CreateShellToggleButton(command, isChecked, labelTitle);
            shellButton.Content = shellButton.CreateStandardCommandContent(false, false, 2);
            Items.Add(shellButton);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            RegisterCommandWithInfoTipFramework(command, shellButton, infoTipTitle);
            return shellButton;
        }

        private ShellButton CreateAndConfigureTextShellButton(ICommandEx command, bool large, bool renderImageAsMask, string infoTipTitle)
        {
            var button = CreateShellButton(command);
            button.Content = button.CreateStandardCommandContent(false, false, 2);
            RegisterCommandWithInfoTipFramework(command, button, infoTipTitle);
            Items.Add(button);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            return button;
        }

        private void RegisterCommandWithInfoTipFramework(ICommandEx command, PlatformVisual visualElement, string infoTipTitle)
        {
            // The help id is fetched by the lambda when the info tip asks for it, not when it is
            // registered.
            var provider = new InfoTipProvider(infoTipTitle, null, () => InfoTipFramework.GetFullHelpIdFromCommand(command));
            InfoTipFramework.SetupInfoTip(visualElement, provider);
        }

        private void InitializeCommands()
        {
            // The three severity managers differ only in id, label, icon and the
            // ConversionMessagesSeverity predicate that decides which messages their toggle
            // controls.
            _manualFixToggleManager = new FilterToggleManager(
                this,
                ManualFixLabelUniqueId,
                () => { return ManualFixCommandLabel; },
                ManualFixButtonIconPath,
                message => ConversionMessagesSeverity.IsManualFixMessage(message.Severity));

            _reviewRequiredToggleManager = new FilterToggleManager(
                this,
                ReviewRequiredLabelUniqueId,
                () => { return ReviewRequiredCommandLabel; },
                ReviewRequiredButtonIconPath,
                message => ConversionMessagesSeverity.IsReviewRequiredMessage(message.Severity));

            _infoToggleManager = new FilterToggleManager(
                this,
                InfoLabelUniqueId,
                () => { return InfoCommandLabel; },
                InfoButtonIconPath,
                message => ConversionMessagesSeverity.IsInfoMessage(message.Severity));

            // Every command here reports that it can always run; the work happens in the Handle
            // methods.
            _showHideCompleteCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                ShowCompletedMessageLabelUniqueId,
                ConversionReportResources.ShowCompletedMessagesCommandLabel,
                "button", HandleShowHideComplete,
                (p, h, s) => true, // can execute
                ShowCompletedButtonIconPath);

            _exportToFileCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                ExportLabelUniqueId,
                ConversionReportResources.ExportCommandLabel,
                "button",
                HandleExport,
                (p, h, s) => true, // can execute
                ExportButtonIconPath);

            // Empty label because the combo box displays its selected item instead of a command
            // label.
            _filterDocumentDropDownControlCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                FilterDocumentDropDownControlUniqueId,
                string.Empty,
                "comboBox",
                HandleFilterDocumentDropDown,
                (p, h, s) => true); // can execute

            // The ID and tag drop-downs start empty; AddMessageId and AddMessageTag fill them.
            _idDropDownManager = new FilterDropDownManager(
                this,
                FilterByMessageIdCommandUniqueId,
                ConversionReportResources.FilterByMessageIdLabel);

            _tagDropDownManager = new FilterDropDownManager(
                this,
                FilterByMessageTagCommandUniqueId,
                ConversionReportResources.FilterByMessageTagLabel);

            _clearFilterCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                ClearFilterCommandUniqueId,
                ConversionReportResources.ClearFilterLabel,
                "button",
                HandleClearFilter,
                (p, h, s) => true, // can execute
                ClearFilterButtonIconPath);
        }

        /// <summary>
        /// The combo box runs its command on every selection change, whether made by the user or by
        /// code such as HandleClearFilter setting SelectedIndex to 0.
        /// </summary>
        private ShellComboBox CreateShellComboBoxButton(ICommandEx command, IEnumerable<string> itemSource, int minWidth)
        {
            ShellComboBox comboBox = new ShellComboBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Command = command,
                MinWidth = minWidth,
                Margin = _margin,
                FontSize = FontSize,
                ItemsSource = itemSource,
                SelectedIndex = 0,
            };

            ((ICommandSourceEx)comboBox).CommandParameter = new SctCommandParameter(SctViewModel);
            // Subscribing Execute directly means the command has no separate CanExecute gate for
            // selection changes.
            comboBox.SelectionChanged += command.Execute;
            return comboBox;
        }

        private ShellToggleButton CreateShellToggleButton(ICommandEx command, bool isChecked, string labelTitle)
        {
            // The command parameter carries the view model so handlers can reach the toggle
            // through SctCommandParameter.AssociatedVisual.
            return new ShellToggleButton
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Command = command,
                CommandParameter = new SctCommandParameter(SctViewModel),
                Margin = _margin,
                IsChecked = isChecked,
            };
        }
        
        private ShellDropDownButton CreateShellDropDownButton(ICommandEx command, int minWidth)
        {
            // Content shows the command's label, and TryFindResource returns null when the named
            // style is absent, leaving the default style.
            var dropDownControl = new ShellDropDownButton
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                DropDownStaysOpen = true,
                Command = command,
                Margin = _margin,
                MinWidth = minWidth,
                Content = command.LabelTitle,
                Style = Application.Current.TryFindResource("DropDownForConfigurationPaneStyle") as Style,
            };

            return dropDownControl;
        }

        private void CreateAndAddItemToControl(ShellDropDownButton control, string itemName, System.Action<object, RoutedEventArgs> handleMethod)
        {
            // Each new check box starts checked, which matches the true status RegisterFilterItem
            // stores for a new item.
            var item = new ShellCheckBox()
            {
                Content = itemName,
                IsChecked = true,
                Margin = new Thickness(0, 0, 0, 2),
            };
            // The click handler receives the check box as sender and reads its Content string back
            // as the item key.
            item.Click += handleMethod.Invoke;
            control.Items.Add(item);
        }

        #endregion

        #region Private methods

        private void HandleShowHideComplete(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Reads the new state from the toggle itself; IsChecked.Value throws if the toggle
            // were ever in the indeterminate state.
            var button = (ShellToggleButton)((SctCommandParameter)parameter).AssociatedVisual;
            _conversionMessagesSeverity.ShowCompletedMessages = button.IsChecked.Value;
            ApplyCustomFilter();
        }

        private void HandleExport(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Filter index 1 is XML and 2 is CSV, following the order of the two parts of
            // dlg.Filter; the dialog opens in the folder of the active project's storage path.
            var dlg = new System.Windows.Forms.SaveFileDialog();
            var path = host.GetSharedExportedValue<IDocumentManager>().ActiveProjectStoragePath;

            var xmlFileFilter = StringUtilities.MakeFileNameFilter(ConversionReportResources.XmlFilesFilter, ".xml");
            dlg.Filter = $"{xmlFileFilter}|{CsvConstants.FileNameFilterDescription}";
            dlg.Title = ConversionReportResources.ExportCommandLabel;
            dlg.InitialDirectory = LongPath.GetDirectoryName(path);
            dlg.FileName = ConversionReportResources.ConversionReportPath;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK && !string.IsNullOrEmpty(dlg.FileName))
            {
                var fileName = dlg.FileName;
                var scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
                // SaveFileDialog.FilterIndex is 1-based; any other value writes nothing.
                switch (dlg.FilterIndex)
                {
                    case 1:
                        // The export runs as a scheduled background activity that is not awaited,
                        // so the handler returns and disposes the dialog before the file is
                        // written; fileName is copied to a local first for the lambda.
                        scheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriority.Normal, "Export report in the background", () => true, () =>
                        {
                            ExportAsXml(fileName);
                        }).IgnoreAwait();
                        break;
                    case 2:
                        scheduledActivityManager.RunActivityAsync(ActivityResourceAffinities.None, AsyncTaskPriority.Normal, "Export report in the background", () => true, () =>
                        {
                            ExportAsCsv(fileName);
                        }).IgnoreAwait();
                        break;
                }
            }

            dlg.Dispose();
        }

        private void ExportAsCsv(string fileName)
        {
            // Writes the header, then one line per message in AllMessages, ignoring the current
            // filter.
            using (var sw = new StreamWriter(fileName))
            {
                sw.WriteLine(GenerateTabHeadings());

                foreach (var message in _conversionMessagesTableViewModel.ConversionMessagesDataSource.AllMessages)
                {
                    var stringToAdd = GetCsvFormattedString(message);
                    sw.WriteLine(stringToAdd);
                }

                sw.Flush();
            }

            // Opens the file's location once the file is closed.
            ProcessHelpers.LaunchLocationInExplorer(fileName, true);
        }

        private string GenerateTabHeadings()
        {
            var headingsList = new[]
            {
                ConversionReportResources.TabHeading_Severity,
                ConversionReportResources.TabHeading_Id,
                ConversionReportResources.TabHeading_Objects,
                ConversionReportResources.TabHeading_File,
                GenerateMessageCategoryHeadings(),
                ConversionReportResources.Notes
            };

            // Empty headings are dropped, so with no category tags the header is Severity, Id,
            // Objects, File and Notes only.
            return string.Join(",", headingsList.Where(heading => !string.IsNullOrEmpty(heading)));
        }

        private string GenerateMessageCategoryHeadings()
        {
            // With no category tags this yields an empty string, which GenerateTabHeadings drops so
            // the header has as many fields as each data row.
            return string.Join(",", _categoryTags.Select(key => $"Category_{key}"));
        }

        private string GetCsvFormattedString(ConversionUserMessage message)
        {
            // Fixed-length array with one slot per known tag; the slots are appended after the
            // first four fields.
            var categoriesInMessage = GenerateCategoryArray(message.Category).ToList();

            // Embedded quotes are doubled only in Description and Notes; the other three values
            // are only wrapped in quotes.
            var listOfcsvStringFields = new List<object>
            {
                EncapsulateWithQuotes(message.Severity),
                EncapsulateWithQuotes(message.MessageId),
                EncapsulateWithQuotes(message.Description.Replace("\"", "\"\"")),
                EncapsulateWithQuotes(message.NextGenFileName)
            };

            // Category values are added unquoted, and a null slot becomes an empty field in
            // string.Join, which keeps the columns aligned with the header.
            listOfcsvStringFields.AddRange(categoriesInMessage);

            //Escape " with ""
            listOfcsvStringFields.Add(EncapsulateWithQuotes(message.Notes.Replace("\"", "\"\"")));

            return string.Join(",", listOfcsvStringFields);
        }

        private string EncapsulateWithQuotes(string inputString)
        {
            return "\"" + inputString + "\"";
        }

        private string[] GenerateCategoryArray(string messageCategories)
        {
            // Example: with tags A, B, C and a category string "C,A", the result is ["A", null,
            // "C"], giving the fields A,,C.
            var categoryArrayToReturn = new string[_categoryTags.Count];

            // The split does not trim, so " A" does not match tag A, and names that are not
            // registered tags are skipped.
            foreach (var category in messageCategories.Split(','))
            {
                if (!category.IsEmpty() && _categoryTags.Contains(category))
                {
                    categoryArrayToReturn[_categoryTags.IndexOf(category)] = category;
                }
            }

            return categoryArrayToReturn;
        }

        private void ExportAsXml(string fileName)
        {
            // One Message element per message in AllMessages, with child element names from
            // ConversionReportHelper; XElement escapes the text itself, unlike the manual quoting
            // in the CSV path.
            var xDocument = new XDocument(
                new XElement("ConversionMessages",
                    from message in _conversionMessagesTableViewModel.ConversionMessagesDataSource.AllMessages
                    select new XElement("Message",
                        new XElement(ConversionReportHelper.TabHeadingSeverity, message.Severity),
                        new XElement(ConversionReportHelper.TabHeadingMessageId, message.MessageId),
                        new XElement(ConversionReportHelper.MessageLabel, message.Description),
                        new XElement(ConversionReportHelper.TabHeadingFile, message.NextGenFileName),
                        new XElement(ConversionReportHelper.TabHeadingCategory, message.Category),
                        new XElement(ConversionReportHelper.Notes, message.Notes))));
            xDocument.Save(fileName);
            ProcessHelpers.LaunchLocationInExplorer(fileName, true);
        }

        private void HandleFilterDocumentDropDown(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Any index other than 0 builds a new filter bound to the document last seen by
            // UpdateMessages.
            _documentMessageFilter = (_filterDocumentDropDownControl.SelectedIndex != 0)
                ? new SingleDocumentFilter() { DocumentName = _currentDocumentName }
                : new EntireProjectFilter();

            ApplyCustomFilter();
            // Rows are re-filtered first, then the severity data is rebuilt against the new
            // document filter.
            _conversionMessagesSeverity.UpdateSeverityData(_conversionMessagesTableViewModel, _documentMessageFilter);
        }

        /// <summary>
        /// Resets every filter to "show all", except completed messages, which are hidden again as at
        /// the start. Both the toggle and the flag for completed messages are cleared, because the
        /// toggle's command does not run on a programmatic change.
        /// </summary>
        private void HandleClearFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            _manualFixToggleManager.ClearFilter();
            _reviewRequiredToggleManager.ClearFilter();
            _infoToggleManager.ClearFilter();

            _showHideShellToggleButton.IsChecked = false;
            _conversionMessagesSeverity.ShowCompletedMessages = false;

            // The selection change runs the combo box's command, which puts back the whole-project
            // filter when the index was not already 0.
            _filterDocumentDropDownControl.SelectedIndex = 0;

            _idDropDownManager.ClearFilter();
            _tagDropDownManager.ClearFilter();

            // The search text is cleared before ApplyCustomFilter copies it, so the search check
            // then lets every row through.
            FilterTextBox.Text = string.Empty;
            ApplyCustomFilter();
        }

        private void AddFilterToToolBar()
        {
            AddFilterControls();
            FilterTextBox.Width = 150;
        }

        internal void UpdateMessages(DefinitionDocument document)
        {
            if (document == null)
            {
                return;
            }

            // The document name is always stored, but rows are re-filtered only when the
            // current-document filter is active; under the whole-project filter a document change
            // does not alter the rows shown.
            _currentDocumentName = document.DocumentName;

            if (_documentMessageFilter is SingleDocumentFilter filter)
            {
                filter.DocumentName = _currentDocumentName;
                ApplyCustomFilter();
                _conversionMessagesSeverity.UpdateSeverityData(_conversionMessagesTableViewModel, _documentMessageFilter);
            }
        }

        internal void OnRefreshMessages()
        {
            // Refreshes both the filtered counts and the per-document severity data after the
            // message list changes.
            _conversionMessagesSeverity.UpdateFilteredData(_conversionMessagesTableViewModel);
            _conversionMessagesSeverity.UpdateSeverityData(_conversionMessagesTableViewModel, _documentMessageFilter);
        }

        protected override void SetCustomTextFilter()
        {
            // Filters set earlier on SctViewModel are cleared before the combined predicate is
            // added again.
            SctViewModel.ClearFilters();
            ApplyCustomFilter();
        }

        private void ApplyCustomFilter()
        {
            // Does nothing until the search box exists, which is why UpdateCommands calls this
            // last.
            if (FilterTextBox != null)
            {
                _customFilterText = FilterTextBox.Text;
                // The single FilterDescription wraps FilterView, so every control's state is
                // applied through this one predicate.
                _conversionMessagesTableViewModel.AddFilterDescription(new FilterDescription(FilterView, null), true);
                _conversionMessagesTableViewModel.Filter();
                _conversionMessagesSeverity.UpdateFilteredData(_conversionMessagesTableViewModel);
            }
        }

        private bool FilterView(object messageObject)
        {
            // Every check is evaluated before the results are combined, and a row is shown only if
            // all six pass.
            var message = messageObject as MessageRow;
            var allowMessageSeverity = FilterSeverity(message);
            var allowCompletedMessage = FilterShowCompletedMessages(message);
            var allowCustomFilter = FilterSearchBox(messageObject);
            var allowDocument = FilterDocument(message);
            var allowMessageId = FilterByMessageId(message);
            var allowMessageTag = FilterByMessageTag(message);
            return allowMessageSeverity && allowCompletedMessage && allowCustomFilter && allowDocument && allowMessageId && allowMessageTag;
        }

        private bool FilterDocument(MessageRow messageRow)
        {
            // Matching is on the message's NextGenFileName.
            return _documentMessageFilter.ShowMessagesFromDocument(messageRow.Message.NextGenFileName);
        }

        private bool FilterSeverity(MessageRow messageRow)
        {
            // A row passes when the toggle for its severity is on; a severity that matches none of
            // the three predicates is always hidden, and a null row fails here.
            return messageRow != null
                && (_manualFixToggleManager.IsMessageEnabled(messageRow.Message)
                    || _reviewRequiredToggleManager.IsMessageEnabled(messageRow.Message)
                    || _infoToggleManager.IsMessageEnabled(messageRow.Message));
        }

        /// <summary>
        /// When ShowCompletedMessages is set, every row passes this check. When it is clear, rows
        /// whose message is resolved are excluded.
        /// </summary>
        private bool FilterShowCompletedMessages(MessageRow messageRow)
        {
            return _conversionMessagesSeverity.ShowCompletedMessages || messageRow == null || !messageRow.Message.Resolved;
        }

        private bool FilterSearchBox(object obj)
        {
            // With no search text every row passes; otherwise a row that is not IRowContent fails.
            if (!string.IsNullOrEmpty(_customFilterText))
            {
                IRowContent row = obj as IRowContent;
                if (row == null)
                    return false;

                // With no filter columns any cell may match; otherwise only the listed columns
                // present in the row are checked.
                if (!_filterColumns.Any())
                {
                    return row.Values.Values.Any(CellValueMatchesCustomFilter);
                }

                return _filterColumns.Any(column => row.Values.ContainsKey(column) && CellValueMatchesCustomFilter(row.Values[column]));
            }

            return true;
        }

        private bool CellValueMatchesCustomFilter(object value)
        {
            // Case-insensitive substring match using invariant upper-casing; a null cell never
            // matches.
            return value != null && value.ToString().ToUpperInvariant().Contains(_customFilterText.ToUpperInvariant());
        }

        private bool FilterByMessageId(MessageRow messageRow)
        {
            // An ID that was never registered reads as false, so its row is hidden.
            return _idDropDownManager.IsFilterItemEnabled(messageRow.Message.MessageId);
        }

        private bool FilterByMessageTag(MessageRow messageRow)
        {
            // A row passes when at least one name the helper yields for its Category is checked;
            // if it yields none, the row is hidden.
            return ConversionReportHelper.EnumerateCategoryNamesForDropDown(messageRow.Message.Category).Any(_tagDropDownManager.IsFilterItemEnabled);
        }
        #endregion

        /// <summary>
        /// Keeps one checked/unchecked status per drop-down item and lets items register before or
        /// after the drop-down button is built.
        /// </summary>
        private class FilterDropDownManager
        {
            private readonly ConversionMessagesToolBarViewModel _toolBarViewModel;
            private readonly ShellRelayCommand _dropDownCommand;
            /// <summary>
            /// Maps item text to whether rows carrying it are shown; the check box Content is the
            /// key.
            /// </summary>
            private readonly Dictionary<string, bool> _itemStatus = new Dictionary<string, bool>();
            private ShellDropDownButton _dropDownButton;

            public FilterDropDownManager(ConversionMessagesToolBarViewModel toolBarViewModel, string commandUniqueId, string dropDownLabel)
            {
                _toolBarViewModel = toolBarViewModel;
                // The drop-down's own command does nothing when run; filtering is driven by the
                // check box clicks.
                _dropDownCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                    commandUniqueId,
                    dropDownLabel,
                    "dropDown",
                    (p, h, s) => { },
                    (p, h, s) => true);
            }

            public void RegisterFilterItem(string filterItem)
            {
                // Duplicates are ignored, so an existing item's status is never reset to true
                // here.
                if (_itemStatus.ContainsKey(filterItem))
                {
                    return;
                }

                _itemStatus[filterItem] = true;
                // Before CreateDropDownButton runs, the item is only recorded; the button later
                // builds its check boxes from the recorded items.
                if (_dropDownButton != null)
                {
                    CreateFilterCheckBox(filterItem);
                }
            }

            public bool IsFilterItemEnabled(string filterItem)
            {
                // TryGetValue leaves false for a missing key, so unknown items count as disabled.
                _itemStatus.TryGetValue(filterItem, out var result);
                return result;
            }

            public void ClearFilter()
            {
                // Iterates the button's items, so the button must already exist when this is
                // called.
                foreach (ShellCheckBox item in _dropDownButton.Items)
                {
                    item.IsChecked = true;
                    _itemStatus[item.Content.ToString()] = true;
                }
            }

            public void CreateDropDownButton()
            {
                if (_dropDownButton != null)
                {
                    return;
                }

                _dropDownButton = _toolBarViewModel.CreateShellDropDownButton(_dropDownCommand, MinWidthDropDownControl);

                // Items registered before the button exists are added in sorted order; items
                // registered afterwards are appended at the end.
                foreach (var itemKey in _itemStatus.Keys.OrderBy(s => s))
                {
                    CreateFilterCheckBox(itemKey);
                }
                
                _toolBarViewModel.RegisterCommandWithInfoTipFramework(_dropDownCommand, _dropDownButton, _dropDownCommand.LabelTitle);

                _toolBarViewModel.Items.Add(_dropDownButton);
                _toolBarViewModel.Items.Add(_toolBarViewModel.CreateVerticalSeparator(HorizontalAlignment.Left));
            }

            private void CreateFilterCheckBox(string filterItemName)
            {
                _toolBarViewModel.CreateAndAddItemToControl(_dropDownButton, filterItemName, HandleExecuteCommand);
            }

            private void HandleExecuteCommand(object sender, RoutedEventArgs e)
            {
                var selectedItemControl = (ShellCheckBox)sender;
                // Writes the click result into the status map, then re-runs the whole filter.
                _itemStatus[selectedItemControl.Content.ToString()] = selectedItemControl.IsChecked.Value;
                _toolBarViewModel.ApplyCustomFilter();
            }
        }

        /// <summary>
        /// Owns one severity toggle: its on/off flag, its command, and the predicate deciding which
        /// messages the toggle covers.
        /// </summary>
        private class FilterToggleManager
        {
            private readonly ConversionMessagesToolBarViewModel _toolBarViewModel;
            private readonly ShellRelayCommand _filterToggleCommand;
            private readonly Func<ConversionUserMessage, bool> _matchesMessage;
            private readonly Func<String> _toggleButtonLabel;
            private ShellToggleButton _filterToggleButton;
            /// <summary>
            /// Starts true so every severity is shown and each toggle is created checked.
            /// </summary>
            private bool _toggleEnabled = true;

            public FilterToggleManager(
                ConversionMessagesToolBarViewModel toolBarViewModel,
                string commandUniqueId,
                Func<String> toggleButtonLabel,
                string toggleButtonIconPath,
                Func<ConversionUserMessage, bool> matchesMessage)
            {
                _toolBarViewModel = toolBarViewModel;
                _toggleButtonLabel = toggleButtonLabel;
                // The label is computed once here for the initial title; UpdateToggleCommand
                // recomputes it on every can-execute query so the counts stay current.
                _filterToggleCommand = ConversionMessagesTableViewModel.CreateShellRelayCommand(
                    commandUniqueId,
                    _toggleButtonLabel(),
                    "button",
                    HandleToggleStatus,
                    UpdateToggleCommand,
                    toggleButtonIconPath);
                _matchesMessage = matchesMessage;
            }

            public void CreateToggleButton()
            {
                if (_filterToggleButton != null)
                {
                    return;
                }

                // Returns early if the toggle already exists, so repeated calls never add a second
                // button.
                _filterToggleButton = _toolBarViewModel.CreateAndConfigureShellToggleButton(
                    _filterToggleCommand,
                    _toggleEnabled,
                    _filterToggleCommand.LabelTitle,
                    false,
                    true,
                    _filterToggleCommand.LabelTitle);
            }

            public bool IsMessageEnabled(ConversionUserMessage message)
            {
                // Example: with the Info toggle off, an info message returns false here while the
                // other two managers may still let it through for their own severities.
                return _toggleEnabled && _matchesMessage(message);
            }

            public void ClearFilter()
            {
                _toggleEnabled = true;
                // Sets the flag and the toggle together, because setting IsChecked in code does
                // not run HandleToggleStatus.
                _filterToggleButton.IsChecked = _toggleEnabled;
            }

            private void HandleToggleStatus(
                ICommandParameter parameter,
                ICompositionHost host,
                DocumentEditSite site)
            {
                var button = (ShellToggleButton)((SctCommandParameter)parameter).AssociatedVisual;
                // Copies the toggle's new checked state into the flag before re-filtering.
                _toggleEnabled = button.IsChecked.Value;
                _toolBarViewModel.ApplyCustomFilter();
            }

            /// <summary>
            /// Always allows the command, and refreshes the label shown through the command
            /// parameter as a side effect.
            /// </summary>
            private bool UpdateToggleCommand(
                ICommandParameter parameter,
                ICompositionHost host,
                DocumentEditSite site)
            {
                ((SctCommandParameter)parameter).LabelTitle = _toggleButtonLabel();
                return true;
            }
        }

        /// <summary>
        /// Shows only messages whose file name equals DocumentName exactly, using case-sensitive
        /// ordinal string equality.
        /// </summary>
        private class SingleDocumentFilter : DocumentMessageFilter
        {
            public string DocumentName { set; get; }

            public override bool ShowMessagesFromDocument(string documentName)
            {
                return documentName == DocumentName;
            }
        }
    }
}
