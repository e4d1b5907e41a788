using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Interaction logic for ComponentDocumentEditControl.xaml
    /// </summary>
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof(StackPanel))]
    public partial class ComponentDocumentEditControl : IDisplayContentProvider
    {
        /// <summary>
        /// The UniqueID for the ComponentEditorDocument.
        /// </summary>
        public const string UniqueId = @"NI.ComponentEditor.ComponentDocumentEditor";

        /// <summary>
        /// Type identifier of this edit control.
        /// </summary>
        public const string ComponentDocumentEditControlIdentifier = @"NationalInstruments.MocCommon.Components.Design.ComponentDocumentEditControl";
        /// <summary>
        /// Tag value marking TextBlocks that the highlight search must skip even though they sit on
        /// a matching row.
        /// </summary>
        private const string TagIgnoreWhenParsingVisualTree = "IgnoreWhenParsingVisualTree";

        private StackPanel _findReplaceControlHost;
        public const string PaletteIdentifier = "ComponentEditor";

        /// <summary>
        /// Clipboard format registered for component content.
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + ComponentDocument.PaletteName,
            LocalizedStrings.ComponentDocumentEditControl_ComponentClipboardFormatDisplayName);

        /// <summary>
        /// Initialize the ComponentEditorDocumentEditControl.
        /// </summary>
        public ComponentDocumentEditControl()
        {
            InitializeComponent();

            AddSelectionChangedHandler(this, HandleSelectionChanged);
        }

        /// <summary>Gets or sets the DependencyProperty for <see cref="ConfigurationSectionCollapsed" /></summary>
        public static readonly DependencyProperty ConfigurationSectionCollapsedProperty = DependencyProperty.Register(
            "ConfigurationSectionCollapsed", typeof(bool), typeof(ComponentDocumentEditControl), new PropertyMetadata(false));

        /// <summary>
        /// The configuration section is collapsed if true and expanded if false.
        /// </summary>
        public bool ConfigurationSectionCollapsed
        {
            get { return (bool)GetValue(ConfigurationSectionCollapsedProperty); }
            set { SetValue(ConfigurationSectionCollapsedProperty, value); }
        }

        /// <summary>
        /// Gets the designer.
        /// </summary>
        /// <value>Returns the designer.</value>
        public override DesignerEditControl Designer
        {
            get { return _designer; }
        }

        /// <summary>
        /// Gets whether this view can print. This is always false for the Component Document Edit Control.
        /// </summary>
        public override bool CanPrint
        {
            // Printing is never offered for this editor.
            get { return false; }
        }

        /// <summary>
        /// Gets the viewModel.
        /// </summary>
        /// <value>The viewModel.</value>
        public new ComponentEditorViewModel ViewModel
        {
            get { return (ComponentEditorViewModel)base.ViewModel; }
        }

        /// <summary>Handles the loaded event of the window.</summary>
        /// <exception cref="InvalidOperationException">DocumentEditor DataContext does not contain a ComponentEnvoy</exception>
        protected override void Initialize()
        {
            base.Initialize();
            // The control's data context must be set before child panels are bound, since the XAML
            // binds Configurations against it.
            DataContext = ViewModel;

            ComponentRootViewModel rootModel = ViewModel.ComponentRootViewModel;
            var viewModel = ViewModel.ComponentViewModel;
            // The toolbar view model is initialized with the concrete toolbar control before any
            // view binding below.
            viewModel.ComponentSctToolBarViewModel.Initialize(_sctToolBar);

            //Initialize rootPanel with visual model after its loaded.
            ViewModelBase.SetViewModel(_designer.EditPanel, rootModel);
            // The model element is attached to the edit panel before BindToView so the view model
            // binds against a panel that already knows its model.
            NationalInstruments.Design.DesignerNodeProperties.SetModelElement(_designer.EditPanel, (Element)rootModel.Model);
            rootModel.BindToView(_designer.EditPanel);

            //Hope that in the future the two DataContexts do not consolidate
            _designerRootBorder.DataContext = rootModel;

            ViewModelBase.SetViewModel(_componentDefinitionPanel, viewModel);
            NationalInstruments.Design.DesignerNodeProperties.SetModelElement(_componentDefinitionPanel, (Element)viewModel.Model);
            viewModel.BindToView(_componentDefinitionPanel);
            _componentDefinitionPanel.DataContext = viewModel;

            // With multiple configurations disabled the whole configuration section is hidden,
            // though its list is still bound and still expands on change.
            if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                _configurationSection.Visibility = Visibility.Collapsed;
            }

            //Hope that in the future the two DataContexts do not consolidate
            _sct.DataContext = ViewModel.ComponentViewModel.ComponentSourceTableViewModel;
            // Messages that already exist are reflected into the data source right after the table
            // gets its data context, so they appear on first display.
            ViewModel.ComponentViewModel.ComponentSourceTableViewModel.ComponentItemDataSource.ReflectExistingMessages();
            ((INotifyCollectionChanged)_configurationList.Items).CollectionChanged += ExpandConfigurationSectionOnConfigurationListChange;

            _designer.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            _designer.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            //Temporarily disabling zooming until we have a better story for it
            ZoomEnabled = false;
        }

        /// <summary>
        /// Captures the find/replace control host after the template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The host is captured here because OnActivate adds the find and replace control into
            // it.
            _findReplaceControlHost = PART_FindReplaceControlHost;
        }

        /// <summary>
        ///     Called when the document becomes active.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            // Selection is renotified on activation so views observing the table selection catch
            // up with this document.
            ViewModel.ComponentViewModel?.ComponentSourceTableViewModel.NotifySelectionChanged();
            EditSite.AddFindReplaceControlToContainer(_findReplaceControlHost);
        }

        /// <summary>
        /// Returns a new instance of the default tool
        /// </summary>
        /// <returns><see cref="AutoToolViewModel"/></returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return new AutoToolViewModel(new Collection<IDesignerToolViewModel>
                                             {
                                                 new TextToolViewModel(),
                                                 new SelectionToolViewModel()
                                             });
        }

        /// <summary>
        /// Displays the given error message if the given Drop location is not valid.
        /// </summary>
        /// <param name="dataObject">The dragged data.</param>
        /// <returns>Displays the given error message if the given Drop location is not valid.</returns>
        public override string GetDragOverErrorMessage(IDataObject dataObject)
        {
            string errorMessage = base.GetDragOverErrorMessage(dataObject);

            // The base message wins; the generic cannot-be-placed message is used only when the
            // base returns null or empty.
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.ComponentDocument_ItemCannotBePlaced,
                    Document.DocumentTypeName);
            }

            return errorMessage;
        }

        /// <summary>Creates the right-click menu.</summary>
        /// <param name="context">The context why which the menu has been created.</param>
        /// <param name="sourceVisual">Visual directly under the mouse's right click</param>
        /// <remarks>Note that the menu creation must be quick.</remarks>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            var viewModel = ViewModel.ComponentViewModel.ComponentSourceTableViewModel;
            var selectedViewModels = viewModel.SelectedViewModels;
            // The flags are computed once from the current selection; type and namespace checks
            // also require exactly one selected row.
            var hasNoSelection = !selectedViewModels.Any();
            var hasOneSelection = selectedViewModels.HasExactly(1);
            // Types are recognised by the model definition type name string, so a rename of that
            // type definition would stop this match.
            var isSelectionAllTypes = selectedViewModels.All(vm => vm.EnvoyForRow.ModelDefinitionType.Equals("NationalInstruments.MocCommon.Modeling.TypeDefinition")) && hasOneSelection;
            var isSelectionAllNamespaces = selectedViewModels.All(vm => vm is NamespaceRowViewModel) && hasOneSelection;
            var isSelectionNothingOrRootNamespace = hasNoSelection ||
                                              selectedViewModels.All(
                                                  vm =>
                                                  vm.EnvoyForRow.Equals(viewModel.ComponentItemDataSource.ComponentDefinition.RootNamespace));

            if (hasOneSelection)
            {
                context.Add(ComponentContextMenuCommands.ShowInFileExplorerCommand);
                context.Add(ComponentContextMenuCommands.RenameRowContentCommand);
            }

            // Namespaces, the root namespace or an empty selection accept new content; any other
            // selection gets open and duplicate commands instead.
            if (isSelectionAllNamespaces || isSelectionNothingOrRootNamespace)
            {
                context.Add(ComponentContextMenuCommands.AddNewMenu);
                ComponentContextMenuCommands.AddNewFileCommands(context, ViewModel.ComponentViewModel, ComponentContextMenuCommands.AddNewMenu);
                context.Add(ComponentContextMenuCommands.ImportFileCommand);
                context.Add(ComponentContextMenuCommands.AddNamespaceCommand);
            }
            else
            {
                context.Add(ComponentContextMenuCommands.OpenEditorCommand);
                // A single selected type is not offered duplication; other non-namespace
                // selections are.
                if (!isSelectionAllTypes)
                {
                    context.Add(ComponentContextMenuCommands.DuplicateComponentContentCommand);
                }
            }

            // The root namespace and an empty selection can never be excluded or deleted.
            if (!isSelectionNothingOrRootNamespace)
            {
                context.Add(ComponentContextMenuCommands.ExcludeFromProjectCommand);
                context.Add(ComponentContextMenuCommands.DeleteComponentContentCommand);
            }

            // Separators are added last with fixed weights between 0.1 and 0.5 so the menu groups
            // commands by weight wherever they were added.
            AddContextMenuSeparators(context);
        }

        private static void AddContextMenuSeparators(ICommandPresentationContext context)
        {
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.1 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.2 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.3 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.4 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.5 });
        }

        /// <summary>
        /// Gets array of <see cref="Element"/> instances, containing its contents. This property is normally used for Find in Editors and Pane.
        /// </summary>
        public IEnumerable<Element> ContentsInDisplayOrder
        {
            get { return CollectChildrenInDisplayOrder(); }
        }

        /// <summary>
        /// Collects the children in the order that they appear in the editor.
        /// </summary>
        /// <returns>All the children Envoys in the order that they appear in the editor.</returns>
        private IEnumerable<Element> CollectChildrenInDisplayOrder()
        {
            // Order follows UnderlyingRows, and only ComponentItemRowContent rows contribute, so
            // other row kinds never appear in find results.
            return ViewModel.ComponentViewModel.ComponentSourceTableViewModel.ComponentItemDataSource.UnderlyingRows.OfType<ComponentItemRowContent>().Select(componentRow => componentRow.EnvoyForRow);
        }

        /// <summary>
        /// Event handler for when a ListViewItem is loaded
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">EventArgs associated with Loaded event</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            ElementViewModel viewModel = GetViewModelFromSender(sender);
            if (viewModel != null)
            {
                var view = VisualTreeWalker.FindSelfOrAncestorOfType<ListViewItem>(PlatformVisual.CastToVisual(sender));
                if (view != null)
                {
                    viewModel.BindToView(view);
                }
            }
        }

        /// <summary>
        /// Event handler for when a ListViewItem is selected
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">EventArgs associated with the Selected event</param>
        private void HandleConfigurationSelected(object sender, RoutedEventArgs e)
        {
            ElementViewModel viewModel = GetViewModelFromSender(sender);
            // A null view model from a non-configuration item is passed on; the selection is made
            // only if a selection tool is found.
            var selectionTool = SelectionToolViewModel.GetSelectionTool(viewModel);
            if (selectionTool != null)
            {
                selectionTool.SelectItem(viewModel, true, DesignerSelectionMode.HardSelect);
            }
        }

        /// <summary>
        /// Event handler for when a ListViewItem is selected
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="e">EventArgs associated with ListViewItem selected</param>
        private void HandleSelectionChanged(object sender, RoutedEventArgs e)
        {
            SelectionGroupChangedEventArgs scge = e as SelectionGroupChangedEventArgs;
            if (scge != null)
            {
                SelectItem(scge.SelectedItems.FirstOrDefault() as ElementViewModel);
            }
        }

        /// <summary>
        /// Select the item in the UI
        /// </summary>
        /// <param name="item">selected item</param>
        private static void SelectItem(ElementViewModel item)
        {
            // Only configuration rows are bound to ListViewItem views, so selections of other
            // elements are ignored here.
            var lvi = item?.View.AsType<ListViewItem>();
            if (lvi != null)
            {
                lvi.IsSelected = true;
            }
        }

        /// <summary>
        /// Gets the <see cref="ElementViewModel"/> from a <see cref="PlatformVisual"/>'s DataContext.
        /// Returns null if the DataContext is not an instance of <see cref="ComponentConfigurationViewModel"/>.
        /// </summary>
        /// <param name="sender"><see cref="PlatformVisual"/> whose DataContext contains the ElementViewModel</param>
        /// <returns>The ElementViewModel from the <see cref="PlatformVisual"/>'s DataContext.</returns>
        private ElementViewModel GetViewModelFromSender(object sender)
        {
            PlatformVisual v = PlatformVisual.CastToVisual(sender);
            if (!v.IsEmpty)
            {
                // Only configuration view models are returned, so the Loaded and Selected handlers
                // ignore other data contexts.
                if (v.DataContext is ComponentConfigurationViewModel vm)
                {
                    return vm;
                }
            }
            return null;
        }

        /// <summary>
        /// Expand configuration section if more than 1 configuration item is added to the list
        /// </summary>
        private void ExpandConfigurationSectionOnConfigurationListChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the configuration list, whether an add, remove or reset, expands the
            // section so the change is visible.
            ConfigurationSectionCollapsed = false;
        }

        /// <inheritdoc/>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            if (!IsReadyToUse)
            {
                // Until the control is ready, the request is requeued on the dispatcher and
                // retried, and it keeps being requeued until IsReadyToUse becomes true.
                Dispatcher.BeginInvoke(
                    AsyncTaskPriority.WorkerHigh,
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => FindViewModelForModelElement(modelElement, options, findComplete));
                return;
            }

            // The async work is started and not awaited, so callers return at once and learn of
            // the result only through findComplete.
            AsyncHelpers.IgnoreAwait(FindViewModelForModelElementAsync(modelElement, options, findComplete), "FindViewModelForModelElement");
        }

        private async System.Threading.Tasks.Task FindViewModelForModelElementAsync(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // Get incoming Envoy for passed in element
            var incomingEnvoy = GetIncomingEnvoy(modelElement, options);
            // A plain Element that is not an Envoy can only be acted on through a LinkingMessage
            // in the options; without one the search ends silently and findComplete is not called.
            if (incomingEnvoy is null)
            {
                // if incoming Envoy does not come from Linking Message then we cannot act upon the passed in Element
                return;
            }

            // An envoy owned by a different target scope is not shown in this table, so the target
            // is switched first and the request is forwarded to the control that owns the envoy.
            if (incomingEnvoy.GetOwningTrueTargetScope() != ViewModel.ComponentDefinition.GetOwningTrueTargetScope())
            {
                // The switch must finish before the owning edit control is looked up, because that
                // control's view model is found or created against the newly selected target.
                await SwitchToEnvoyOwningTargetAsync(incomingEnvoy);
                // pass on to incomingEnvoy's DocumentEditControl if it owns it, otherwise will bubble up the hierarchy and eventually hit the right one
                GetIncomingEnvoyDocumentEditControl(incomingEnvoy)?.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }

            var sourceTableViewModel = ViewModel.ComponentViewModel.ComponentSourceTableViewModel;
            var rowViewModel = GetRowViewModelForEnvoy(sourceTableViewModel, incomingEnvoy);

            // Rows exist only for component entities, so an envoy with no row and no row for its
            // referencing envoy cannot be shown and the search ends here.
            if (rowViewModel is null)
            {
                return;
            }

            // Show is compared with true, so both false and an unset value skip expanding the
            // parent row.
            if (options.Show == true)
            {
                // Open parent folder; If parent is root namespace, do nothing.
                sourceTableViewModel.ExpandRow(sourceTableViewModel.GetGlobalRowIndex(rowViewModel));
            }

            // When the options carry an IMessage the referenced file is opened for editing instead
            // of selecting or highlighting in the table.
            var messages = options.QueryService<NationalInstruments.SourceModel.IMessage>().FirstOrDefault();
            if (messages != null)
            {
                if (incomingEnvoy.IsReferencedFileEnvoy())
                {
                    // The envoy is a referenced file, so open it directly
                    await incomingEnvoy.TryEditAsync();
                    findComplete?.Invoke(rowViewModel);
                }
                else
                {
                    // we are using an EnvoyForRow and need the ReferencedFileEnvoy so find it and try to open it
                    var referencedFileEnvoy = incomingEnvoy.GetSelfOwningReferencedFileEnvoy();
                    await referencedFileEnvoy.TryEditAsync();
                    // After the owning file is opened, the same request is handed to the edit site
                    // so the newly opened editor can locate the element.
                    EditSite.FindViewModelForModelElement(modelElement, options, findComplete);
                }
            }
            else
            {
                // Clearing comes before selecting, so with both options set only the found row
                // stays selected.
                if (options.ClearSelectionFirst)
                {
                    sourceTableViewModel.ClearSelection();
                }

                if (options.SelectItem)
                {
                    rowViewModel.IsSelected = true;
                }

                if (options.Highlight)
                {
                    // findComplete is called only from the highlight task when highlighting is
                    // requested, and directly otherwise, so it fires at most once per request.
                    await HighlightItemOnRowAsync(incomingEnvoy, rowViewModel, findComplete);
                }
                else
                {
                    findComplete?.Invoke(rowViewModel);
                }
            }
        }

        private async System.Threading.Tasks.Task SwitchToEnvoyOwningTargetAsync(Envoy incomingEnvoy)
        {
            // When no target selector command is registered, targetVm is null and no switch
            // happens; forwarding below still runs.
            var targetVm = EditSite.CommandContentManager.FindCommandSource(NationalInstruments.Restricted.Shell.TargetSelectorViewModel.SelectedTarget)?.CommandParameter.QueryService<NationalInstruments.Restricted.Shell.TargetSelectorViewModel>().FirstOrDefault();
            if (targetVm != null)
            {
                // The target is selected by the last segment of the owning scope envoy's name; the
                // second argument is passed through to SwitchTargetAsync unchanged.
                await targetVm.SwitchTargetAsync(incomingEnvoy.GetOwningTrueTargetScope().Envoy.Name.Last, true);
            }
        }

        /// <summary>
        /// Gets the appropriate <see cref="DocumentEditControl"/> if it is the Document that owns the Incoming Envoy.
        /// </summary>
        /// <param name="incomingEnvoy">The incoming <see cref="Envoy"/>.</param>
        /// <returns><see cref="DocumentEditControl"/> instance that owns the incoming envoy or null.</returns>
        private DocumentEditControl GetIncomingEnvoyDocumentEditControl(Envoy incomingEnvoy)
        {
            if (incomingEnvoy is null)
            {
                Log.ReportErrorInternal(2506508312, "incomingEnvoy is null!");
            }
            var targetOwnerDefinition = (ComponentDefinition)ComponentElementExtensions.GetOwningComponentDefinitionEnvoy(incomingEnvoy)?.ReferenceDefinition;
            if (targetOwnerDefinition != null)
            {
                if (ViewModel == null)
                {
                    Log.ReportErrorInternal(511328473, "ViewModel is null!");
                }
                return ((ComponentViewModel)ViewModel?.Designer.FindOrCreateViewModelForModel(ViewModel?.ComponentRootViewModel, targetOwnerDefinition))?.ComponentSourceTableViewModel.ComponentDocumentEditControl;
            }

            return null;
        }

        /// <summary>
        /// Extracts incoming Envoy for the passed in Element
        /// </summary>
        /// <param name="element">Element to extract Envoy from</param>
        /// <param name="options">FindViewModelOptions which may contain a LinkingMessage</param>
        /// <returns>Envoy for passed in Element or null</returns>
        private Envoy GetIncomingEnvoy(Element element, FindViewModelOptions options)
        {
            if (element is Envoy envoy)
            {
                return envoy;
            }

            var incomingEnvoy = GetIncomingEnvoyFromLinkingMessage(options);
            return incomingEnvoy;
        }

        /// <summary>
        /// Returns the Row with the incomingEnvoy or its direct parent.
        /// This is needed because File Partials are not shown because we only show the Component Entities
        /// </summary>
        /// <param name="viewModel">ComponentSourceTableViewModel</param>
        /// <param name="envoy">incomingEnvoy</param>
        /// <returns>incomingEnvoy's SourceTableRowViewModel or its direct parent's SourceTableRowViewModel</returns>
        private ComponentSourceTableRowViewModel GetRowViewModelForEnvoy(ComponentSourceTableViewModel viewModel, Envoy envoy)
        {
            var rowViewModel = viewModel.GetRowViewModelForEnvoy(envoy);
            if (rowViewModel is null)
            {
                // File partials are not shown as rows, so a miss falls back to the referencing
                // envoy's row, which is the entity that holds the partial.
                return viewModel.GetRowViewModelForEnvoy(envoy.EnvoyManager.ReferencingEnvoy);
            }
            return rowViewModel;
        }

        /// <summary>
        /// Increase critical code flow robustness for docs opening successfully but not
        /// dirty check success, or other UI issues.
        /// </summary>
        /// <param name="incomingEnvoy">Originating envoy</param>
        /// <param name="rowViewModel">Envoy's viewModel</param>
        /// <param name="findComplete">Highlight completion handler</param>
        private System.Threading.Tasks.Task HighlightItemOnRowAsync(Envoy incomingEnvoy, ComponentSourceTableRowViewModel rowViewModel, Action<IViewModel> findComplete)
        {
            var viewModel = rowViewModel.ComponentSourceTableViewModel;
            var dataSource = viewModel.ComponentItemDataSource;
            var previouslyFocusedElement = Keyboard.FocusedElement;

            // Place logical focus in target cell so it plays a key role in GetVisualForEnvoy(...)
            // which is use to provide UI focus
            int rowIndex = GetRowIndexForHighlight(rowViewModel);
            int columnIndex = GetColumnIndexForHighlight(dataSource);

            // The column is chosen before focus is set so the target cell holds the row's name;
            // GetVisualForEnvoy later relies on this logical focus to locate the row's text on
            // screen.
            viewModel.AllGroups.First().SetKeyboardFocus(rowIndex, columnIndex);

            // Ensures that grid's keyboard selection is cleared after setting its logical focus above.
            // Otherwise, keyboard selection will be 1-deep out-of-sync with logical focus (see WD #63384)
            Keyboard.ClearFocus();

            // This code can be called during componentEditor load,
            // so the highlight runs as a scheduled UI activity.

            return Host.GetSharedExportedValue<ScheduledActivityManager>()
            .RunUIActivityAsync("Highlight found ComponentSourceTableRowViewModel",
                () =>
                {
                    // This runs later as a scheduled UI activity, so the row may only now be
                    // realized; when no matching TextBlock is found, nothing flashes and
                    // findComplete is never invoked.
                    var textBlock = GetVisualForEnvoy(incomingEnvoy);

                    // Restore UI focus to this UI before flashing
                    Keyboard.Focus(previouslyFocusedElement);
                    if (textBlock != null)
                    {
                        // The envoy was in a row that was visible or that was made visible
                        // by auto-expanding parent rows. Focus has been put into the row
                        // and now we will cause focus to flash on the target row's text.
                        DesignerNodeHelpers.FlashFrameworkElement(textBlock, null);

                        findComplete?.Invoke(rowViewModel);
                    }
                });
        }

        /// <summary>
        /// Gets the TextBlock on the row corresponding to the incoming Envoy
        /// </summary>
        /// <remarks>
        /// This method only works when the Enum value type exists in the namespace
        /// owned by the RowViewModel for the incomingEnvoy.  This method needs updating
        /// when we support the Envoy for Namespace and Type (FilePartial).  Of course,
        /// This method does not work for other Envoy types.
        /// </remarks>
        /// <param name="incomingEnvoy">incoming Envoy</param>
        /// <returns>TextBlock corresponding to the incoming Envoy</returns>
        private TextBlock GetVisualForEnvoy(Envoy incomingEnvoy)
        {
            // Only TextBlocks whose data context exposes a RowViewModel for exactly this envoy
            // match; those tagged with TagIgnoreWhenParsingVisualTree are skipped, and the first
            // match in visual tree order wins.
            return VisualTreeWalker.FindVisualChildren<TextBlock>(_sct).Where(textBlock =>
            {
                if (textBlock.DataContext is PropertyDescriptorDataContext pddc && (string)textBlock.Tag != TagIgnoreWhenParsingVisualTree)
                {
                    if (pddc["RowViewModel"] is ComponentSourceTableRowViewModel rowViewModel && rowViewModel.EnvoyForRow == incomingEnvoy)
                    {
                        return true;
                    }
                }
                return false;
            }).FirstOrDefault();
        }

        private static int GetRowIndexForHighlight(ComponentSourceTableRowViewModel rowViewModel)
        {
            return rowViewModel.GetTreebleRowIndex();
        }

        private static int GetColumnIndexForHighlight(ComponentItemDataSource dataSource)
        {
            // When the table is sorted by the component path column, that column sits first, so
            // the name cell is at index 1; otherwise the name is at index 0.
            return dataSource.PrimarySortDescription.ColumnDescriptor == dataSource.ComponentPathColumnDescriptor ? 1 : 0;
        }

        /// <summary>
        /// Gets the TargetEnvoy of the passed in <see cref="FindViewModelOptions"/>
        /// </summary>
        /// <param name="options"><see cref="FindViewModelOptions"/> that may contain a LinkingMessage</param>
        /// <returns>TargetEnvoy of the passed in FindViewModelOptions</returns>
        private static Envoy GetIncomingEnvoyFromLinkingMessage(FindViewModelOptions options)
        {
            return options.QueryService<LinkingMessage>().FirstOrDefault()?.TargetEnvoy;
        }
    }

    /// <summary>
    /// Converter class that Sets the Text property to the string formated with number of configurations shown
    /// </summary>
    internal class ConfigurationCountToAmountShownConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converter for number of configurations to shown
        /// </summary>
        /// <param name="values">bindings passed down, assumed to be the ListViewItemCount, the CheckBoxValue, in that order</param>
        /// <param name="targetType">The target that the Text property should bind to</param>
        /// <param name="parameter">null</param>
        /// <param name="culture">The CultureInfo</param>
        /// <returns>Formated string for ConfigurationsShown</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listViewItemCount = values[0] as System.Collections.Generic.IList<ComponentConfigurationViewModel>;
            var checkBoxIsChecked = values[1] as bool?;

            // During binding setup the ItemsSource may not yet be a list of configurations, or the
            // flag may be unset; the text is then empty instead of throwing.
            if (listViewItemCount != null && checkBoxIsChecked.HasValue)
            {
                // When the section is collapsed one configuration is reported as shown, otherwise
                // all; with 3 configurations the text gets 1 and 3 when collapsed, 3 and 3 when
                // expanded.
                int numberOfConfigurationsShown = checkBoxIsChecked.Value ? 1 : listViewItemCount.Count;
                return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentEditor_ConfigurationSectinonExpandCollapaseDetailText, numberOfConfigurationsShown, listViewItemCount.Count);
            }
            return string.Empty;
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">the value</param>
        /// <param name="targetTypes">the targettypes</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>Never returns.</returns>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Appends '.'
    /// </summary>
    [ValueConversion(typeof(int), typeof(string))]
    internal class AlternationIndexToPrefixConverter : IValueConverter
    {
        /// <summary>
        /// Converter
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targetType</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <returns>'.'</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything but an int yields null so the prefix is left blank rather than failing.
            if (!(value is int))
            {
                return null;
            }

            // AlternationIndex is zero based and AlternationCount equals the item count, so each
            // item gets a unique index; index 0 shows as "1.", index 2 as "3.".
            return string.Format(CultureInfo.CurrentCulture, "{0}.", (int)value + 1);
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">targettype</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">culture</param>
        /// <exception cref="NotSupportedException">Always thrown.</exception>
        /// <returns>Never returns.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
