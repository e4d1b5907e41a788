/*
 * Hosts the editing UI for a component document: a designer panel, a component definition panel, a
 * configuration list and the component source table, all bound to the ComponentEditorViewModel
 * that Initialize sets as data context. It builds the source table's context menu from the rows
 * currently selected there, and keeps configuration list items and designer selection in step
 * through routed selection events. Navigation requests enter through FindViewModelForModelElement,
 * which waits until the control is ready and then resolves an envoy. If the envoy belongs to
 * another target, it switches target and hands the request to that document's edit control.
 * Otherwise it finds, expands, selects and optionally flashes the matching row. OnApplyTemplate
 * must run before OnActivate, because it caches the find/replace host that activation uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Linking;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Control that houses the editing components of a ComponentDocument
    /// </summary>
    [TemplatePart(Name = "PART_designer", Type = typeof(DesignerEditControl))]
    [TemplatePart(Name = "PART_FindReplaceControlHost", Type = typeof(StackPanel))]
    public partial class ComponentDocumentEditControl : DocumentEditControl, IDisplayContentProvider
    {
        /// <summary>
        /// DependencyProperty that specifies if the configuration section is collapsed. This DependencyProperty is exposed to the settings file as an owner type.
        /// </summary>
        public static readonly DependencyProperty ConfigurationSectionCollapsedProperty = DependencyProperty.Register("ConfigurationSectionCollapsed", typeof(bool), typeof(ComponentDocumentEditControl), new PropertyMetadata(false));

        /// <summary>
        /// Unique Id of the Component Document Editor
        /// </summary>
        public const string UniqueId = "NI.ComponentEditor.ComponentDocumentEditor";

        /// <summary>
        /// Clipboard format for components in the clipboard
        /// </summary>
        public static readonly string ClipboardDataFormat = ClipboardFormatHelper.RegisterClipboardFormat(
            NationalInstruments.Core.DragDrop.NIDataFormatPrefix + ComponentDocument.PaletteName,
            LocalizedStrings.ComponentDocumentEditControl_ComponentClipboardFormatDisplayName);

        /// <summary>
        /// The identifier for this edit control, used by UI Event Monitor.
        /// </summary>
        public const string ComponentDocumentEditControlIdentifier = "NationalInstruments.ComponentEditor.Design.ComponentDocumentEditControl";

        /// <summary>
        /// Tag to specify that the TextBlock can be ignored when Parsing VisualTree.
        /// This is needed because the model name has been converted to TextBlock which is causing parsing of the VisualTree to find the wrong TextBlock.
        /// </summary>
        private const string TagIgnoreWhenParsingVisualTree = "IgnoreWhenParsingVisualTree";

        /// <summary>
        /// Set from the template part in OnApplyTemplate and passed to the find/replace extension
        /// on every activation; it is null until the template has been applied.
        /// </summary>
        private StackPanel _findReplaceControlHost;

        /// <summary>
        /// The identifier for this palette used by the document.
        /// </summary>
        public const string PaletteIdentifier = "ComponentEditor";

        /// <summary>
        /// Initializes a new instance of the ComponentDocumentEditControl class.
        /// </summary>
        public ComponentDocumentEditControl()
        {
            InitializeComponent();

            // Routed selection events raised under this control reach HandleSelectionChanged,
            // which mirrors the first selected view model onto its list item.
            AddSelectionChangedHandler(this, this.HandleSelectionChanged);
        }

        /// <summary>
        /// Gets the value of the ConfigurationSectionCollapsedProperty DependencyProperty.
        /// Specifies if the configuration section is collapsed.
        /// </summary>
        public bool ConfigurationSectionCollapsed
        {
            get
            {
                return (bool)GetValue(ConfigurationSectionCollapsedProperty);
            }
            set
            {
                SetValue(ConfigurationSectionCollapsedProperty, value);
            }
        }

        /// <inheritdoc />
        public override DesignerEditControl Designer
        {
            get
            {
                return _designer;
            }
        }

        /// <inheritdoc />
        public override bool CanPrint
        {
            get
            {
                // Printing is turned off for this editor, whatever the base class supports.
                return false;
            }
        }

        /// <summary>
        /// Gets the ViewModel associated with this View.
        /// </summary>
        public new ComponentEditorViewModel ViewModel
        {
            get
            {
                // The cast throws InvalidCastException if the base view model is not a
                // ComponentEditorViewModel.
                return (ComponentEditorViewModel)base.ViewModel;
            }
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();
            // Bindings in this control resolve against the editor view model; the two panels below
            // get narrower data contexts.
            DataContext = ViewModel;
            var componentEditorViewModel = ViewModel.ComponentRootViewModel;
            var componentViewModel = ViewModel.ComponentViewModel;

            // Replicate the binding between DesignerEditControl and ComponentRootViewModel
            ComponentRootViewModel.SetViewModel(Designer.EditPanel, componentEditorViewModel);
            DesignerNodeProperties.SetModelElement(Designer.EditPanel, componentEditorViewModel.Model);
            // Binding the view model to the edit panel gives it a View. Code such as SelectItem
            // reaches the visual through that View.
            componentEditorViewModel.BindToView(Designer.EditPanel);
            _designerRootBorder.DataContext = componentEditorViewModel;

            // Replicate binding to the ComponentViewModel.
            ComponentViewModel.SetViewModel(_componentDefinitionPanel, componentViewModel);
            DesignerNodeProperties.SetModelElement(_componentDefinitionPanel, componentViewModel.Model);
            componentViewModel.BindToView(_componentDefinitionPanel);
            _componentDefinitionPanel.DataContext = componentViewModel;

            // Hide the configuration section unless multiple configurations are enabled
            if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                // With the toggle off, the section stays hidden. The collection-changed handler
                // below is still attached, so only the ConfigurationSectionCollapsed flag changes.
                _configurationSection.Visibility = Visibility.Collapsed;
            }

            _sct.DataContext = ViewModel.ComponentViewModel.ComponentSourceTableViewModel;
            ViewModel.ComponentViewModel.ComponentSourceTableViewModel.ComponentItemDataSource.ReflectExistingMessages();
            // Any add, remove or reset in the configuration list sets
            // ConfigurationSectionCollapsed to false, so a change to the list always expands the
            // section.
            _configurationList.Items.CollectionChanged += ExpandConfigurationSectionOnConfigurationListChange;

            // Hide the Scroll Viewer scroll bar that was pushed into a popup in order to track our Horizontal Offset.
            _designer.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            _designer.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;

            // Disable zooming.
            ZoomEnabled = false;
        }

        /// <inheritdoc />
        public override void CompletePendingOperations(bool cancel)
        {
            // If the focus is currently under this Editor and we are not cancelling the operation, then reset the focus.
            if (!cancel && KeyboardHelpers.IsFocusUnder(this))
            {
                // The focus reset happens before the base call, so anything the focus change
                // triggers runs before the base completes its pending operations. When cancelling,
                // focus is left where it is.
                KeyboardHelpers.ResetFocus();
            }

            base.CompletePendingOperations(cancel);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Cached here because OnActivate needs the host every time the editor is activated.
            _findReplaceControlHost = PART_FindReplaceControlHost;
        }

        /// <inheritdoc />
        protected override void OnActivate()
        {
            base.OnActivate();
            // The null-conditional guards only ComponentViewModel; ComponentSourceTableViewModel
            // is dereferenced directly. The selection notification is raised again on each
            // activation.
            ViewModel.ComponentViewModel?.ComponentSourceTableViewModel.NotifySelectionChanged();

            FindReplaceControlProviderExtension.AddFindReplaceControlToContainer(EditSite, _findReplaceControlHost);
        }

        /// <inheritdoc/>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            // The default tool combines a text tool and a selection tool in that order.
            return new AutoToolViewModel(new Collection<IDesignerToolViewModel> { new TextToolViewModel(), new SelectionToolViewModel() });
        }

        /// <inheritdoc/>
        public override string GetDragOverErrorMessage(IDataObject dataObject)
        {
            // The base message takes precedence. The generic "cannot be placed" text, filled in
            // with the document type name, is used only when the base returns null or empty.
            string errorMessage = base.GetDragOverErrorMessage(dataObject);
            if (string.IsNullOrEmpty(errorMessage))
            {
                errorMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentDocument_ItemCannotBePlaced, Document.DocumentTypeName);
            }

            return errorMessage;
        }

        /// <inheritdoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // Worked cases. With nothing selected, isRootNamespace is true, so the menu shows only
            // Add New, Import and Add Namespace. With one non-root namespace row, it adds Show In
            // Explorer, Rename, the add commands, Exclude and Delete. With two file rows, it shows
            // Open Editor, Duplicate, Exclude and Delete.
            ComponentSourceTableViewModel componentSourceTableViewModel = this.ViewModel.ComponentViewModel.ComponentSourceTableViewModel;

            IEnumerable<ComponentSourceTableRowViewModel> selectedRows = componentSourceTableViewModel.SelectedViewModels;

            bool areRowsEmpty = !selectedRows.Any();
            bool areThereExactlyOneRow = selectedRows.HasExactly(1);

            // All returns true on an empty selection, so isSingleTypeDefinition also needs the
            // exactly-one check.
            bool isTypeDefinition = selectedRows.All(vm => vm.EnvoyForRow.ModelDefinitionType.Equals((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"));
            bool isSingleTypeDefinition = isTypeDefinition && areThereExactlyOneRow;

            // True only when exactly one row is selected and that row is a NamespaceRowViewModel.
            bool doAllRowsAreNamespaces = selectedRows.All(vm => vm is NamespaceRowViewModel) && areThereExactlyOneRow;
            // True when nothing is selected, or when every selected row's envoy equals the
            // component definition's root namespace. In either case the exclude and delete
            // commands are left out.
            bool isRootNamespace = areRowsEmpty
                || selectedRows.All(vm =>
                    vm.EnvoyForRow.Equals(componentSourceTableViewModel.ComponentItemDataSource.ComponentDefinition.RootNamespace));

            if (areThereExactlyOneRow)
            {
                context.Add(ComponentContextMenuCommands.ShowInFileExplorerCommand);
                context.Add(ComponentContextMenuCommands.RenameRowContentCommand);
            }


            if (doAllRowsAreNamespaces || isRootNamespace)
            {
                context.Add(ComponentContextMenuCommands.AddNewMenu);
                ComponentContextMenuCommands.AddNewFileCommands(
                    context,
                    this.ViewModel.ComponentViewModel,
                    ComponentContextMenuCommands.AddNewMenu);

                context.Add(ComponentContextMenuCommands.ImportFileCommand);
                context.Add(ComponentContextMenuCommands.AddNamespaceCommand);
            }
            else
            {
                context.Add(ComponentContextMenuCommands.OpenEditorCommand);

                // A single type definition row gets no duplicate command; several rows, even all
                // of them type definitions, still do.
                if (!isSingleTypeDefinition)
                {
                    context.Add(ComponentContextMenuCommands.DuplicateComponentContentCommand);
                }
            }

            if (!isRootNamespace)
            {
                context.Add(ComponentContextMenuCommands.ExcludeFromProjectCommand);
                context.Add(ComponentContextMenuCommands.DeleteComponentContentCommand);
            }
            // Separators are added after the commands, whatever the selection.
            AddContextMenuSeparators(context);
        }

        private static void AddContextMenuSeparators(ICommandPresentationContext context)
        {
            // Five separators with weights 0.1 to 0.5 are added on every call; where they land
            // among the commands depends on the commands' own weights.
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.1 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.2 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.3 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.4 });
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.5 });
        }

        /// <inheritdoc/>
        public IEnumerable<Element> ContentsInDisplayOrder => CollectChildrenInDisplayOrder();

        private IEnumerable<Element> CollectChildrenInDisplayOrder()
        {
            // LINQ is deferred and the property calls this method on each get, so every
            // enumeration reads the table's current rows. Only ComponentItemRowContent rows yield
            // envoys, and they come out in the table's row order.
            return
                ViewModel.ComponentViewModel.ComponentSourceTableViewModel.ComponentItemDataSource.UnderlyingRows
                    .OfType<ComponentItemRowContent>()
                    .Select(componentRow => componentRow.EnvoyForRow);
        }

        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Only ComponentConfigurationViewModel data contexts produce an item. Binding it to
            // its enclosing ListViewItem lets SelectItem find that list item later through View.
            ElementViewModel item = GetViewModelFromSender(sender);
            if (item != null)
            {
                var treeViewItem = VisualTreeWalker.FindSelfOrAncestorOfType<ListViewItem>(PlatformVisual.CastToVisual(sender));
                if (treeViewItem != null)
                {
                    item.BindToView(treeViewItem);
                }
            }
        }

        private void HandleConfigurationSelected(object sender, RoutedEventArgs e)
        {
            ElementViewModel item = GetViewModelFromSender(sender);
            // The item may be null when the sender's data context is not a configuration. The tool
            // may also be missing, in which case nothing is selected.
            var tool = SelectionToolViewModel.GetSelectionTool(item);
            tool?.SelectItem(item, true, DesignerSelectionMode.HardSelect);
        }

        private void HandleSelectionChanged(object sender, RoutedEventArgs e)
        {
            var selectionGroupChangedEventArgs = e as SelectionGroupChangedEventArgs;
            if (selectionGroupChangedEventArgs != null)
            {
                // Only the first selected item is mirrored. Anything that is not an
                // ElementViewModel becomes null, and SelectItem ignores null.
                var linkingProject = selectionGroupChangedEventArgs.SelectedItems.FirstOrDefault() as ElementViewModel;
                SelectItem(linkingProject);
            }
        }

        private static void SelectItem(ElementViewModel item)
        {
            // Only view models whose View is a ListViewItem are selected, which covers those bound
            // in HandleLoaded; all others are ignored.
            var listItem = item?.View.AsType<ListViewItem>();
            if (listItem != null)
            {
                listItem.IsSelected = true;
            }
        }

        private ElementViewModel GetViewModelFromSender(object sender)
        {
            // Returns null for an empty visual or for any data context other than
            // ComponentConfigurationViewModel.
            var viewItem = PlatformVisual.CastToVisual(sender);
            if (!viewItem.IsEmpty)
            {
                var item = viewItem.DataContext as ComponentConfigurationViewModel;
                if (item != null)
                    return item;
            }

            return null;
        }

        private void ExpandConfigurationSectionOnConfigurationListChange(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.ConfigurationSectionCollapsed = false;
        }

        /// <inheritdoc/>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // The same call is reposted at user-input priority, and this repeats until
            // IsReadyToUse becomes true.
            if (!IsReadyToUse)
            {
                // Retry the Find Operation once we are ready to use.
                Dispatcher.BeginInvoke(
                    AsyncTaskPriority.UserInput,
                    PlatformDispatcher.AsyncOperationAlwaysValid,
                    () => FindViewModelForModelElement(modelElement, options, findComplete),
                    "FindViewModelForModelElement");

                return;
            }

            // The async work is not awaited, so this method returns before the row is found or
            // highlighted.
            AsyncHelpers.IgnoreAwait(FindViewModelForModelElementAsync(modelElement, options, findComplete));
        }

        private async Task FindViewModelForModelElementAsync(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            Envoy incomingEnvoy = GetIncomingEnvoy(modelElement, options);
            // With no envoy, the request ends without calling findComplete.
            if (incomingEnvoy == null)
            {
                return;
            }

            // When navigating to an element not in the owning target of this document, we switch those that target first.
            // Then we re-search and navigate from there. Note that the search operation may have changed the model that we use and require a new search.
            var owningTargetScope = incomingEnvoy.GetOwningTrueTargetScope();
            // Casting both sides to object makes this a reference comparison, bypassing any
            // overloaded equality.
            if ((object)owningTargetScope != (object)ViewModel.ComponentDefinition.GetOwningTrueTargetScope())
            {
                await SwitchToEnvoyOwningTargetAsync(incomingEnvoy);
                // If the other document's edit control cannot be resolved, the request ends here
                // and findComplete is never called.
                GetIncomingEnvoyDocumentEditControl(incomingEnvoy)?.FindViewModelForModelElement(modelElement, options, findComplete);
                return;
            }

            ComponentSourceTableViewModel sourceTableViewModel = ViewModel.ComponentViewModel.ComponentSourceTableViewModel;
            ComponentSourceTableRowViewModel rowViewModel = GetRowViewModelForEnvoy(sourceTableViewModel, incomingEnvoy);
            // No row for the envoy or its referencing envoy; findComplete is not invoked.
            if (rowViewModel == null)
            {
                return;
            }

            // We need to make the node visible
            if (options.Show)
            {
                // ExpandRow takes the row's global index, so the view model's row is translated
                // first.
                sourceTableViewModel.ExpandRow(sourceTableViewModel.GetGlobalRowIndex(rowViewModel));
            }

            if (options.ClearSelectionFirst)
            {
                // Clearing runs before the select step, so the newly selected row is the only one
                // left selected.
                sourceTableViewModel.ClearSelection();
            }

            if (options.SelectItem)
            {
                rowViewModel.IsSelected = true;
            }

            // Highlight the node if requested.
            if (options.Highlight)
            {
                // On the highlight path, findComplete runs only if a matching TextBlock is found.
                await HighlightItemOnRowAsync(incomingEnvoy, rowViewModel, findComplete);
            }
            else
            {
                findComplete.InvokeIfNotNull(rowViewModel);
            }
        }

        private async Task SwitchToEnvoyOwningTargetAsync(Envoy incomingEnvoy)
        {
            // Resolves the target selector through the SelectedTarget command source. If there is
            // no command source or service, no switch happens and the caller continues with the
            // current target.
            TargetSelectorViewModel selectedTargetService =
              EditSite.CommandContentManager.FindCommandSource(TargetSelectorViewModel.SelectedTarget, false)?.CommandParameter.
                  QueryService<TargetSelectorViewModel>().FirstOrDefault();

            if (selectedTargetService != null)
            {
                // The target is named by the last segment of the owning target scope's envoy name.
                await selectedTargetService.SwitchTargetAsync(
                    ((IQualifiedScopeService)incomingEnvoy.GetOwningTrueTargetScope()).Envoy.Name.Last,
                    true);
            }
        }


        private DocumentEditControl GetIncomingEnvoyDocumentEditControl(Envoy incomingEnvoy)
        {
            // Gives null when the owning component definition envoy has no reference definition;
            // the cast throws if that definition is another type.
            var newComponentDefinition = (ComponentDefinition)incomingEnvoy.GetOwningComponentDefinitionEnvoy().ReferenceDefinition;
            if (newComponentDefinition != null)
            {
                // Uses an existing view model for the definition, or creates one, under the
                // component root view model.
                var viewModel = (ComponentViewModel)ViewModel.Designer.FindOrCreateViewModelForModel(ViewModel.ComponentRootViewModel, newComponentDefinition);
                return viewModel?.ComponentSourceTableViewModel.ComponentDocumentEditControl;
            }

            return null;
        }

        private Envoy GetIncomingEnvoy(Element element, FindViewModelOptions options)
        {
            // A model element that is itself an envoy is used directly; otherwise the target envoy
            // of the first LinkingMessage in the options is used.
            return (element as Envoy) ?? GetIncomingEnvoyFromLinkingMessage(options);
        }

        private ComponentSourceTableRowViewModel GetRowViewModelForEnvoy(
            ComponentSourceTableViewModel viewModel,
            Envoy envoy)
        {
            ComponentSourceTableRowViewModel result = viewModel.GetRowViewModelForEnvoy(envoy);
            if (result == null)
            {
                // It is possible that we got a message that was in an element that is hidden from the table, 
                // so rather than give up, let's try again with the parent of the envoy (envoys are environments and can hold other envoys)

                result = viewModel.GetRowViewModelForEnvoy(((Definition)envoy.EnvoyManager).ReferencingEnvoy);
            }

            return result;
        }

        private Task HighlightItemOnRowAsync(
            Envoy incomingEnvoy,
            ComponentSourceTableRowViewModel rowViewModel,
            Action<IViewModel> findComplete)
        {
            ComponentSourceTableViewModel sourceTableViewModel = rowViewModel.ComponentSourceTableViewModel;
            ComponentItemDataSource dataSource = sourceTableViewModel.ComponentItemDataSource;

            // Focus is saved, moved to the row's cell and then cleared. The saved element is
            // restored inside the scheduled activity, after the visual lookup.
            var previouslyFocusedElement = Keyboard.FocusedElement;

            // Focus goes to the first group only. The row index comes from the tree position and
            // the column index from the current sort.
            sourceTableViewModel.AllGroups[0].SetKeyboardFocus(GetRowIndexForHighlight(rowViewModel), GetColumnIndexForHighlight(dataSource));
            Keyboard.ClearFocus();

            // The lookup and flash run in a scheduled UI activity, so they happen after this
            // method has already returned its task.
            return
                Host.GetSharedExportedValue<ScheduledActivityManager>()
                    .RunUIActivityAsync("Highlight found ComponentSourceTableRowViewModel", () =>
                    {
                        TextBlock textBlock = GetVisualForEnvoy(incomingEnvoy);
                        Keyboard.Focus(previouslyFocusedElement);
                        if (textBlock != null)
                        {
                            DesignerNodeHelpers.FlashFrameworkElement(textBlock, null);
                            findComplete.InvokeIfNotNull(rowViewModel);
                        }
                    });
        }

        private TextBlock GetVisualForEnvoy(Envoy incomingEnvoy)
        {
            // Walks every TextBlock under _sct and skips those tagged to be ignored. The first one
            // whose RowViewModel descriptor value has this envoy wins; if none matches, the result
            // is null.
            return VisualTreeWalker.FindVisualChildren<TextBlock>(_sct).FirstOrDefault(textBlock =>
            {
                var descriptor = textBlock.DataContext as PropertyDescriptorDataContext;
                if (descriptor != null && (string)textBlock.Tag != TagIgnoreWhenParsingVisualTree)
                {
                    var rowViewModel = descriptor["RowViewModel"] as ComponentSourceTableRowViewModel;

                    if (rowViewModel != null && rowViewModel.EnvoyForRow == incomingEnvoy)
                    {
                        return true;
                    }
                }

                return false;
            });
        }

        private static int GetRowIndexForHighlight(ComponentSourceTableRowViewModel rowViewModel)
        {
            // This initially gets the parent's LocalRowIndex.
            return rowViewModel.GetTreebleRowIndex();
        }

        private static int GetColumnIndexForHighlight(ComponentItemDataSource dataSource)
        {
            // This initially gives the ComponentPathString column.
            if (dataSource.PrimarySortDescription.ColumnDescriptor != ComponentItemDataSource.ComponentPathColumnDescriptor)
            {
                return 0;
            }

            return 1;
        }

        private static Envoy GetIncomingEnvoyFromLinkingMessage(FindViewModelOptions options)
        {
            // Returns null when the options carry no LinkingMessage.
            return options.QueryService<LinkingMessage>().FirstOrDefault()?.TargetEnvoy;
        }
    }
}
