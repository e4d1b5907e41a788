using System;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using System.Windows.Data;
using AdaptToTypeCommands = NationalInstruments.PanelCommon.Design.AdaptToTypeCommands;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View model for <see cref="NIListBoxModel"/>.
    /// </summary>
    public class NIListBoxViewModel : PanelControlViewModel
    {
        
        /// <summary>
        /// Listener on the view's SelectedIndices. It is replaced each time a view is set up, so
        /// only the most recently set up list box reports selection changes here.
        /// </summary>
        private DependencyPropertyListener _selectedIndicesListener;
        /// <summary>
        /// Set through the helper callback while view selection is being pushed to the model. It is
        /// passed to SetViewSelectedIndices so the resulting model Value change is not written back
        /// to the view.
        /// </summary>
        private bool _changingSelectedIndices;
        /// <summary>
        /// True while a view collection edit is being copied into the model. ModelPropertyChanged
        /// then skips rebuilding the view items for the ItemsSource change that this edit causes.
        /// </summary>
        private bool _viewIsChanging;

        /// <summary>
        /// Initializes a new <see cref="NIListBoxViewModel"/>
        /// </summary>
        /// <param name="model">The underlying model</param>
        public NIListBoxViewModel(NIListBoxModel model)
            : base(model)
        {}

        /// <summary>
        /// Gets the underlying <see cref="NIListBoxModel"/>
        /// </summary>
        public NIListBoxModel NIListBoxModel
        {
            get { return (NIListBoxModel)Model; }
        }

        /// <summary>
        /// Creates the NIListBox.
        /// </summary>
        /// <returns>The NIListBox.</returns>
        public override object CreateView()
        {
            var listBox = new NIListBox();
            SetupNewView(listBox);
            
            return listBox;
        }

        /// <summary>
        /// Binds the visual to this viewmodel
        /// </summary>
        /// <param name="view">view to bind</param>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            SetupNewView(view.Visual as NIListBox);
        }

        /// <summary>
        /// Applies all current model state to the given view
        /// </summary>
        /// <param name="listBox">The new view.</param>
        private void SetupNewView(NIListBox listBox)
        {
            if (listBox == null)
            {
                return;
            }
            // A null transaction makes SetListBoxItems rebuild the items from the model. That call
            // also attaches the CollectionChanged handler, which ListBoxOnCollectionChanged needs.
            SetListBoxItems(listBox, null);
            UpdateInteractionMode(listBox, NIListBoxModel.IsOrPartOfTypedef());

            // Selection changes made in the view are sent to the model through the helper, not
            // through a binding.
            _selectedIndicesListener = new DependencyPropertyListener(listBox, NIListBox.SelectedIndicesProperty);
            _selectedIndicesListener.Changed += (o, e) => ListBoxViewModelHelper.OnViewSelectedIndicesChanged(this, b => _changingSelectedIndices = b);

            listBox.IsKeyboardFocusWithinChanged += ListBoxOnIsKeyboardFocusWithinChanged;
            
            // Binds the grid's ScaleFactor to the editor's WindowZoom, so the rows scale with the
            // document zoom.
            listBox.SetBinding(VirtualizedGrid.ScaleFactorProperty, new Binding("WindowZoom")
            {
                Source = DocumentEditor
            });
        }

        /// <summary>
        /// The selection can point at rows past the end of ItemsSource. For example, with 3 items
        /// and selection {1, 4}, the selection becomes {1}. A scalar selection of 4 becomes -1.
        /// This runs only when focus leaves, the model is rooted, and a transaction may begin
        /// (no undo or redo is replaying one).
        /// </summary>
        private void ListBoxOnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // When losing focus, deselect the rows that are past the end of the list.
            if (!(bool)e.NewValue && 
                Model != null && 
                Model.Rooted && 
                Model.TransactionManager.ShouldBeginTransaction() != BeginTransactionState.NotAllowed)
            {
                // The UserInteraction purpose marks this trim as a user-interaction transaction.
                using (var transaction = TransactionManager.BeginTransaction("Deselect row past end of list",
                    TransactionPurpose.UserInteraction))
                {
                    // Deselect all rows past the end of the list.
                    if (NIListBoxModel.ValueType.IsArray())
                    {
                        // With an array value type the model Value is an int[] of selected
                        // indices; otherwise it is a single int, where -1 means no selection.
                        NIListBoxModel.Value = ((int[]) NIListBoxModel.Value)
                            .Where(i => i < NIListBoxModel.ItemsSource.Count()).ToArray();
                    }
                    else if ((int)NIListBoxModel.Value >= NIListBoxModel.ItemsSource.Count())
                    {
                        NIListBoxModel.Value = -1;
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Handles the run finished command for the view model
        /// </summary>
        /// <param name="runtimeVisual">The runtime view.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            // The runtime visual is cast straight to NIListBox. Any other runtime type throws
            // here.
            var runtimeListBox = (NIListBox)(FrameworkElement)runtimeVisual;

            // The runtime may have changed the items, so update the items on the model if it has to refresh.
            if (RuntimeAttachedProperties.GetNIListBoxItemsRefresh(runtimeListBox))
            {
                // Items are reloaded from the runtime only when the runtime set the refresh flag.
                // The flag is cleared afterwards, so the next run finish does not copy the items
                // again.
                NIListBoxModel.ClearItems();
                foreach (string item in runtimeListBox.Items)
                {
                    NIListBoxModel.AddItem(item);
                }

                RuntimeAttachedProperties.SetNIListBoxItemsRefresh(runtimeListBox, false);
            }

            // Copies the runtime table's scroll position onto the design view, so the editor shows
            // the same rows the run ended on.
            var runtimeTable = runtimeVisual.FindVisualChild<TabularView>();
            if (runtimeTable != null)
            {
                var designTable = ((PlatformVisual)(ProxiedElement as FrameworkElement)).FindVisualChild<TabularView>();
                designTable?.SetViewportIndex(runtimeTable.GetViewportIndex());
            }
        }

        /// <summary>
        /// Gets the Uri for the primary resource dictionary for this ViewModel.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get { return new ResourceUri(typeof(NIListBoxViewModel), "Resources/FrontPanel/NeutralListBoxControl"); }
        }

        /// <summary>
        /// Copies user edits in the view's item collection into the model inside a transaction.
        /// Only Add and Replace are handled. Other actions still set and clear _viewIsChanging but
        /// change nothing in the model.
        /// </summary>
        private void ListBoxOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            var model = NIListBoxModel;

            // Only the first new item is used. When there are no new items, an empty string is
            // used.
            var item = (e.NewItems != null && e.NewItems.Count > 0) ? (string) e.NewItems[0] : string.Empty;

            // Stops the ItemsSource change raised by these model edits from being applied back to
            // the view, which already holds them.
            _viewIsChanging = true;
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                using (var transaction = model.TransactionManager.BeginTransaction("Add item to list box"))
                {
                    model.AddItem(item);
                    transaction.Commit();    
                }
            }
            else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Replace)
            {
                int index = e.NewStartingIndex;

                using (var transaction = model.TransactionManager.BeginTransaction("Update list box"))
                {
                    // Silently fill the rows between the last element and 
                    // the new element with empty rows.
                    for (int i = model.ItemsSource.Count(); i <= index; ++i)
                    {
                        model.AddItem(null);
                    }
                    model.ReplaceItem(index, item);
                    transaction.Commit();
                }
            }
            _viewIsChanging = false;
        }

        /// <summary>
        /// A helper function that sets whether alternating row backgrounds should be shown. If alternating rows are
        /// requested AND we're not in read only mode, then we should show alternating rows.
        /// </summary>
        /// <param name="shouldAlternateRowBackground">Whether alternating row backgrounds are requested.</param>
        /// <param name="isReadOnly">Whether the list box is read only.</param>
        private void SetAlternatingRowBackgrounds(bool shouldAlternateRowBackground, bool isReadOnly)
        {
            // Alternating row backgrounds show only when they are requested and the list is not
            // read only. Clearing the local value restores the control's default brushes. Setting
            // null turns them off.
            var runtimeListBox = ProxiedElement as NIListBox;
            if (shouldAlternateRowBackground && !isReadOnly)
            {
                runtimeListBox.ClearValue(NIListBox.AlternatingRowBackgroundsProperty);
            }
            else
            {
                runtimeListBox.AlternatingRowBackgrounds = null;
            }
        }

        /// <summary>
        /// Sets the specified value on the appropriate element in ViewModel using the provided identifier.
        /// </summary>
        /// <param name="identifier">Identifier for the DynamicProperty that is changing.</param>
        /// <param name="value">Value that is to be the new value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Property changes are applied only when the proxied element is an NIListBox. For any
            // other element, even the base handling is skipped.
            if (ProxiedElement is NIListBox listBox)
            {
                switch (identifier.Name)
                {
                    case "AlternatingRowBackgrounds":
                        var alternatingRowBackgrounds = (bool)value;
                        // The render indicator holds the current read-only state, so the
                        // alternating-row rule can be evaluated without the model.
                        var isReadOnly = listBox.GetRenderIndicator();
                        SetAlternatingRowBackgrounds(alternatingRowBackgrounds, isReadOnly);
                        break;
                    case "HorizontalGridLineVisibility":
                        listBox.HorizontalGridLineVisibility = (Visibility)value;
                        break;
                    case "AllowEmptySelection":
                        listBox.AllowEmptySelection = (bool)value;
                        break;
                    case "AllowMultipleSelection":
                        listBox.SelectionMode = ((bool)value)
                            ? DataGridSelectionMode.Extended
                            : DataGridSelectionMode.Single;
                        break;
                    case "ItemsSource":
                        SetListBoxItems(listBox, null);
                        break;
                    case "IsReadOnly":
                        // If this changes, the alternating row backgrounds dynamic property also need to update.
                        var readOnly = (bool)value;
                        listBox.SetRenderIndicator(readOnly);
                        // Read-only state and the alternating-row setting together decide the
                        // backgrounds, so both are re-applied when either one changes.
                        SetAlternatingRowBackgrounds(NIListBoxModel.AlternatingRowBackgrounds, readOnly);
                        break;
                    case "Value":
                        // Setting the value of a list box is a special case because we need to
                        // match the ValueType of the listbox and the way the valueis stored on the model.
                        ListBoxViewModelHelper.SetViewSelectedIndices(listBox, NIListBoxModel, 
                            value ?? IListBoxModelAdapterHelper.EmptyArraySelection, _changingSelectedIndices);
                        break;
                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets called when a property on the model element has changed.
        /// </summary>
        /// <param name="modelElement">The Model element.</param>
        /// <param name="propertyName">Name of the property that has changed.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            switch (propertyName)
            {
                case "Font":
                    // A font change can change the row height, so the visible rows are auto-sized
                    // again and the resulting height is stored as the model's DefaultRowHeight.
                    NationalInstruments.Controls.Design.TabularControlViewModel.AutoSizeVisibleRowsWhenPossible(Entry, height => NIListBoxModel.DefaultRowHeight = height);
                    break;
                case "ItemsSource":
                    if (!_viewIsChanging)
                    {
                        // If our view model is causing the change, the listbox items are already up to date,
                        // otherwise we apply the change to the list box items.
                        SetListBoxItems(ProxiedElement as NIListBox, (ValueListTransaction)transactionItem);
                    }
                    break;
                case "ControlIndicatorChange":
                    EditSite.RefreshCommandContent(RefreshCommandOption.Default);
                    break;
                case "IsTypeDefinitionTargetChange":
                    var propertyTransaction = (PropertyTransactionItem) transactionItem;
                    // On undo or rollback, the property transaction still carries the forward
                    // change, so the old value is the state to show.
                    bool newValue = transactionItem.State == TransactionState.Canceled || transactionItem.State == TransactionState.Undone
                        ? (bool) propertyTransaction.OldValue
                        : (bool) propertyTransaction.NewValue;
                    UpdateInteractionMode(ProxiedElement as NIListBox, newValue);
                    break;
            }
        }

        /// <summary>
        /// Called after view is changed
        /// </summary>
        /// <param name="oldView">The previously bound view</param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);
            // A newly bound view needs its visible rows auto-sized again against the model's row
            // height.
            NationalInstruments.Controls.Design.TabularControlViewModel.AutoSizeVisibleRowsWhenPossible(Entry, height => NIListBoxModel.DefaultRowHeight = height);
        }

        /// <summary>
        /// A helper function that handles setting list box items given a set of transaction changes.
        /// </summary>
        /// <param name="listBox">The list box view.</param>
        /// <param name="transaction">The ValueListTransaction. </param>
        private void SetListBoxItems(NIListBox listBox, ValueListTransaction transaction)
        {
            if (listBox != null)
            {
                // The handler is detached while the view is changed from the model. Without this,
                // each change here would come back through ListBoxOnCollectionChanged as a new
                // model transaction.
                ((System.Collections.Specialized.INotifyCollectionChanged)listBox.Items).CollectionChanged -= ListBoxOnCollectionChanged;

                if (transaction == null)
                {
                    listBox.Items.Clear();
                    foreach (var item in NIListBoxModel.ItemsSource)
                    {
                        listBox.Items.Add(item);
                    }
                }
                else
                {
                    // Undo and rollback both replay the change in reverse.
                    var undo = (transaction.State == TransactionState.Undone || transaction.State == TransactionState.Canceled);
                    switch (transaction.ChangeType)
                    {
                        case ListChangeType.Clear:
                            if (undo)
                            {
                                // Undoing a reset restores the cached items by appending them.
                                // This assumes the view is empty at that point.
                                listBox.Items.AddRange(transaction.CollectionCache);
                            }
                            else
                            {
                                listBox.Items.Clear();
                            }
                            break;

                        case ListChangeType.Set:
                            if (undo)
                            {
                                listBox.Items.RemoveAt(transaction.Index);
                                listBox.Items.Insert(transaction.Index, transaction.OldValue);
                            }
                            else
                            {
                                listBox.Items.RemoveAt(transaction.Index);
                                listBox.Items.Insert(transaction.Index, transaction.NewValue);
                            }
                            break;

                        case ListChangeType.Add:
                        case ListChangeType.Insert:
                            if (undo)
                            {
                                listBox.Items.RemoveAt(transaction.Index);
                            }
                            else
                            {
                                listBox.Items.Insert(transaction.Index, transaction.NewValue);
                            }
                            break;

                        case ListChangeType.Remove:
                            if (undo)
                            {
                                listBox.Items.Insert(transaction.Index, transaction.OldValue);
                            }
                            else
                            {
                                // The removed row's index is dropped from the selection before the
                                // row itself is removed. Indices above it are not shifted.
                                listBox.SelectedIndices = listBox.SelectedIndices.Where(i => i != transaction.Index).ToList();
                                listBox.Items.RemoveAt(transaction.Index);
                            }
                            break;
                    }
                }
                ((System.Collections.Specialized.INotifyCollectionChanged)listBox.Items).CollectionChanged += ListBoxOnCollectionChanged;
            }
        }

        /// <summary>
        /// If TypeDefinition context, set not-editable; else set editable.
        /// </summary>
        /// <param name="listBox">ListBox</param>
        /// <param name="isOrPartOfTypedef">Is or part of typedef</param>
        private void UpdateInteractionMode(NIListBox listBox, bool isOrPartOfTypedef)
        {
            if (listBox != null)
            {
                // Type definitions get a view with no interaction, so items cannot be edited
                // there.
                listBox.InteractionMode = isOrPartOfTypedef
                    ? ListSelectorInteractionMode.None
                    : ListSelectorInteractionMode.Edit;
            }
        }

        /// <summary>
        /// Handles the construction of the CommandContent that is used to create the
        /// ConfigurationPane
        /// </summary>
        /// <param name="context">
        /// context is the object that is used to store all of
        /// the CommandInstances added in this method
        /// </param>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                // Populate the shell commands
                if (context.Selection.All(ViewModel => ViewModel.ShouldAdaptToDiagramTypeBeVisible()))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.AdaptToSourceGroupCommand))
                    {
                        context.Add(AdaptToTypeCommands.AdaptToTypeCommand);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(ListBoxCommands.AlternatingRowBackgroundsCommand);
                    context.Add(ListBoxCommands.ShowHorizontalLinesCommand);
                }
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(ListBoxCommands.AllowEmptySelectionCommand);
                    context.Add(ListBoxCommands.SetListBoxSelectionModeCommand);

                    if (context.Selection.All(ViewModel => ViewModel.ShouldAdaptToDiagramTypeBeVisible()))
                    {
                        context.Add(AdaptToTypeCommands.SinglePropertyAdaptToSourceMessageCommand,
                            new StaticTextFactory {CreateLabel = false});
                    }

                    // Add the set data type command
                    context.Add(ListBoxCommands.SetListBoxDataTypeCommand);

                    context.Add(CommandHelpers.SeparatorItem);
                }
            }
        }

        /// <summary>
        /// Called when the control is about to show its shortcut context menu.
        /// </summary>
        /// <param name="args">The event args.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            if (this.CanShowControlConfigurationCommands(args))
            {
                // The weight sets where the separator sorts among the menu items.
                args.Add(CommandHelpers.SeparatorItem.SetWeight(0.71));

                args.Add(ListBoxCommands.InsertRowBeforeCommand);
                args.Add(ListBoxCommands.DeleteRowsCommand);
            }

            base.OnCreateContextMenu(args);
        }
    }
}
