/*
 * A WPF control that hosts the data pane tree and connects it to a DataPaneViewModel. The
 * constructor wires keyboard shortcuts and the context-menu handler. Initialize sets the view
 * model and clipboard command bindings, and OnApplyTemplate fetches the tree control and toolbar
 * from the template. The DataContext is the view model's root, which is rebuilt when the document
 * manager reports a new active project while the control is loaded. To highlight an item, the code
 * maps the item's ancestor chain to tree containers, then expands, scrolls and flashes the item
 * using short dispatcher delays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    public class DataPaneView : Control
    {
        /// <summary>
        /// Constant GUID for the treeview
        /// </summary>
        public const string WindowIdValue = "{5FF24AA0-3F64-4FDB-862B-D12100FB1E3D}";
        /// <summary>
        /// Set only by PlatformApplyTemplate from the template part "_dataTreeControl", so
        /// SelectedItem and GetTreeViewItemFromItem need the template applied first.
        /// </summary>
        private DataPaneTreeControl _dataDataPaneTreeControl;
        /// <summary>
        /// Keeps the document manager subscription at most one per load, because WPF can raise
        /// Loaded and Unloaded more than once for the same control.
        /// </summary>
        private bool _isLoaded;

        public DataPaneView()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // BuildCommand wraps the view model command so the parameter it receives carries this
            // view as a service.
            this.GetInputBindings().Add(new InputBinding(
                BuildCommand(DataPaneViewModel.DeleteCommand),
                new KeyGesture(Key.Delete)));

            // These are the default bindings for entering the view dialog
            // Technically you can only see the view dialog of this object since the tree can't be selected
            this.GetInputBindings().Add(new InputBinding(
                    BuildCommand(DataPaneViewModel.ViewCommand),
                    new KeyGesture(Key.Enter)));

            this.GetInputBindings().Add(new InputBinding(
                    BuildCommand(DataPaneViewModel.ViewCommand),
                    new KeyGesture(Key.Enter)));

            // Ctrl+Insert is added on top of whatever CommandHelpers.Add registers for Copy; the
            // handlers for Copy, Cut and Paste come from the command bindings added in
            // PlatformInitialize.
            CommandHelpers.Add(this.GetInputBindings(), DocumentCommands.Copy);
            this.GetInputBindings().Add(new InputBinding(
                        DocumentCommands.Copy,
                        new KeyGesture(Key.Insert, ModifierKeys.Control)));

            CommandHelpers.Add(this.GetInputBindings(), DocumentCommands.Cut);
            this.GetInputBindings().Add(new InputBinding(
                        DocumentCommands.Cut,
                        new KeyGesture(Key.Delete, ModifierKeys.Shift)));

            CommandHelpers.Add(this.GetInputBindings(), DocumentCommands.Paste);
            this.GetInputBindings().Add(new InputBinding(
                        DocumentCommands.Paste,
                        new KeyGesture(Key.Insert, ModifierKeys.Shift)));

            this.GetInputBindings().Add(new InputBinding(
                BuildCommand(DataPaneViewModel.RenameItemCommand),
                new KeyGesture(Key.F2)));

            ContextMenuSupport.AddCreateContextMenuHandler(this, HandleCreateContextMenu);
        }

        /// <summary>
        /// Must run before the control loads, because OnLoaded and Root read ViewModel; RefreshView
        /// then rebuilds the root and rebinds DataContext.
        /// </summary>
        public void Initialize(DataPaneViewModel viewModel)
        {
            PlatformInitialize(viewModel);
            RefreshView();
        }
        private void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            // The cast assumes the event raised through AddCreateContextMenuHandler always carries
            // CreateContextMenuRoutedEventArgs.
            var args = (CreateContextMenuRoutedEventArgs)e;

            // With nothing selected, the root's menu is used, so right-clicking empty space still
            // produces entries.
            foreach (var command in (SelectedItem ?? Root).ContextMenuItems)
            {
                // Attached before adding so that nested submenu commands also resolve this view as
                // their service.
                AttachServiceRecursively(command);
                args.Add(command);
            }
        }

        /// <summary>
        /// Walks a command tree depth first. A BaseCommandParameter gets this view attached, and an
        /// ItemsEnumerableCommandParameter has each child visited. A parameter that matches both
        /// tests gets both treatments.
        /// </summary>
        private void AttachServiceRecursively(ShellCommandInstance command)
        {
            if (command.CommandParameter is BaseCommandParameter parameter)
            {
                parameter.AttachService(this);
            }

            if ((command.CommandParameter is ItemsEnumerableCommandParameter itemsParam))
            {
                // The explicit element type casts each item, so a child that is not a
                // ShellCommandInstance throws InvalidCastException.
                foreach (ShellCommandInstance item in itemsParam.Items)
                {
                    AttachServiceRecursively(item);
                }
            }
        }
        /// <summary>
        /// When the command is already a ShellCommandInstance, its existing parameter P is nested
        /// as parameter.Parameter and that same instance is mutated and returned. Otherwise a new
        /// instance is created. Example: an instance holding P ends up holding
        /// BaseCommandParameter{Parameter = P}.
        /// </summary>
        private ShellCommandInstance BuildCommand(ICommandEx command)
        {
            var commandToBind = command as ShellCommandInstance;

            var parameter = new BaseCommandParameter(command);
            parameter.AttachService(this);

            if (commandToBind != null)
            {
                parameter.Parameter = commandToBind.CommandParameter;
                commandToBind.CommandParameter = parameter;
                return commandToBind;
            }

            return new ShellCommandInstance(command, parameter);
        }

        /// <summary>
        /// Reads through the template's tree control, while Root reads through ViewModel; each
        /// needs its own setup step done first.
        /// </summary>
        public DataPaneItemViewModel SelectedItem { get { return DataPaneTreeControl.SelectedItem; } }
        public DataPaneRootItemViewModel Root { get { return ViewModel.Root; } }

        internal DataPaneTreeControl DataPaneTreeControl => _dataDataPaneTreeControl;
        public DataPaneViewModel ViewModel { get; set; }
        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            if (_isLoaded == false)
            {
                _isLoaded = true;
                ViewModel.DocumentManager.PropertyChanged += OnProjectPropertyChanged;
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (_isLoaded)
            {
                _isLoaded = false;

                // Don't unsubscribe if the project is being disposed because it will do the unsubscribing for us.
                if (ViewModel.Host is not null && !ViewModel.Host.IsDisposed)
                {
                    ViewModel.DocumentManager.PropertyChanged -= OnProjectPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Registered with handledEventsToo in PlatformApplyTemplate, so clicks the tree already
        /// handled still move keyboard focus here and the Delete, Enter and F2 bindings can fire.
        /// </summary>
        private void SetFocus(object sender, MouseButtonEventArgs e)
        {
            if (IsKeyboardFocusWithin == false)
            {
                Focus();
            }
        }
        private void RefreshView()
        {
            // The rebuild must come before the DataContext assignment so bindings pick up the new
            // root rather than the old one.
            ViewModel.RebuildRoot();
            DataContext = Root;
        }

        private void OnProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an ActiveProject change rebuilds the tree; every other property notification is
            // ignored.
            if (e.PropertyName == nameof(ViewModel.DocumentManager.ActiveProject))
            {
                RefreshView();
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PlatformApplyTemplate();
        }

        /// <summary>
        /// Shows the data pane and highlights the item with the given identifier
        /// </summary>
        /// <param name="uniqueId">the identifier of the item</param>
        /// <param name="project">The project whose edit site shows the pane</param>
        public static async Task<bool> HighlightItemAsync(string uniqueId, Project project)
        {
            // Assigned only on the success path; both failure paths throw InvalidStateException
            // before the return reads it.
            DataPaneItemViewModel highlightedItem;
            var editSite = DocumentEditSite.GuessEditSite(project.Host);
            if (editSite != null)
            {
                var window = (DataPaneView)editSite.ShowToolWindow(StandardToolWindowIDs.DataPaneWindowID, true);
                // allow UI to catch up with any work it might need to do in response to making the tree control visible
                await Task.Delay(5);

                // Items whose envoy or pane info is missing yield null for Identifier, so a null
                // uniqueId would match the first such item.
                var itemToHighlight = window.Root
                    .GetAllDataUIItems(null)
                    .FirstOrDefault((item) =>
                    {
                        return item.DataEnvoy?.GetDataPaneItemInfo()?.Identifier == uniqueId;
                    });

                if (itemToHighlight != null)
                {
                    highlightedItem = await window.HighlightItemAsync(itemToHighlight);
                    // Selection is set only after the expand, scroll and flash sequence has
                    // completed.
                    itemToHighlight.IsSelected = true;
                }
                else
                {
                    // Flashes the whole pane as visible feedback before throwing for an unknown
                    // identifier.
                    DesignerNodeHelpers.FlashFrameworkElement(window, null);
                    throw new InvalidStateException("itemToHighlight is null");
                }
            }
            else
            {
                throw new InvalidStateException("editSite is null");
            }
            // The awaited result is the same instance as itemToHighlight, so this reports the
            // selection just set.
            return highlightedItem.IsSelected;
        }
        internal ShellToolBar ToolBar { get; private set; }

        /// <summary>
        /// Throws for a null view model. The handlers and bindings here are added once per call, so
        /// repeated calls add duplicates.
        /// </summary>
        private void PlatformInitialize(DataPaneViewModel viewModel)
        {
            Verifier.VerifyArgumentIsNotNull(viewModel, nameof(viewModel));
            ViewModel = viewModel;
            DataContext = ViewModel.Root;
            DefaultStyleKey = typeof(DataPaneView);
            MouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            PreviewMouseRightButtonDown += this.OnPreviewMouseRightButtonDown;

            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.Copy, ViewModel.OnCopy, ViewModel.CanCopy));
            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.Cut, ViewModel.OnCut, ViewModel.CanCut));
            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.Paste, ViewModel.OnPaste, ViewModel.CanPaste));
        }

        public void PlatformApplyTemplate()
        {
            // Missing parts yield null, which the null check at the end handles. A part of the
            // wrong type makes the cast throw.
            _dataDataPaneTreeControl = (DataPaneTreeControl)GetTemplateChild("_dataTreeControl");


            ToolBar = (ShellToolBar)GetTemplateChild("PART_ToolBar");
            // PopulateToolBar later casts ToolBar.ViewModel to this same generic type.
            new ShellToolBarViewModel<ToolBarContent>().Initialize(null, ToolBar);
            PopulateToolBar();

            OverlayHelp.SetProviderVisualId(this, OverlayHelpProviderVisualId.NavigationPane);
            OverlayHelp.SetTitle(this, NationalInstruments.PlatformFramework.Resources.LocalizedStrings.OverlayHelp_DefaultNavigationPaneTitle);
            OverlayHelp.SetId(this, "NI.OverlayHelp:NavigationPane");

            if (_dataDataPaneTreeControl != null)
            {
                // The true argument subscribes even to clicks already marked handled by the tree
                // items.
                _dataDataPaneTreeControl.AddHandler(MouseLeftButtonDownEvent, new MouseButtonEventHandler(SetFocus), true);
            }
        }

        private void PopulateToolBar()
        {
            ((ShellToolBarViewModel<ToolBarContent>)ToolBar.ViewModel).UpdateCommands(ViewModel.ToolBarContext);
        }

        /// <summary>
        /// Collects the chain from the item up to, but not including, the root, ordered top-down,
        /// then asks each level's generator for the next container. Example: root &gt; A &gt; B
        /// gives [A, B]; A's container comes from the TreeView, then B's comes from A. Returns null
        /// for a null item or whenever any level has no generated container.
        /// </summary>
        internal DataTreeViewItem GetTreeViewItemFromItem(DataPaneItemViewModel dataItem)
        {
            if (dataItem != null)
            {
                var ancestors = new List<DataPaneItemViewModel>();
                DataPaneItemViewModel ancestor;

                for (ancestor = dataItem; ancestor != null && !(ancestor is DataPaneRootItemViewModel); ancestor = ancestor.Parent as DataPaneItemViewModel)
                {
                    ancestors.Insert(0, ancestor);
                }

                // the first ancestor must be a root item on the tree control
                TreeViewItem item = (TreeViewItem)DataPaneTreeControl.TreeView.ItemContainerGenerator.ContainerFromItem(ancestors.First());
                if (item != null)
                {
                    ancestors.RemoveAt(0);

                    foreach (var a in ancestors)
                    {
                        // The null-conditional operator lets a missing container at any depth
                        // carry null through to the result.
                        item = (TreeViewItem)item?.ItemContainerGenerator.ContainerFromItem(a);
                    }

                    return item as DataTreeViewItem;
                }
            }
            return null;
        }

        /// <summary>
        /// A click that reaches the control clears the current selection and is consumed; with
        /// nothing selected the event continues normally.
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (SelectedItem != null)
            {
                DeselectCurrentItem();
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Walks up the visual tree from the element actually clicked, so clicks on text or
            // icons inside an item still find its TreeViewItem.
            TreeViewItem item = (mouseButtonEventArgs.OriginalSource as DependencyObject).FindAncestorOfType<TreeViewItem>();

            //If a tree view item is the orginal source, then select it, otherwise, deselect the current item
            if (item != null)
            {
                item.IsSelected = true;
            }
            else
            {
                DeselectCurrentItem();
            }
        }

        /// <summary>
        /// Clears both the view-model flag and the tree container's flag; the container step is
        /// skipped when no container is generated for the item.
        /// </summary>
        private void DeselectCurrentItem()
        {
            if (SelectedItem != null)
            {
                SelectedItem.IsSelected = false;

                var currentTreeItem = this.GetTreeViewItemFromItem(SelectedItem);

                if (currentTreeItem != null)
                {
                    currentTreeItem.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Expands the parent so the item's container can be generated, then finishes after 5 ms on
        /// the dispatcher. The task completes when the flash ends, or at once if no container is
        /// found.
        /// </summary>
        internal Task<DataPaneItemViewModel> HighlightItemAsync(DataPaneItemViewModel item)
        {
            var source = new TaskCompletionSource<DataPaneItemViewModel>();
            item.Parent.IsExpanded = true;
            PlatformSupport.PlatformBeginInvokeMilliseconds(
                Dispatcher,
                5,
                () => FinishHighlighting(item, () => source.SetResult(item)));
            return source.Task;
        }
        /// <summary>
        /// Without a container, completion is signalled immediately and no scrolling happens.
        /// Otherwise the item is scrolled into view, and after another 5 ms it is flashed, with
        /// highlightComplete passed as the flash's completion callback.
        /// </summary>
        private void FinishHighlighting(DataPaneItemViewModel item, Action highlightComplete)
        {
            var treeItem = this.GetTreeViewItemFromItem(item);
            if (treeItem == null)
            {
                highlightComplete();
                return;
            }
            treeItem.BringIntoView();
            PlatformSupport.PlatformBeginInvokeMilliseconds(
                Dispatcher,
                5,
                () => DesignerNodeHelpers.FlashFrameworkElement(treeItem, highlightComplete));
        }
    }
}
