using System;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer.Design;

namespace NationalInstruments.Restricted.ProjectExplorer.Design
{
	/// <summary>
	/// ProjectTreeViewItem
	/// This class brings flexibility to tree view item versus using tree view items coming out of the box
	/// visibility of items could be handled
	/// </summary>
	[TemplatePart(Name = "Grid", Type = typeof(Grid))]
	[TemplatePart(Name = "ItemGrid", Type = typeof(Grid))]
	[TemplatePart(Name = "Border0", Type = typeof(Border))]
	[TemplatePart(Name = "Expander", Type = typeof(ToggleButton))]
	public class ProjectTreeViewItem : TreeViewItem
	{
		private ProjectItemControlBase _itemControlBase;

		private ProjectItemControlBase ItemControlBase
		{
			// The lookup is cached once found; a null result is searched for again on the next
			// access.
			get { return _itemControlBase ?? (_itemControlBase = VisualTreeWalker.FindVisualChild<ProjectItemControlBase>(this)); }
		}

		/// <summary>
		/// Gets the projectItem viewModel associated with this tree view item.
		/// </summary>
		internal ProjectItemViewModel ProjectItemViewModel => DataContext as ProjectItemViewModel;

		#region KeyBoard Handling

		/// <summary>
		/// this over ride is required for the Project Explorer to keep track of the pressed character.
		/// The characters pressed would be used to handle the search functionality.
		/// </summary>
		protected override void OnTextInput(TextCompositionEventArgs e)
		{
			ObtainTreeViewParent().SearchOnText(e.Text);
			e.Handled = true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			var projectTreeView = ObtainTreeViewParent();
			// True means the key goes to the base TreeViewItem handling; false means search
			// consumed it and the event is only marked handled.
			var handled = true;
			// Search navigation keys apply only while a type-ahead search is active; otherwise
			// every key gets the normal tree handling.
			if (projectTreeView.IsInSearch())
			{
				// Shift+F3 and Ctrl+Shift+G are tested before the plain keys because the
				// next-match test below would also accept them.
				if (((e.Key == Key.F3) && ((e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)) ||
					(e.Key == Key.G && (e.KeyboardDevice.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
				{
					projectTreeView.SearchPrevious();
					handled = false;
				}
				else if (e.Key == Key.F3 || (e.Key == Key.G && (e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
				{
					projectTreeView.SearchNext();
					handled = false;
				}
			}
			if (handled)
			{
				base.OnKeyDown(e);
			}
			else
			{
				e.Handled = true;
			}
		}
		#endregion

		public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.Register(
			"IsDropTarget", typeof (bool), typeof (ProjectTreeViewItem), new PropertyMetadata(default(bool)));

		public bool IsDropTarget
		{
			get { return (bool) GetValue(IsDropTargetProperty); }
			set { SetValue(IsDropTargetProperty, value); }
		}
		internal ProjectItemControl ItemControl => ItemControlBase as ProjectItemControl;

		internal ProjectTreeViewItem ParentProjectTreeViewItem => ItemsControlFromItemContainer(this) as ProjectTreeViewItem;

		internal Grid Grid { get; private set; }

		internal Grid ItemGrid { get; private set; }

		internal Border ItemBorder { get; private set; }

		internal ToggleButton ExpanderButton { get; private set; }

		#region Wiring up Event Handlers

		/// <summary>
		/// Gets tree view item TreeViewItem.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			// Every generated child container gets its bindings and handlers here; items that are
			// their own container skip Initialize.
			var projectTreeViewItem = new ProjectTreeViewItem();
			projectTreeViewItem.Initialize();
			return (projectTreeViewItem as DependencyObject);
		}

		/// <summary>
		/// Checks whether the item itself is a tree view item or not.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is ProjectTreeViewItem;
		}

		#endregion Wiring up Event Handlers

		/// <summary>
		/// Function called after the template has been applied on the control.
		/// The controls in the template are bound in this function.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			Grid = (Grid)GetTemplateChild("Grid");
			ItemGrid = (Grid)GetTemplateChild("ItemGrid");
			ItemBorder = (Border)GetTemplateChild("Border0");
			ExpanderButton = (ToggleButton)GetTemplateChild("Expander");

			// Offset the Expander button to be under parent node button
			if (ParentProjectTreeViewItem != null)
			{
				// Each level adds 16 to its parent's expander margin, so the offset accumulates; a
				// parent at 16 puts its child at 32. Items with no parent item keep the template
				// margin.
				var expanderMarginLeft = ParentProjectTreeViewItem.ExpanderButton.Margin.Left + 16;
				ExpanderButton.Margin = new Thickness(
					expanderMarginLeft,
					ExpanderButton.Margin.Top,
					ExpanderButton.Margin.Right,
					ExpanderButton.Margin.Bottom);
			}
		}

		internal void Initialize()
		{
			SetBindings();
			AddHandlers();
		}

		private void SetBindings()
		{
			BindIsSelected();
			BindIsExpanded();
			BindVisibility();
		}

		private void AddHandlers()
		{
			Expanded += OnExpanded;
			Collapsed += OnCollapsed;
			Selected += OnSelected;
			Unselected += OnUnselected;

			MouseDoubleClick += OnDoubleClick;
			RequestBringIntoView += OnRequestBringIntoView;
		}

		private void BindIsSelected()
		{
			// One way only; selection is written back to the view model explicitly in
			// SetIsSelected.
			var isSelectedBinding = new Binding("IsSelected")
			{
				Mode = BindingMode.OneWay
			};
			SetBinding(IsSelectedProperty, isSelectedBinding);
		}

		private void BindIsExpanded()
		{
			var isExpandedBinding = new Binding("Expanded")
			{
				Mode = BindingMode.TwoWay
			};
			SetBinding(IsExpandedProperty, isExpandedBinding);
		}

		private void BindVisibility()
		{
			// The view model's Hidden flag drives Visibility through the inverted converter.
			var visibilityBinding = new Binding("Hidden")
			{
				Mode = BindingMode.OneWay,
				Converter = new InvertedBooleanToVisibilityConverter()
			};
			SetBinding(VisibilityProperty, visibilityBinding);
		}

		private static void OnExpanded(object sender, RoutedEventArgs e)
		{
			var proj = sender as ProjectTreeViewItem;
			if (proj?.ProjectItemViewModel != null)
			{
				// Child loading starts only for items that can or might have children, and runs
				// without being awaited.
				if (proj.ProjectItemViewModel.CanHaveChildren || proj.ProjectItemViewModel.MightHaveChildren)
				{
					var cts = proj.ProjectItemViewModel.ProjectExplorerViewModel.StartExpandOperation();
					proj.ProjectItemViewModel.OnExpandedAsync(cts).IgnoreAwait("OnExpanded");
				}
			}
			// Expanded bubbles, so marking it handled keeps ancestor items from running their own
			// expand logic for this child.
			e.Handled = true;
		}

		private static void OnCollapsed(object sender, RoutedEventArgs e)
		{
			var item = sender as ProjectTreeViewItem;
			if (item != null && item.ProjectItemViewModel != null && item.ProjectItemViewModel.CanHaveChildren)
			{
				item.ProjectItemViewModel.OnCollapsed();
			}

			// Handled for the same reason as in OnExpanded.
			e.Handled = true;
		}

		private void OnSelected(object sender, RoutedEventArgs e)
		{
		}

		private void OnUnselected(object sender, RoutedEventArgs e)
		{
			if (ItemControlBase != null)
			{
				ItemControlBase.OnUnselected();
				e.Handled = true;
			}
		}

		internal void SetIsSelected(bool isSelected)
		{
			IsSelected = isSelected;
			if (ProjectItemViewModel != null)
			{
				ProjectItemViewModel.SetIsSelected(isSelected, false);
			}

			ItemControl?.SelectionChanged(isSelected);
		}

		internal void OnDoubleClick(object sender, MouseButtonEventArgs e)
		{
			if (IsSelected && ItemControl != null)
			{
				ItemControl.HandleDoubleClick(sender, e);
			}
		}

		private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs requestBringIntoViewEventArgs)
		{
			var targetControl = requestBringIntoViewEventArgs.TargetObject as ContentPresenter;
			var viewModel = targetControl?.DataContext as ProjectItemViewModel;
			if (viewModel != null)
			{
				var explorerViewModel = viewModel.ProjectExplorerViewModel;
				// Automatic scrolling is suppressed while several items are selected, unless the
				// explorer has named an item to bring into view.
				if (explorerViewModel.ProjectItemViewModelToBringIntoView == null && explorerViewModel.HasMultipleItemsSelected())
				{
					requestBringIntoViewEventArgs.Handled = true;
				}
			}
		}

		/// <summary>
		/// Raised when items of a TreeView are changed.
		/// </summary>
		/// <param name="e">Change arguments</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			base.OnItemsChanged(e);

			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				// After a removal the tree discards entries whose items are no longer connected.
				ObtainTreeViewParent()?.RemoveDisconnectedItems();
			}
		}

		/// <summary>
		/// Overrides TreeView.OnMouseDown to ensure that an Exception is not thrown in unit tests
		/// if the TreeView is null.
		/// </summary>
		/// <param name="e">The Mouse Button event arguments.</param>
		[ExcludeFromCodeCoverage]
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			base.OnMouseDown(e);

			var parent = ObtainTreeViewParent();

			if (parent == null)
			{
				return;
			}

			// If this item is not selected then Handle Selection.
			// For this, the selected items of the Parent treeview need to be changed.
			// In case all the falcon items are selected it is required to call
			// SelectedItemChanged handler manually.
			if (!IsSelected || !ProjectItemViewModel.IsSelected)
			{
				parent.SelectedItemChangeHandlerCalled = false;
				SetIsSelected(true);
				if (!parent.SelectedItemChangeHandlerCalled)
				{
					parent.ProcessSelectedItemChanged();
				}
			}

			// If this item is selected and left mouse button is clicked on this item
			// then unselect the item.
			if (IsSelected && e.ChangedButton == MouseButton.Left)
			{
				if (parent.SelectedItemChangeHandlerCalled)
				{
					parent.SelectedItemChangeHandlerCalled = false;
				}
				else if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control &&
					(Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
				{
					// When this item is not the tree's primary SelectedItem, it is also removed
					// from the multi-selection list before being deselected.
					if (!DataContext.Equals(parent.SelectedItem))
					{
						// If there is more than one SelectedItem.
						parent.RemoveItemFromSelectedItems(ProjectItemViewModel);
					}
					SetIsSelected(false);

					e.Handled = true;
				}
			}

			// The flag is reset on every exit path so the next click starts clean.
			parent.SelectedItemChangeHandlerCalled = false;
			if (e.ChangedButton == MouseButton.Right)
			{
				// Right clicks are handled here so they do not reach ancestor items.
				e.Handled = true;
			}
		}

		/// <summary>
		/// Overrides TreeView.OnMouseUp
		/// </summary>
		/// <param name="e">The Mouse Button event arguments.</param>
		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			base.OnMouseUp(e);
			HandleMouseUp(e.ChangedButton);
		}

		internal void HandleMouseUp(MouseButton changedButton)
		{
			var parent = ObtainTreeViewParent();
			if (parent == null)
			{
				return;
			}
			// A plain left click on one member of a multi-selection reduces the selection to this
			// item; Ctrl or Shift keeps the selection as it is.
			if (IsSelected && changedButton == MouseButton.Left && parent.SelectedTreeViewItems.Count > 1 &&
				(Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control &&
				(Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
			{
				parent.UnselectAll();
				SetIsSelected(true);
			}
			parent.SelectedItemChangeHandlerCalled = false;
		}

		/// <summary>
		/// Obtains parent TreeView.
		/// </summary>
		/// <returns>Parent TreeView.</returns>
		private ProjectTreeView ObtainTreeViewParent()
		{
			// Walks up the visual tree and returns null when the item is not under a
			// ProjectTreeView.
			var parent = VisualTreeHelper.GetParent(this);
			while (!(parent is ProjectTreeView) && parent != null)
			{
				parent = VisualTreeHelper.GetParent(parent);
			}

			return parent as ProjectTreeView;
		}
	}
}
