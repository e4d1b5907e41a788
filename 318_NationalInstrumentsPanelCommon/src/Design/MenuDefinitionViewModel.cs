using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
	/// <summary>
	/// ViewModel for MenuDefinition
	/// </summary>
	public sealed class MenuDefinitionViewModel : ElementViewModel, IDesignerParent
	{
		private bool _isReadOnly;
		private MenuViewModel _menuViewModel;

		/// <summary>
		/// Gets the Menu View Model
		/// </summary>
		public MenuViewModel MenuViewModel
		{
			get
			{
				return _menuViewModel;
			}
			private set
			{
				_menuViewModel = value;
				NotifyPropertyChanged("MenuViewModel");
			}
		}

		/// <summary>
		/// Whether or not to focus the new menu item name box.
		/// </summary>
		public bool IsMenuItemNameFocusedOnCreated { get; set; }

		/// <summary>
		/// Determines whether or not the rtm is openned in runtime mode
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return _isReadOnly;
			}
			set
			{
				if (_isReadOnly != value)
				{
					_isReadOnly = value;
					NotifyPropertyChanged("IsReadOnly");
				}
			}
		}

		/// <summary>
		/// Gets the MenuDefinition
		/// </summary>
		public MenuDefinition MenuDefinition
		{
			get { return (MenuDefinition)Element; }
		}

		/// <summary>
		/// Gets the selected menu item.
		/// </summary>
		public MenuItemViewModel SelectedMenuItemViewModel
		{
			get
			{
				return GetSelectedMenuItem(this.MenuViewModel);
			}
		}

		/// <summary>
		/// Depth-first search for the first selected menu item, descending into user-defined menu
		/// items; returns null when nothing is selected.
		/// </summary>
		private MenuItemViewModel GetSelectedMenuItem(LayoutControlViewModel viewModel)
		{
			MenuItemViewModel selectedMenuItem = null;
			if (viewModel != null)
			{
				foreach (IViewElementViewModel childViewModel in viewModel.ChildViewModels)
				{
					MenuItemViewModel menuItem = childViewModel as MenuItemViewModel;
					if (menuItem != null && menuItem.IsMenuItemSelected)
					{
						selectedMenuItem = menuItem;
						break;
					}
					
					// A child that is not a UserDefinedMenuItemViewModel passes null here, which
					// yields null and the search moves to the next sibling.
					selectedMenuItem = GetSelectedMenuItem(childViewModel as UserDefinedMenuItemViewModel);
					if (selectedMenuItem != null)
						return selectedMenuItem;
				}
			}

			return selectedMenuItem;
		}

		/// <inheritdoc />
		public MenuDefinitionViewModel(MenuDefinition menuDefinition)
			: base(menuDefinition)
		{ }

		/// <inheritdoc />
		public override bool CanDelete
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
		protected override void OnInitialized()
		{
			base.OnInitialized();

			// In this case, the MenuDefinition will have only one component because
			// it can have only one menu as the RootMenuItem.
			if (Element.Components.FirstOrDefault() != null)
			{
				MenuViewModel
					= EditControl.FindOrCreateViewModelForModel(this, Element.Components.First()) as MenuViewModel;
				if (MenuViewModel != null)
				{
					// If the menu is not empty
					var menuItemViewModel = MenuViewModel.ChildrenMenuItemViewModels.FirstOrDefault();
					if (menuItemViewModel != null)
					{
						// Opening a non-empty menu selects its first item; an empty menu gets one
						// new item so there is always something to edit.
						menuItemViewModel.IsMenuItemSelected = true;
					}
					else
					{


						// Add a new menu item
						using (IActiveTransaction transaction = TransactionManager.BeginTransaction("", TransactionPurpose.General))
						{
							MenuDefinition.AddMenuItem();
							transaction.Commit();
						}
					}
				}
			}
		}

		#region IDesignerParent interface methods

		/// <inheritdoc />
		public ReparentingStyle ReparentingStyle
		{
			get { return ReparentingStyle.PreferredStyle; }
		}


		/// <inheritdoc />
		public bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
		{
			return false;
		}

		/// <inheritdoc />
		public bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
			return false;
		}

		/// <inheritdoc />
		public void AddChildren(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <inheritdoc />
		public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <inheritdoc />
		public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
		{
		}

		/// <inheritdoc />
		public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
		{
		}
		#endregion

		/// <summary>
		/// Gets the position offset for pasted menu items.
		/// </summary>
		public SMPoint PastePositionOffset { get; private set; }

		/// <summary>
		/// Pastes a menu item on the clipboard at the nested level of the selected menu.
		/// </summary>
		public bool PasteMenuItem()
		{
			// Returns false when the clipboard holds no menu data or no menu item is selected;
			// otherwise it returns true whatever the merge produces.
			var json = PlatformClipboard.GetData(MenuDocumentEditControl.ClipboardDataFormat) as string;
			if (string.IsNullOrEmpty(json))
				return false;
			var selectedMenuItem = SelectedMenuItemViewModel;
			if (selectedMenuItem == null)
				return false;

			var pasteScript = MergeScript.FromString(json, Host);
			var pasteProcess = new MergeScriptResolver(pasteScript, Host);
			MergeResult pasteResult = null;

			TransactionManager.TransactUser("Paste Menu Items", () =>
			{
				// Merging into the selected item places pasted items at that item's nesting level;
				// this requires a selected menu item.
				pasteResult = pasteProcess.Merge(selectedMenuItem.Model);
			});
			return true;
		}
	}
}
