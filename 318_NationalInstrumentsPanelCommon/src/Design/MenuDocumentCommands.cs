/*
 * Defines the Menu document's editing commands as static command objects, along with the handlers
 * behind them. Each can-execute handler gates its action, and for the name and type commands it
 * also pushes display text into the parameter. The structural commands take the
 * MenuDefinitionViewModel from the command parameter and open a transaction on its
 * TransactionManager. Inside it they rearrange models through IMenuItemContainer insert, delete
 * and move calls, then commit. Position lookups read the selected item's Owner chain, so handlers
 * capture them before deleting the item from its parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// Global commands describing operations on the Menu document.
	/// </summary>
	public static class MenuDocumentCommands
	{
		/// <summary>
		/// Add menu item command.
		/// </summary>
		public static readonly ICommandEx AddMenuItemCommand = new RelayCommandEx(
			AddMenuItem, CanAddMenuItem)
		{
			LabelTitle = LocalizedStrings.MenuCommands_Add,
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MenuDocumentEditControl), "Resources/MenuItemAdd_16x16.png"),
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:AddMenuItemCommand"
		};

		/// <summary>
		/// Insert menu item command.
		/// </summary>
		public static readonly ICommandEx InsertMenuItemCommand = new RelayCommandEx(
			InsertMenuItem, CanInsertMenuItem)
		{
			LabelTitle = LocalizedStrings.MenuCommands_Insert,
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:InsertMenuItemCommand"
		};

		/// <summary>
		/// Move up selected menu item command.
		/// </summary>
		public static readonly ICommandEx MoveUpCommand = new RelayCommandEx(
			parameter => MoveUp(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel),
			parameter => CanMoveUp(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel))
		{
			// The lambdas unwrap the parameter twice, first to ICommandParameter and then its
			// Parameter to MenuDefinitionViewModel; any mismatch gives null, which each Can method
			// rejects. The shortcut is Ctrl+Up.
			LabelTitle = LocalizedStrings.MenuCommands_MoveUp,
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:MoveUpCommand",
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MenuDocumentEditControl), "Resources/UpArrow_16x16.png"),
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.Up, PlatformModifierKeys.Control)
		};

		/// <summary>
		/// Move down selected menu item command.
		/// </summary>
		public static readonly ICommandEx MoveDownCommand = new RelayCommandEx(
			parameter => MoveDown(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel),
			parameter => CanMoveDown(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel))
		{
			// Same unwrapping as the move-up command; the shortcut is Ctrl+Down.
			LabelTitle = LocalizedStrings.MenuCommands_MoveDown,
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:MoveDownCommand",
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MenuDocumentEditControl), "Resources/DownArrow_16x16.png"),
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.Down, PlatformModifierKeys.Control)
		};

		/// <summary>
		/// Outdent selected menu item command.
		/// </summary>
		public static readonly ICommandEx OutdentCommand = new RelayCommandEx(
			parameter => Outdent(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel),
			parameter => CanOutdent(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel))
		{
			// Ctrl+Left outdents, mirroring the Ctrl+Right indent shortcut below.
			LabelTitle = LocalizedStrings.MenuCommands_Outdent,
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:OutdentCommand",
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MenuDocumentEditControl), "Resources/LeftArrow_16x16.png"),
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.Left, PlatformModifierKeys.Control)
		};

		/// <summary>
		/// Indent selected menu item command.
		/// </summary>
		public static readonly ICommandEx IndentCommand = new RelayCommandEx(
			parameter => Indent(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel),
			parameter => CanIndent(((parameter as ICommandParameter)?.Parameter) as MenuDefinitionViewModel))
		{
			// Ctrl+Right indents, making the item a child of the sibling above it.
			LabelTitle = LocalizedStrings.MenuCommands_Indent,
			UIType = "button",
			UniqueId = "NI.MenuDocumentCommands:IndentCommand",
			SmallImageSource = ResourceHelpers.LoadImage(typeof(MenuDocumentEditControl), "Resources/RightArrow_16x16.png"),
			Shortcut = new ShellKeyGesture(System.Windows.Input.Key.Right, PlatformModifierKeys.Control)
		};

		/// <summary>
		/// Menu item name command.
		/// </summary>
		public static readonly ICommandEx MenuItemNameCommand = new ShellSelectionRelayCommand(
			ExecuteMenuItemName, CanExecuteMenuItemName)
		{
			UniqueId = "NI.MenuDocumentCommands:MenuItemName",
			LabelTitle = LocalizedStrings.MenuDocument_ItemName
		};

		/// <summary>
		/// Menu item Type name command.
		/// </summary>
		public static readonly ICommandEx MenuItemTypeCommand = new ShellSelectionRelayCommand(null,
			CanExecuteMenuItemType)
		{
			UniqueId = "NI.MenuDocumentCommands:MenuItemType",
			LabelTitle = LocalizedStrings.MenuDocument_ItemType
		};

		#region MenuItemName
		/// <summary>
		/// Acts only on the first MenuItemViewModel in the selection; other selected view models
		/// are ignored.
		/// </summary>
		private static void ExecuteMenuItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var currentSelectedItem = selection.OfType<MenuItemViewModel>().FirstOrDefault();
			if (currentSelectedItem != null)
			{
				string text = TextCommandParameter.GetText(parameter);
				// Assigns only when the text really differs, so re-executing with an unchanged
				// name causes no property change.
				if (currentSelectedItem.ItemName != text)
				{
					currentSelectedItem.ItemName = text;
				}
			}
		}

		/// <summary>
		/// Besides gating, this pushes the current name into the parameter so the bound text shows
		/// it; it returns false for separators.
		/// </summary>
		private static bool CanExecuteMenuItemName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var currentSelectedItem = selection.OfType<MenuItemViewModel>().FirstOrDefault();
			if (currentSelectedItem != null)
			{
				TextCommandParameter.SetText(parameter, currentSelectedItem.ItemName);
				return currentSelectedItem is not MenuSeparatorViewModel;
			}
			return false;
		}
		#endregion

		#region MenuItemType
		/// <summary>
		/// The type command has no execute handler, so this only supplies display text. It returns
		/// true for every MenuItemViewModel, separators included.
		/// </summary>
		private static bool CanExecuteMenuItemType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var currentSelectedItem = selection.OfType<MenuItemViewModel>().FirstOrDefault();
			if (currentSelectedItem != null)
			{
				if (currentSelectedItem is MenuSeparatorViewModel)
				{
					TextCommandParameter.SetText(parameter, LocalizedStrings.MenuDocument_DefaultSeparatorTypeName);
				}
				else
				{
					TextCommandParameter.SetText(parameter, LocalizedStrings.MenuDocument_DefaultItemTypeName);
				}
				return true;
			}
			return false;
		}
		#endregion

		/// <summary>
		/// Adds through MenuDefinition.AddMenuItem whatever the current selection; compare
		/// InsertMenuItem, which places the item after the selection.
		/// </summary>
		private static void AddMenuItem(ICommandParameter parameter)
		{
			MenuDefinitionViewModel viewModel = (MenuDefinitionViewModel)parameter?.Parameter;
			if (viewModel == null)
			{
				return;
			}

			using (var transaction = viewModel.TransactionManager.BeginTransaction("Add menu item"))
			{
				viewModel.MenuDefinition.AddMenuItem();
				transaction.Commit();
			}
			// Set after the transaction commits, so the focus request follows the model change.
			viewModel.IsMenuItemNameFocusedOnCreated = true;
		}

		/// <summary>
		/// Add needs only an editable document, whereas Insert also needs a selected item.
		/// </summary>
		private static bool CanAddMenuItem(ICommandParameter parameter)
		{
			MenuDefinitionViewModel viewModel = (MenuDefinitionViewModel)parameter?.Parameter;
			return viewModel != null && !viewModel.IsReadOnly;
		}

		private static bool CanInsertMenuItem(ICommandParameter parameter)
		{
			MenuDefinitionViewModel viewModel = (MenuDefinitionViewModel)parameter?.Parameter;
			return viewModel != null && !viewModel.IsReadOnly && viewModel.SelectedMenuItemViewModel != null;
		}

		/// <summary>
		/// Passes false for isCreateTag, which InsertMenuItemAfterSelectedItem does not read.
		/// </summary>
		private static void InsertMenuItem(ICommandParameter parameter)
		{
			MenuDefinitionViewModel viewModel = (MenuDefinitionViewModel)parameter?.Parameter;
			if (viewModel == null)
			{
				return;
			}

			InsertMenuItemAfterSelectedItem(viewModel, false);
		}

		/// <summary>
		/// Tag value attached to every transaction opened by InsertMenuItemAfterSelectedItem, so
		/// such transactions can be recognized by it.
		/// </summary>
		internal const string TransactionTagOfCreateMenuItemForEnter = "CreateMenuItemForEnter";

		/// <summary>
		/// Creates a menu item after the selected menu item model and selects it.
		/// </summary>
		/// <param name="viewModel">The view model.</param>
		/// <param name="isCreateTag">Reserved; the transaction is always tagged with CreateMenuItemForEnter.</param>
		internal static void InsertMenuItemAfterSelectedItem(MenuDefinitionViewModel viewModel, bool isCreateTag)
		{
			// The new item is always a user-defined item, created before the transaction opens.
			MenuItemModel newItem = UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew);

			using (var transaction = viewModel.TransactionManager.BeginTransaction("Add menu item"))
			{
				transaction.AddTag(new BasicTag(TransactionTagOfCreateMenuItemForEnter));
				((IMenuItemContainer)GetSelectedItemParent(viewModel)).InsertMenuItem(GetSelectedItemIndex(viewModel) + 1, newItem);
				transaction.Commit();
			}
			viewModel.IsMenuItemNameFocusedOnCreated = true;
		}

		/// <summary>
		/// Returns the selected model's position among its owner's Components, or -1 when nothing
		/// is selected.
		/// </summary>
		private static int GetSelectedItemIndex(MenuDefinitionViewModel viewModel)
		{
			int index = -1;
			if (viewModel is { SelectedMenuItemViewModel: not null })
			{
				index = viewModel.SelectedMenuItemViewModel.Model.Owner.Components.IndexOf(viewModel.SelectedMenuItemViewModel.Model);
			}
			return index;
		}

		/// <summary>
		/// Returns the position of the selected item's owner within the owner's own owner, the slot
		/// used when moving an item out one level.
		/// </summary>
		private static int GetSelectedItemParentIndex(MenuDefinitionViewModel viewModel)
		{
			int index = -1;
			if (viewModel is { SelectedMenuItemViewModel: not null })
			{
				index = viewModel.SelectedMenuItemViewModel.Model.Owner.Owner.Components.IndexOf(viewModel.SelectedMenuItemViewModel.Model.Owner);
			}
			return index;
		}

		/// <summary>
		/// Falls back to the root menu model when the selected model has no owner or nothing is
		/// selected, so callers always get a container to work in when a MenuViewModel exists.
		/// </summary>
		private static Element GetSelectedItemParent(MenuDefinitionViewModel viewModel)
		{
			if (viewModel is { SelectedMenuItemViewModel.Model.HasOwner: true })
			{
				return viewModel.SelectedMenuItemViewModel.Model.Owner;
			}
			return viewModel?.MenuViewModel?.Model;
		}

		/// <summary>
		/// Unlike GetSelectedItemParent there is no fallback; it returns null unless both the owner
		/// and the owner's owner exist.
		/// </summary>
		private static Element GetSelectedItemGrandParent(MenuDefinitionViewModel viewModel)
		{
			if (viewModel is { SelectedMenuItemViewModel.Model.HasOwner: true, SelectedMenuItemViewModel.Model.Owner.HasOwner: true })
			{
				return viewModel.SelectedMenuItemViewModel.Model.Owner.Owner;
			}
			return null;
		}

		/// <summary>
		/// Compares against the first top-level item of the root Menu, so only that item is
		/// blocked. A nested first child stays movable because MoveUp lifts it out of its parent.
		/// </summary>
		internal static bool CanMoveUp(MenuDefinitionViewModel viewModel)
		{
			return viewModel is
				{
					IsReadOnly: false,
					MenuViewModel: not null,
					SelectedMenuItemViewModel: not null,
				} && viewModel.SelectedMenuItemViewModel.Model !=
				viewModel.MenuDefinition.Menu.Components.FirstOrDefault();
		}

		internal static void MoveUp(MenuDefinitionViewModel viewModel)
		{
			if (viewModel == null)
			{
				return;
			}
			using (var transaction = viewModel.TransactionManager.BeginTransaction("Move up menu item"))
			{
				if (viewModel.MenuViewModel != null)
				{
					// Uses the model's Owner directly as the container; the index comes from that
					// owner's Components.
					if (viewModel.SelectedMenuItemViewModel.Model.Owner as IMenuItemContainer is { } itemContainer)
					{
						var selectedItemIndex = GetSelectedItemIndex(viewModel);
						// Index above zero is a plain swap with the previous sibling within the
						// same parent.
						if (selectedItemIndex > 0)
						{
							itemContainer.MoveMenuItem(selectedItemIndex - 1, viewModel.SelectedMenuItemViewModel.Model);
						}
						else if (GetSelectedItemParent(viewModel) is MenuItemModel)
						{
							// Moving the item up in this case is equivalent to indenting the previous parent and moving parent down in hierarchy.
							// Because nesting of items is only possible under a UserDefinedMenuItem (and not under Separators or interactive items),
							// The previous parent can only be a UserDefinedMenuItem.
							var menuItemGrandParentModel = GetSelectedItemParentIndex(viewModel);
							// The parent index, parent and grandparent were all read before the
							// delete below, because each is computed through the selected model's
							// Owner chain. For example, root [A, B[c, d]] with c selected: B is at
							// 1, c is removed from B and inserted into root at 1, giving [A, c,
							// B[d]].
							var menuItemParentModel = GetSelectedItemParent(viewModel) as IMenuItemContainer;
							var menuItemGrandParentModelContainer = GetSelectedItemGrandParent(viewModel) as IMenuItemContainer;
							if (menuItemParentModel != null)
							{
								menuItemParentModel.DeleteMenuItem(viewModel.SelectedMenuItemViewModel.Model);
							}
							if (menuItemGrandParentModelContainer != null)
							{
								menuItemGrandParentModelContainer.InsertMenuItem(menuItemGrandParentModel, viewModel.SelectedMenuItemViewModel.Model);
							}
						}
					}
				}
				// Commits even when no branch changed anything, for example at the first top-level
				// item.
				transaction.Commit();
			}
		}

		internal static void MoveDown(MenuDefinitionViewModel viewModel)
		{
			if (viewModel == null)
			{
				return;
			}
			using (var transaction = viewModel.TransactionManager.BeginTransaction("Move down menu item"))
			{
				if (viewModel.MenuViewModel != null)
				{
					// Do NOT move it down if the selected item is the last child of its parent.
					// This is because moving it "down" in such cases is not supported for the menu file format or the Menu Document UI.
					// Generally, movement up or down should be a circular movement and, if that were the case, moving
					// the last child's down would be equivalent to eventually popping out to the root menu
					// Popping out of a level is the equivalent of pressing Shift-Tab to Outdent.
					if (GetSelectedItemParent(viewModel) is IMenuItemContainer containerModel)
					{
						var selectedItemIndex = GetSelectedItemIndex(viewModel);
						// For example, with three children, index 0 or 1 moves to the next slot,
						// and index 2 leaves the item in place.
						if (selectedItemIndex < GetSelectedItemParent(viewModel).Components.Count() - 1)
						{
							containerModel.MoveMenuItem(selectedItemIndex + 1, viewModel.SelectedMenuItemViewModel.Model);
						}
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// Mirrors the bound used in MoveDown: the last child of any parent, top-level or nested,
		/// is disabled.
		/// </summary>
		internal static bool CanMoveDown(MenuDefinitionViewModel viewModel)
		{
			if (viewModel is { IsReadOnly: false, MenuViewModel: not null, SelectedMenuItemViewModel: not null }
				&& GetSelectedItemIndex(viewModel) != GetSelectedItemParent(viewModel).Components.Count() - 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Enabled only when the selected item's parent is a MenuItemModel, that is, when the item
		/// is nested inside another item.
		/// </summary>
		internal static bool CanOutdent(MenuDefinitionViewModel viewModel)
		{
			return viewModel is
				{
					IsReadOnly: false,
					MenuViewModel: not null,
					SelectedMenuItemViewModel: not null,
				} && GetSelectedItemParent(viewModel) is MenuItemModel;
		}

		internal static void Outdent(MenuDefinitionViewModel viewModel)
		{
			using (var transaction = viewModel.TransactionManager.BeginTransaction("Outdent"))
			{
				if (viewModel.MenuViewModel != null)
				{
					// The grandparent container and the parent's index are captured first, because
					// the delete below detaches the item from the Owner chain they are read from.
					var menuItemGrandParentModelContainer = GetSelectedItemGrandParent(viewModel) as IMenuItemContainer;
					var menuItemModelIndex = GetSelectedItemParentIndex(viewModel);

					var menuItemParentModel = GetSelectedItemParent(viewModel) as IMenuItemContainer;
					if(menuItemParentModel != null)
					{
						menuItemParentModel.DeleteMenuItem(viewModel.SelectedMenuItemViewModel.Model);
					}
					// If "grand" parent is the root menu that's okay since menus directly support the IMenuItemContainer interface
					// Root Menu item keeps the indentation level at the same parent level.
					if(menuItemGrandParentModelContainer != null)
					{
						// Index plus one places the item right after its former parent. For
						// example, root [A, B[c, d]] with d selected: B is at 1, so d goes to root
						// index 2, giving [A, B[c], d].
						menuItemGrandParentModelContainer.InsertMenuItem(menuItemModelIndex + 1, viewModel.SelectedMenuItemViewModel.Model);
					}
				}
				transaction.Commit();
			}
		}

		/// <summary>
		/// The index check is repeated inside, after the pattern match has established a selection.
		/// The item above must not be a separator; Indent further requires it to be user-defined
		/// before anything moves.
		/// </summary>
		internal static bool CanIndent(MenuDefinitionViewModel viewModel)
		{
			var canIndent = viewModel is
				{
					IsReadOnly: false,
					MenuViewModel: not null,
					SelectedMenuItemViewModel: not null,
				} && GetSelectedItemIndex(viewModel) > 0;
			if (canIndent)
			{
				var selectedItemIndex = GetSelectedItemIndex(viewModel);
				canIndent = selectedItemIndex > 0 && GetSelectedItemParent(viewModel).Components.ElementAt(selectedItemIndex - 1) is not MenuSeparatorModel;
			}
			return canIndent;
		}

		internal static void Indent(MenuDefinitionViewModel viewModel)
		{
			UserDefinedMenuItemModel newItemParent = null;
			if (viewModel == null)
			{
				return;
			}
			using (var transaction = viewModel.TransactionManager.BeginTransaction("Indent menu item"))
			{
				if (viewModel.MenuViewModel != null)
				{
					// Only an item with a sibling above it can be indented, since that sibling
					// becomes the new parent.
					var selectedItemIndex = GetSelectedItemIndex(viewModel);
					if (selectedItemIndex > 0)
					{
						// The item directly above becomes the new parent. If it is not a
						// user-defined item, it stays null and the item is left where it is.
						newItemParent = GetSelectedItemParent(viewModel).Components.ElementAt(selectedItemIndex - 1) as UserDefinedMenuItemModel;

						IMenuItemContainer menuItemParentModel = viewModel.SelectedMenuItemViewModel.Model.Owner as IMenuItemContainer;
						if (menuItemParentModel != null && newItemParent != null)
						{
							// Deletes only when a new parent exists, so the item is never removed
							// without being re-added.
							menuItemParentModel.DeleteMenuItem(viewModel.SelectedMenuItemViewModel.Model);
						}
						if (newItemParent != null)
						{
							newItemParent.AddMenuItem(viewModel.SelectedMenuItemViewModel.Model);
						}
					}
				}
				transaction.Commit();
			}
			// After commit, the new parent's view model is found or created and expanded so the
			// moved child is visible under it.
			if (newItemParent != null && viewModel.EditControl != null)
			{
				var newItemParentViewModel = viewModel.EditControl.FindOrCreateViewModelForModel(viewModel, newItemParent) as UserDefinedMenuItemViewModel;
				if (newItemParentViewModel != null)
				{
					newItemParentViewModel.IsExpanded = true;
				}
			}
		}
	}
}
