using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// <see cref="ISctViewModel"/> for the SystemDocumentSctDataSource.
    /// </summary>
    public class SystemDocumentSctTableViewModel : ContentSctViewModel
    {
        internal static PlatformBrush IconBrush = PlatformBrushes.NIMediumGray;

        /// <summary>
        /// The command that finds and highlights the corresponding item in the system diagram.
        /// </summary>
        public static readonly ICommandEx FindInDiagramCommand = new Controls.Shell.ShellRelayCommand(HandleFindInDiagram)
        {
            LabelTitle = LocalizedStrings.FindInSystemDiagram,
            UniqueId = "NI.SystemDiagramDocumentSctCommands:FindInDiagramCommand",
            LargeImageSource = SystemDiagramCommandImages.ShowInSystemDiagramLarge.Value,
            SmallImageSource = SystemDiagramCommandImages.ShowInSystemDiagramSmall.Value,
            Weight = 0.52
        };

        private bool _syncSelection;
        private bool _syncSelectionFromTableView;
        private int _syncSelectionFromTableCount;
        private bool _syncSelectionFromDiagramView;

        /// <summary>
        /// The command parameter for FindInDiagramCommand.
        /// </summary>
        private sealed class FindInDiagramCommandParameter : NationalInstruments.Core.BaseCommandParameter, IProvideSystemDocumentContent
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="FindInDiagramCommandParameter"/> class.
            /// </summary>
            /// <param name="rowContent">The row content.</param>
            /// <param name="document">The system diagram document.</param>
            public FindInDiagramCommandParameter(
                SystemDocumentSctRowContent rowContent,
                SystemDiagramDocument document)
                : base(SystemDocumentSctTableViewModel.FindInDiagramCommand)
            {
                RowContent = rowContent;
                SystemDesignDocument = document;
            }

            /// <summary>
            /// The row content.
            /// </summary>
            public SystemDocumentSctRowContent RowContent { get; }

            /// <summary>
            /// Gets and sets the system document content.
            /// </summary>
            public ISystemDocumentContent SystemDocumentContent { get; set; }

            /// <summary>
            /// The system model content.
            /// </summary>
            public ISystemModelContent SystemModelContent => RowContent.Content;

            /// <summary>
            /// The system desing document.
            /// </summary>
            public SystemDiagramDocument SystemDesignDocument { get; }
        }

        private static void HandleFindInDiagram(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // First() throws if the parameter does not carry a FindInDiagramCommandParameter.
            // CreateFindInDiagramCommand always supplies one.
            var sctParameter = parameter.QueryService<FindInDiagramCommandParameter>().First();
            var contentToFind = FindSelfOrParentDocumentContent(sctParameter.RowContent);
            if (contentToFind != null)
            {
                sctParameter.SystemDocumentContent = contentToFind;
                var document = sctParameter.SystemDesignDocument;
                // Switching to the full diagram view must happen before the find, because the
                // diagram editor may not be loaded yet. That is why the search itself is queued at
                // low priority.
                document.SplitEditControl.SetFirstFullView();

                // Need to delay until the diagram is available.
                host.BeginInvoke(AsyncTaskPriority.Low, () => FindAndHighlightInDiagram(document.SystemDiagramEditControl, contentToFind), nameof(HandleFindInDiagram));
            }
        }

        private static void FindAndHighlightInDiagram(DocumentEditControl editControl, ISystemDocumentContent contentToFind)
        {
            // Hidden content is made visible first, in a transaction, so that the view model can
            // be found and shown. Selection is left unchanged; the item is only highlighted.
            DocumentModelUtilities.EnsureVisibleTransacted(contentToFind);
            editControl.FindViewModelForModelElement(
                (Element)contentToFind,
                new FindViewModelOptions { Show = true, Highlight = true, SelectItem = false },
                null);
        }

        internal void DeleteSelectedItems()
        {
            SelectionTool?.DeleteItems(RootSelectedViewModels);
        }

        internal IEnumerable<IElementViewModel> RootSelectedViewModels
        {
            get
            {
                // A hash set is used for fast parent lookups. A selected item whose ancestor is
                // also selected is dropped, because deleting the ancestor already removes it and
                // deleting both could fail on the second removal.
                var items = SelectedViewModels.OfType<IElementViewModel>().ToHashSet();
                return items.Where(x => GetParentViewModels(x).All(y => !items.Contains(y)));
            }
        }

        private IEnumerable<IViewModel> GetParentViewModels(IViewModel viewModel)
        {
            var parentViewModel = viewModel.ParentViewModel;
            while (parentViewModel != null)
            {
                yield return parentViewModel;
                parentViewModel = parentViewModel.ParentViewModel;
            }
        }

        /// <summary>
        /// Constructs a new <see cref="SystemDocumentSctTableViewModel"/> instance.
        /// </summary>
        /// <param name="dataSource"></param>
        public SystemDocumentSctTableViewModel(SystemDocumentSctDataSource dataSource)
            : base(dataSource, GenerateRowViewModel)
        {
        }

        /// <summary>
        /// Gets the <see cref="ICompositionHost" /> for the target document.
        /// </summary>
        internal ICompositionHost Host
        {
            get
            {
                return SystemDocumentSctDataSource.SystemDiagramDefinition.Host;
            }
        }

        /// <summary>
        /// Gets the <see cref="SystemDocumentSctDataSource"/> for this view model.
        /// </summary>
        public SystemDocumentSctDataSource SystemDocumentSctDataSource
        {
            get { return (SystemDocumentSctDataSource)DataSource; }
        }

        internal IFacade Facade
        {
            get { return SystemDocumentSctDataSource.Facade; }
        }

        internal bool SupportsDragDrop => !SystemDocumentSctDataSource.IsReadOnly;

        /// <summary>
        /// With no group yet, the table is assumed to have a tree column.
        /// </summary>
        private bool HasTreeColumn => Group?.HasTreeColumn ?? true;

        private static ContentSctRowViewModel GenerateRowViewModel(SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            var viewModel = (SystemDocumentSctTableViewModel)sctViewModel;
            var rowViewModel = new SystemDocumentSctRowViewModel(content, viewModel.ContentDataSource, viewModel);
            SetRowIcon(rowViewModel);
            SetMatchStateIcon(rowViewModel);
            return rowViewModel;
        }

        private static void SetRowIcon(SystemDocumentSctRowViewModel rowViewModel)
        {
            var model = rowViewModel.Content;
            if (model != null)
            {
                // Rows with model content use the content icon. Category rows load their icon from
                // the URI. Any other row has no icon.
                rowViewModel.Icon = (System.Windows.Media.ImageSource)SystemDiagramIconService.GetTableViewIconForContent(model, IconBrush);
                return;
            }

            var categoryRow = rowViewModel.RowContent as CategorySctRowContent;
            if (categoryRow != null)
            {
                rowViewModel.Icon = (System.Windows.Media.ImageSource)NineGridParsing.LoadToImage(categoryRow.IconUri, null, IconBrush);
                return;
            }

            rowViewModel.Icon = null;
        }

        /// <summary>
        /// Create the Hardware Report for the active view in csv format.
        /// </summary>
        /// <param name="streamWriter">Where to write the report</param>
        /// <param name="viewSelection">The selected view</param>
        public void CreateHardwareReport(StreamWriter streamWriter, SystemDesignerViewSelection viewSelection)
        {
            // Disposing the CSV writer at the end of the block finishes the report. The table
            // comes first, then a separator row, then the metadata lines.
            using (var csvWriter = new CsvHardwareReportGenerator(streamWriter))
            {
                csvWriter.WriteTable(this);
                csvWriter.WriteRowSeparator();
                csvWriter.WriteMetadataLines(GetMetadataLines(viewSelection));
            }
        }

        private IEnumerable<string> GetMetadataLines(SystemDesignerViewSelection viewSelection)
        {
            // The user name line is written only when a non-empty display name is available.
            var userInfoProvider = Host.GetSharedExportedValue<IApplicationFeatureSet>().QueryService<UserAccount.IUserInfoProvider>().FirstOrDefault();
            var displayName = userInfoProvider?.UserInfo?.UserName;
            if (!string.IsNullOrEmpty(displayName))
            {
                yield return displayName;
            }

            // Title line. Only the project name, current date, and discovered/planned mode
            // are really needed for the report title:
            var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
            Project project = documentManager.ActiveProject;
            yield return DateTime.Today.ToLongDateString();
            yield return project.ProjectFileName;
            yield return viewSelection == SystemDesignerViewSelection.Live ?
                LocalizedStrings.HardwareReport_LiveViewMetadataName : LocalizedStrings.HardwareReport_DesignViewMetadataName;
        }

        /// <summary>
        /// Alert the data source that a cell value was changed by the UI
        /// </summary>
        public override void RowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            var matchColumn = SystemDocumentSctDataSource.ColumnManager.GetColumn(DiscoverySymbols.HardwareNotGenuine);
            // The not-genuine column and the tree column both affect the row icon, so it is
            // recalculated when either changes. A match state change only refreshes the match
            // state icon.
            if (column == matchColumn || column == SystemDocumentSctDataSource.TreeColumnDescriptor.Column)
            {
                var sctRow = GetRowViewModel(row) as SystemDocumentSctRowViewModel;
                if (sctRow != null)
                {
                    SetRowIcon(sctRow);
                }
            }
            else if (column == HardwareSctColumnDefinitions.HardwareMatchStateColumn)
            {
                var sctRow = GetRowViewModel(row) as SystemDocumentSctRowViewModel;
                if (sctRow != null)
                {
                    SetMatchStateIcon(sctRow);
                }
            }

            // The base call comes last, after the icons have been updated for the new value.
            base.RowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        /// <summary>
        /// Creates a group view model based on a given group description.  Group descriptions
        /// specify a set of rows that are broken up based on common values in a given column.
        /// </summary>
        /// <param name="groupDescription">The group description.</param>
        /// <returns>The new group view model.</returns>
        protected override SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            return new SystemDocumentSctGroupViewModel(this, groupDescription, DataSource, GetOrCreateRowViewModel);
        }

        /// <summary>
        /// Updates this view model when rows have been added to the data source.
        /// </summary>
        /// <param name="addedRows">The added rows.</param>
        /// <param name="indices">The indices.</param>
        public override void RowsAdded(IRowContent[] addedRows, int[] indices)
        {
            base.RowsAdded(addedRows, indices);
            SelectAddedRows();
        }

        private void SelectAddedRows()
        {
            // Get the indices for any new rows that were added from an operation with a ProcessSelectAfterCreationTag.
            // If any tags limit how rows are selected on a per-diagram basis, those would be handled within SystemDocumentSctDataSource.
            // E.g. the HideInSystemDocumentTag.
            var tags = Facade.TransactionManager.ActiveCompositeTransaction.GetTag<ProcessSelectAfterCreationTag>();
            var indicesToSelect = tags
                .Where(ShouldSelectRow)
                .Select(FindRowIndexFromTag)
                .Where(index => index >= 0);
            // An empty result leaves the existing selection as it is, instead of clearing it.
            if (indicesToSelect.Any())
            {
                this.SelectIndicesOnly(indicesToSelect);
            }
        }

        private bool ShouldSelectRow(ProcessSelectAfterCreationTag tag)
        {
            return tag.SelectAddedDocumentModel &&
                SystemDocumentSctDataSource.ShouldCreateRowContentFor(tag.ProcessToSelect);
        }

        private int FindRowIndexFromTag(ProcessSelectAfterCreationTag tag)
        {
            return SystemDocumentSctDataSource.FindRowIndexForSystemModelContent(tag.ProcessToSelect);
        }

        /// <summary>
        /// Alert the view model that the rows have been sorted.  Updates the frozen column count.
        /// </summary>
        /// <param name="rowRange">The row range that specifies the rows rows that were sorted.</param>
        public override void RowsSorted(DataRowRange rowRange)
        {
            base.RowsSorted(rowRange);
            Group?.SetRowStyleTypes();

            UpdateFrozenColumnCount();
        }

        private void UpdateFrozenColumnCount()
        {
            if (HasTreeColumn)
            {
                // We want to raise property change here but there's no need to worry about calculation
                // since it already happens when sort/filter/group is triggered.
                FrozenColumnCount = (SupportsDragDrop ? 2 : 1);
            }
            else
            {
                // The content columns don't have a tree/hierarchy column. They are usually flat, presenting system
                // resources for the current project and no hierarchy is necessary. The extra drag-drop handle that
                // gets frozen for software content is totally unnecessary here. We don't support adding and removing
                // software from the root level either. (Hence the "HasTreeColumn" naming, as opposed to "SupportsTreeMode",
                // which is determined by the content, not the column structure.
                FrozenColumnCount = 0;
            }
        }

        /// <summary>
        /// Alert the data source that a cell value was changed by the UI
        /// </summary>
        /// <param name="column"></param>
        /// <param name="value"></param>
        /// <param name="rowRanges"></param>
        public override void SetValue(IDataColumn column, object value, IEnumerable<DataRowRange> rowRanges)
        {
            // Use the callback interface for System Name and HardwareUserLabel column set value here to keep SystemDiagram DLL
            // self-contained.  This allows us to support HardwareUserLabel for I/O for the SF/HW table, since alias is used
            // to set names/labels for those
            using (SystemDocumentSctDataSource.SetAliasCallback(this.SetLabelName))
            {
                SystemDocumentSctDataSource.SetValue(rowRanges, column, value);
            }
            Metrics.CheckNullReportMetrics();
        }

        /// <summary>
        /// Alert the data source that one or more cell values were changed by the UI
        /// </summary>
        /// <param name="columnValueSet"></param>
        public override void SetValue(IReadOnlyDictionary<IDataColumn, object> columnValueSet)
        {
            // Use the callback interface for System Name and HardwareUserLabel column set value here to keep SystemDiagram DLL
            // self-contained.  This allows us to support HardwareUserLabel for I/O for the SF/HW table, since alias is used
            // to set names/labels for those
            using (SystemDocumentSctDataSource.SetAliasCallback(this.SetLabelName))
            {
                SystemDocumentSctDataSource.SetValue(this.SelectedRowRanges, columnValueSet);
            }
            Metrics.CheckNullReportMetrics();
        }

        private void SetLabelName(ISystemModelContent content, string newAlias)
        {
            // The label update runs asynchronously and is not awaited. Its completion or failure
            // does not reach the caller of SetValue.
            SetLabelNameAsync(content, newAlias).IgnoreAwait();
        }

        private Task SetLabelNameAsync(ISystemModelContent content, string newAlias)
        {
            var defaultLabel = LabelService.GetDefaultLabelValue(content);
            return AliasLabelService.SetLabelStringAsync(content, defaultLabel, newAlias, DocumentEditSite.GuessEditSite(Host));
        }

        /// <summary>
        /// Returns a list of view actions that can be performed on this data source
        /// </summary>
        public override IEnumerable<ICommand> Commands
        {
            get
            {
                var commands = new List<ICommand>();
                var selectedRowCount = SelectedRowCount;
                var selectedViewModels = SelectedViewModels.OfType<ISystemDocumentContentViewModel>().ToArray();
                // Per-item commands such as context items, Find in Diagram and Update Module are
                // offered only for a single selected row.
                if (selectedRowCount == 1)
                {
                    var index = SelectedRowRanges.Indices().First();
                    var rowContent = (SystemDocumentSctRowContent)SystemDocumentSctDataSource[index];
                    var systemModelContent = rowContent.SystemModelContent;
                    var viewModel = selectedViewModels.FirstOrDefault();
                    // Context menu items are added only for content attached to the model tree.
                    if (viewModel != null && systemModelContent.IsRooted())
                    {
                        foreach (var item in ContextMenuItemsService.GetItems(viewModel, systemModelContent))
                        {
                            commands.Add(item);
                        }
                    }

                    AddFindInDiagramCommand(commands, rowContent);
                    AddUpdateModuleCommand(commands, systemModelContent);
                }

                AddRemoveCommands(commands, selectedRowCount, selectedViewModels);
                AddHeaderContentCommands(commands, selectedViewModels);

                return commands;
            }
        }

        private void AddFindInDiagramCommand(List<ICommand> commands, SystemDocumentSctRowContent rowContent)
        {
            var command = CreateFindInDiagramCommand(rowContent);
            if (command != null)
            {
                commands.Add(command);
            }
        }

        private void AddUpdateModuleCommand(List<ICommand> commands, ISystemModelContent systemModelContent)
        {
            if (systemModelContent != null &&
                ShouldAddUpdateModuleCommand(systemModelContent))
            {
                var separator = HardwareMatchingCommands.UpdateChassisModulesContextMenu
                    .CreateAdjacentSeparator(false);
                commands.Add(new ShellCommandInstance(separator));

                // The chassis might have unequal numbers of slots and modules.  In this case the chassis cannot be replaced
                // without editing its slots.  The user gets this by clicking the command on the module, not the chassis, so
                // in that case we add the command for the module instead of the chassis.
                if (systemModelContent.IsKind<ModuleKind>() ||
                    systemModelContent.IsKind<ChassisSlotKind>())
                {
                    commands.Add(HardwareMatchingCommands.UpdateModuleContextMenu);
                }
                else if (systemModelContent.IsKind<AccessoryKind>() ||
                    systemModelContent.IsKind<AccessorySlotKind>())
                {
                    commands.Add(HardwareMatchingCommands.UpdateAccessoryContextMenu);
                }

                commands.Add(HardwareMatchingCommands.UpdateChassisModulesContextMenu);
            }
        }

        private void AddRemoveCommands(List<ICommand> commands, int selectedRowCount, ISystemDocumentContentViewModel[] selectedViewModels)
        {
            // XNET add-ons are returned as software but cannot
            // be deleted via the table view.
            if (selectedRowCount > 1 &&
                selectedViewModels.Length == selectedRowCount &&
                selectedViewModels.All(c => c.SystemModelContent.IsKind<SoftwareKind>()))
            {
                var removeCommand = new ShellCommandInstance(DocumentCommands.Delete)
                {
                    LabelTitle = SystemDiagramConstants.UserRemove,
                    Weight = 0.71
                };
                var separator = removeCommand.CreateAdjacentSeparator(false);
                commands.Add(new ShellCommandInstance(separator));
                commands.Add(new ShellCommandInstance(removeCommand, this));
            }
        }

        private void AddHeaderContentCommands(List<ICommand> commands, IEnumerable<ISystemDocumentContentViewModel> selectedViewModels)
        {
            // Selection properties are shown when any selected item offers a command content
            // service.
            if (selectedViewModels.Select(dc => dc.SystemModelContent).Any(c => c.QueryService<CommandContentService>().Any()))
            {
                commands.Add(new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand.CreateAdjacentSeparator(false)));
                commands.Add(DocumentCommands.ShowSelectionPropertiesCommand);
            }
        }

        private bool ShouldAddUpdateModuleCommand(ISystemModelContent content)
        {
            bool canUpdate = content.IsKind<ChassisKind>() ||
                             content.IsKind<ModuleKind>() ||
                             content.IsKind<SlotKind>() ||
                             content.IsKind<AccessoryKind>();

            if (!canUpdate)
            {
                return false;
            }

            // Update module should be visible for all items in a partially matching device.
            var rootContent = content.GetRootAncestorOrSelf();
            // Update is offered only when hardware matching is on and the device root partially
            // matches discovered hardware. Then every item in that device gets the command.
            return SystemDocumentSctDataSource.SystemDiagramDefinition?.HardwareMatchingEnabled == true &&
                   HardwareMatchmaker.HasPartiallyMatchingDiscoveryContent(rootContent);
        }

        private ICommand CreateFindInDiagramCommand(SystemDocumentSctRowContent rowContent)
        {
            var documentContent = FindSelfOrParentSystemModelContent(rowContent);
            // No command is offered when neither the row's content nor any ancestor is on the
            // diagram, so Find in Diagram never appears for items it cannot reach.
            if (!documentContent.HasOrHasAncestorWithDocumentContent())
            {
                // The target was not found.
                return null;
            }

            var sctParameter = new FindInDiagramCommandParameter(rowContent, SystemDiagramDocument);
            return new ShellCommandInstance(FindInDiagramCommand, sctParameter);
        }

        // private for now, until needed by another class.
        private static ISystemModelContent FindSelfOrParentSystemModelContent(SystemDocumentSctRowContent rowContent)
        {
            var dataSource = rowContent.DataSource; // To avoid multiple calls.
            ISystemModelContent modelContent = rowContent.SystemModelContent;
            // Rows such as categories have no model content, so the tree is walked upward to the
            // nearest row that has some. The result is null when no ancestor has any.
            while (rowContent != null && modelContent == null)
            {
                rowContent = dataSource.TreeManager.GetParent(rowContent) as SystemDocumentSctRowContent;
                modelContent = rowContent?.SystemModelContent;
            }
            return modelContent;
        }

        private static ISystemDocumentContent FindSelfOrParentDocumentContent(SystemDocumentSctRowContent rowContent)
        {
            ISystemDocumentContent documentContent = null;
            var dataSource = rowContent.DataSource; // To avoid multiple calls.
            var modelContent = FindSelfOrParentSystemModelContent(rowContent);
            // The walk climbs the model parents until one is placed on the diagram. It ends with
            // null when the root is reached without a match.
            while (documentContent == null && modelContent != null)
            {
                if (dataSource.SystemDiagramDefinition.TryGetSystemDocumentContent(modelContent, out var docContents))
                {
                    documentContent = docContents.FirstOrDefault();
                }
                else
                {
                    modelContent = modelContent.Parent;
                }
            }

            // For software rows the result is replaced by the software frame group inside the
            // found content. That group may be null when no such group exists.
            if (ShouldFindSoftwareGroup(rowContent))
            {
                // Software catagories themselves are not added to the diagram. They are either invisible frame groups,
                // or hidden entirely. Software (not categories) are normally in hidden frame groups and need to be revealed.
                // None of these can be addressed by the "Find in Diagram" functionality since they aren't "IHideable".
                documentContent = FindSoftwareGroup(documentContent);
            }

            return documentContent;
        }

        private static bool ShouldFindSoftwareGroup(SystemDocumentSctRowContent rowContent)
        {
            // Show the SoftwarePackDiagram frame group if the user is trying to find software or a software category.
            if (rowContent is SoftwareCategorySctRowContent)
            {
                return true;
            }
            else if (rowContent is SoftwareSctRowContent && !rowContent.Content.GetValueOrProvidedSymbolDefault(SystemDocumentSymbols.ShowInDiagram))
            {
                return true;
            }

            return false;
        }

        private static ISystemDocumentContent FindSoftwareGroup(ISystemDocumentContent documentContent)
        {
            var element = (Element)documentContent;
            // A null document content makes the cast null too, so the method returns null instead
            // of searching.
            if (element == null)
            {
                return null;
            }
            return element.GetDescendantsBreadthFirst(null).OfType<SystemHardwareGroupDiagram>()
                .FirstOrDefault(d => d.Group == SystemHardwareConstants.SoftwareSystemHardwareGroup);
        }

        /// <summary>
        /// Gets and sets the selected filter.
        /// </summary>
        public SystemDocumentSctFilterOption SelectedFilter
        {
            get
            {
                return SystemDocumentSctDataSource.SelectedFilterOption;
            }
            set
            {
                if (SystemDocumentSctDataSource.SelectedFilterOption != value)
                {
                    SetFilter(value);
                    OnPropertyChanged("SelectedFilter");
                }
            }
        }

        /// <summary>
        /// Gets and sets the filter text value from SelectedFilter
        /// </summary>
        public string FilterText
        {
            get
            {
                return SelectedFilter.FilterText;
            }
            set
            {
                if (SelectedFilter.FilterText != value)
                {
                    SelectedFilter.FilterText = value;
                    OnPropertyChanged("FilterText");
                }
            }
        }

        /// <summary>
        /// Filters the rows based on the currently added descriptions
        /// </summary>
        public override void Filter()
        {
            base.Filter();
            Group?.SetRowStyleTypes();

            UpdateFrozenColumnCount();
            // The base class does not refresh the global row ranges when the last filter
            // description is removed, so they are invalidated here every time.
            InvalidateGlobalRowRanges(); // The base class will NOT do this when the last filter description is removed.
        }

        internal void SetFilter(SystemDocumentSctFilterOption selectedFilter)
        {
            // The current text is captured before ClearFilters so that it can be reapplied on top
            // of the new filter option.
            var filterText = FilterText;
            ClearFilters();
            SystemDocumentSctDataSource.SelectedFilterOption = selectedFilter;
            // Tree filter options need the data source in tree mode. Switching happens only when
            // the table is not already a tree.
            if (!selectedFilter.IsFlatMode && !IsTree)
            {
                SystemDocumentSctDataSource.SetToTreebleMode(SystemDocumentSctColumnManager.PathColumnDescriptor);
            }
            AddFilterDescriptionWithText(selectedFilter.FilterDescription, filterText);
            Filter();
            SystemDocumentSctUserSetting.SaveSelectedFilterOption(this, selectedFilter);
        }

        internal void AddFilterDescriptionWithText(FilterDescription filterDescription, string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                var selectedFilterPredicate = filterDescription?.RowFilter;
                // Text filtering wraps the option's own predicate, so a row must pass both. The
                // tree column is left out of the text match. A null option predicate means only
                // the text is tested.
                filterDescription = new FilterDescription(
                    row => (selectedFilterPredicate == null || selectedFilterPredicate(row)) && CustomTextPredicate(row, text),
                    column => !(column is TreeColumn));
            }

            // With empty text and no option description, no filter is added, which leaves every
            // row visible.
            if (filterDescription != null)
            {
                AddFilterDescription(filterDescription);
            }

            // Setting FilterText assigns it on the selected filter option, so the text stays with
            // that option.
            FilterText = text;
        }

        private bool CustomTextPredicate(object o, string text)
        {
            var rowContent = o as IRowContent;
            if (rowContent == null)
            {
                return false;
            }

            return rowContent.Values.Values.Any(value => CellValueMatchesCustomFilter(value, text));
        }

        private bool CellValueMatchesCustomFilter(object value, string text)
        {
            if (value == null)
            {
                return false;
            }

            // Matching is a case-insensitive substring test on each cell's ToString. For example,
            // "pxi" matches a cell "PXIe-1082". Null cells never match.
            return value.ToString().Contains(text, StringComparison.InvariantCultureIgnoreCase);
        }

        private SystemDocumentSctGroupViewModel Group => (SystemDocumentSctGroupViewModel)AllGroups.FirstOrDefault();

        #region SyncSelection

        /// <summary>
        /// Gets whether it is valid to synchronize the selection between the table view and the system diagram editor.
        /// </summary>
        public bool CanSyncSelection => SystemDiagramDesigner != null;

        /// <summary>
        /// Gets and sets the value, which indicates whether it should syncronize the selection between the table view
        /// and the system diagram editor.
        /// </summary>
        public bool SyncSelectionWithSystemDiagramDocument
        {
            get
            {
                return _syncSelection;
            }
            set
            {
                // The handler is only added or removed when the value changes, so it is never
                // registered twice.
                if (_syncSelection != value)
                {
                    _syncSelection = value;
                    AddOrRemoveSelectionChangedHandler();
                }
            }
        }

        private void AddOrRemoveSelectionChangedHandler()
        {
            var editControl = SystemDiagramDesigner?.DocumentEditor;
            // Without a diagram editor nothing is attached, even though the flag still changes.
            if (editControl == null)
            {
                return;
            }

            if (_syncSelection)
            {
                DocumentEditControl.AddSelectionChangedHandler(editControl, OnSystemDiagramSelectionChanged);
            }
            else
            {
                DocumentEditControl.RemoveSelectionChangedHandler(editControl, OnSystemDiagramSelectionChanged);
            }
        }

        /// <summary>
        /// The selection for the table view was changed.
        /// Handles the additional selection changes, when the selection is changed due to the synchronization from the system diagram view.
        /// </summary>
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);

            Group?.SetSelectedRowStyleTypes(oldSelection, newSelection);

            // Selection that came from the diagram is not sent back to it. This breaks the
            // table-to-diagram-to-table loop.
            if (!_syncSelectionFromDiagramView && SyncSelectionWithSystemDiagramDocument)
            {
                SelectSystemDiagramContents();
            }
        }

        internal void NotifySelectionChanged()
        {
            // The diagram is only notified while its document is the active one in the edit site.
            // Other documents' property panes are not disturbed.
            if (SystemDiagramDocument == DocumentEditSite.GuessEditSite(Host)?.ActiveDocument)
            {
                var systemDiagramEditControl = SystemDiagramEditControl;
                systemDiagramEditControl?.RaiseEvent(new SelectionGroupChangedEventArgs(systemDiagramEditControl, SelectedViewModels));
            }
        }

        private ISystemModelContent GetSystemModelContentFromRowContent(IRowContent rowContent)
        {
            // A software category row has no model content of its own; its parent content stands
            // in so that selecting the category selects the owner.
            var softwareRow = rowContent as SoftwareCategorySctRowContent;
            if (softwareRow != null)
            {
                return softwareRow.ParentSystemModelContent;
            }

            return (rowContent as SystemDocumentSctRowContent)?.SystemModelContent;
        }

        /// <summary>
        /// Gets SelectedViewModels and include all ISystemModelContent objects from RowContent.
        /// </summary>
        public IEnumerable<IViewModel> SelectedViewModels
        {
            get
            {
                var viewModels = new List<IViewModel>();
                var diagramView = SystemDiagramDesigner;
                var designerViewModel = diagramView?.ViewModel as DesignerEditControlViewModel;
                if (designerViewModel != null)
                {
                    foreach (var index in SelectedRowRanges.Indices().ToArray())
                    {
                        var rowContent = (SystemDocumentSctRowContent)SystemDocumentSctDataSource[index];
                        var modelContent = GetSystemModelContentFromRowContent(rowContent);
                        if (modelContent != null)
                        {
                            // Content placed on the diagram yields a view model for each diagram
                            // instance, so a device shown twice selects both.
                            if (SystemDocumentSctDataSource.SystemDiagramDefinition.TryGetSystemDocumentContent(modelContent, out var docContents))
                            {
                                // Select all the diagram instances of this system model content
                                var viewModelsToSelect = docContents.OfType<Element>()
                                    .Select(e => GetViewModelForDiagramContent(designerViewModel, e))
                                    .Where(x => x != null);
                                viewModels.AddRange(viewModelsToSelect);
                            }
                            else
                            {
                                // Software is only listed in the table, so create the SelectionViewModel for the same content.
                                var software = new SelectionViewModel(modelContent, designerViewModel);
                                viewModels.Add(software);
                            }
                        }
                    }
                }

                return viewModels;
            }
        }

        private IElementViewModel GetViewModelForDiagramContent(DesignerEditControlViewModel designerViewModel, Element content)
        {
            IElementViewModel viewModel;
            // While the table view is active, the diagram's own view models may not exist or be
            // attached. A view model is therefore created and parented directly on the designer.
            if (SystemDiagramCommandHelpers.IsTableViewActive(SystemDiagramDocument))
            {
                viewModel = CreateViewModelOnTheDesigner(designerViewModel, content);
            }
            else
            {
                viewModel = designerViewModel.TryGetViewModelForModel(content);
                if (viewModel != null)
                {
                    bool isATopViewModel = false;
                    var parentViewModel = viewModel.ParentViewModel;
                    // Walks up the parents to check that the view model is reachable from the
                    // designer root. One found in a detached subtree is replaced by a
                    // designer-parented one, so the selection tool can use it.
                    while (!isATopViewModel && parentViewModel != null)
                    {
                        isATopViewModel = parentViewModel is SystemDiagramRootDiagramViewModel ||
                                          parentViewModel is DesignerEditControlViewModel;
                        parentViewModel = parentViewModel.ParentViewModel;
                    }

                    if (!isATopViewModel)
                    {
                        viewModel = CreateViewModelOnTheDesigner(designerViewModel, content);
                    }
                }
                else
                {
                    viewModel = designerViewModel.FindOrCreateViewModelForModel(designerViewModel, content);
                }
            }

            return viewModel;
        }

        private IElementViewModel CreateViewModelOnTheDesigner(DesignerEditControlViewModel designerViewModel, Element content)
        {
            var viewModel = designerViewModel.CreateViewModelForModel(content);
            if (viewModel != null)
            {
                // Parenting on the designer makes the new view model count as a top view model for
                // the check in GetViewModelForDiagramContent.
                // IViewModel's ParentViewModel has no setter; the element view model's has (every element view model is one).
                ((ElementViewModel)viewModel).ParentViewModel = designerViewModel;
            }

            return viewModel;
        }

        private void SelectSystemDiagramContents()
        {
            _syncSelectionFromTableView = true;

            // We are going to select diagram items here (programmatically), but this is
            // still going to be in response to the user selecting the table row. Either
            // we need to count these to be able to distinguish them, or we need an extra
            // BaseSctViewModel member to indicate the real source of selection. Minor
            // item: This is a selection action and starts as a table sct action and
            // this is flagged and waiting for a diagram selection event.  If we get back
            // to the table view later, we won't turn off the flag until the next selection change.
            _syncSelectionFromTableCount++;

            // The selection is pushed to the diagram later on the dispatcher; the guard skips the
            // work if the host was disposed or the diagram designer went away in the meantime.
            PlatformDispatcher.Current.BeginInvoke(
                PlatformDispatcherPriority.Normal,
                () => Host != null && !Host.IsDisposed && CanSyncSelection,
                () =>
                {
                    // Only the last of several queued table selections does the diagram update.
                    // Earlier callbacks see a count above one and only decrement it, so a burst of
                    // row changes produces one diagram selection.
                    if (_syncSelectionFromTableCount == 1)
                    {
                        // Turning sync off detaches the diagram selection handler so the
                        // programmatic selection below does not echo back into the table. Turning
                        // it on again re-attaches the handler.
                        SyncSelectionWithSystemDiagramDocument = false;
                        DoSelectSystemDiagramContents();
                        SyncSelectionWithSystemDiagramDocument = true;
                        _syncSelectionFromTableView = false;
                    }

                    // The count may already have been reset to zero by
                    // OnSystemDiagramSelectionChanged, so it is only decremented while positive
                    // and never goes below zero.
                    if (_syncSelectionFromTableCount > 0)
                    {
                        _syncSelectionFromTableCount--;
                    }
                },
                nameof(SelectSystemDiagramContents));
        }

        private void DoSelectSystemDiagramContents()
        {
            var selectionTool = SelectionTool;
            if (selectionTool != null)
            {
                var newSelection = SelectedViewModels.OfType<IElementViewModel>().ToArray();
                if (newSelection.Any())
                {
                    var diagramViewSelection = selectionTool.SelectedItems;
                    // The diagram selection is rebuilt only when it differs from the table's. The
                    // first test is the count; the second catches same-size sets with different
                    // members. For example, table {A,B} against diagram {A,C} gives an
                    // intersection of 1, which is not 2.
                    if (newSelection.Length != diagramViewSelection.Count() ||
                        newSelection.Intersect(diagramViewSelection).Count() != newSelection.Length)
                    {
                        selectionTool.DeselectAll();
                        foreach (var selectedViewModel in newSelection)
                        {
                            selectionTool.SelectItem(selectedViewModel, false, DesignerSelectionMode.ButtonClickSelect);
                        }
                        // Records what the diagram now shows, so the resulting diagram selection
                        // event can be recognised as unchanged by OnSystemDiagramSelectionChanged.
                        _lastSelectedDiagramViewElements.Clear();
                        _lastSelectedDiagramViewElements.AddRange(selectionTool.SelectedItems.OfType<IElementViewModel>());
                    }
                    NotifySelectionChanged();
                }
                else
                {
                    // An empty table selection clears the diagram and the recorded set, so a later
                    // diagram selection of anything counts as a change.
                    _lastSelectedDiagramViewElements.Clear();
                    selectionTool.DeselectAll();
                    NotifySelectionChanged();
                }
            }
        }

        private readonly HashSet<IElementViewModel> _lastSelectedDiagramViewElements = new HashSet<IElementViewModel>();

        private SystemDiagramDocument SystemDiagramDocument
        {
            get
            {
                // Returns null once the host is disposed, or when the diagram document is not
                // bound, and so do every getter and sync path built on it.
                IDocumentManager documentManager = (Host != null && !Host.IsDisposed) ? Host.GetSharedExportedValue<IDocumentManager>() : null;
                return documentManager?.GetAlreadyBoundDocument(SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy) as SystemDiagramDocument;
            }
        }

        private SystemDiagramEditControl SystemDiagramEditControl
        {
            get
            {
                return SystemDiagramDocument?.SystemDiagramEditControl;
            }
        }

        private DesignerEditControl SystemDiagramDesigner
        {
            get
            {
                DesignerEditControl designer = null;
                var systemDiagramEditControl = SystemDiagramEditControl;
                if (systemDiagramEditControl != null)
                {
                    designer = systemDiagramEditControl.Designer;
                }
                return designer;
            }
        }

        private SelectionToolViewModel SelectionTool
        {
            get
            {
                SelectionToolViewModel selectionTool = null;
                if (SystemDiagramDesigner != null)
                {
                    selectionTool = SystemDiagramDesigner.ViewModel.FindTool<SelectionToolViewModel>();
                }
                return selectionTool;
            }
        }

        private void OnSystemDiagramSelectionChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            // in-memory indication that we are responding to an update from the model
            if (_syncSelectionFromTableView && _syncSelectionFromTableCount > 0)
            {
                _syncSelectionFromTableView = false;
                _syncSelectionFromTableCount = 0;
            }

            if (_syncSelectionFromTableCount == 0)
            {
                var eventData = e as SelectionGroupChangedEventArgs;
                if (eventData != null)
                {
                    // Set while the table selection is rewritten from the diagram, so that
                    // OnSelectionChanged does not push the same selection back to the diagram.
                    _syncSelectionFromDiagramView = true;
                    if (eventData.SelectedItems.Any())
                    {
                        var newSelection = eventData.SelectedItems.OfType<IElementViewModel>().ToArray();
                        // The table is only reselected when the diagram selection differs from the
                        // one last mirrored. For example, with {A,B} stored and {B,A} arriving,
                        // the counts match (2) and the intersection is 2, so nothing is done.
                        if (_lastSelectedDiagramViewElements.Count != newSelection.Length ||
                            _lastSelectedDiagramViewElements.Intersect(newSelection).Count() != _lastSelectedDiagramViewElements.Count)
                        {
                            var selectedSystemModelContentItems = new HashSet<ISystemModelContent>(eventData.SelectedItems.OfType<IProvideSystemDocumentContent>()
                                .Select(i => i.SystemModelContent));

                            // There can be multiple rows for a device (namely channels).
                            var indices = DataSource.OfType<SystemDocumentSctRowContent>()
                                .FindItems(r => selectedSystemModelContentItems.Contains(r.SystemModelContent))
                                .Select(i => i.Key);
                            this.SelectIndicesOnly(indices, ShiftSelectChoice.None);
                            _lastSelectedDiagramViewElements.Clear();
                            _lastSelectedDiagramViewElements.AddRange(newSelection);
                        }
                    }
                    else
                    {
                        _lastSelectedDiagramViewElements.Clear();
                        // ClearSelection is skipped when nothing is selected, which avoids a
                        // selection-changed round trip for no change.
                        if (SelectedRowRanges.Any())
                        {
                            this.ClearSelection();
                        }
                    }

                    _syncSelectionFromDiagramView = false;
                }
            }
        }
        #endregion

        private static void SetMatchStateIcon(SystemDocumentSctRowViewModel rowViewModel)
        {
            var model = rowViewModel.Content;
            // The match state icon is set only when the cell holds a match state value. Otherwise
            // the previous icon is left in place.
            if (model != null && rowViewModel.RowContent.GetValue(HardwareSctColumnDefinitions.HardwareMatchStateColumn) is HardwareMatchStates)
            {
                rowViewModel.MatchStateIcon = HardwareSctColumnPropertyProvider.CalculateMatchStateIcon(model);
            }
        }
    }
}
