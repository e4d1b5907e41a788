/*
 * Abstract base view model for menu designer items. It exposes the model's name, tag and enabled
 * flag as bindable properties, writes each change inside a user transaction, and turns model
 * property changes back into view model notifications. The selected state is not stored here: it
 * is read from and written to the edit control's selection tool, and the Select and Deselect
 * overrides raise IsMenuItemSelected so that bindings follow selection made elsewhere. A tag of
 * APP_SEPARATOR turns the item into a separator through SwitchToType instead of being stored. Tag
 * and name values reach a RuntimeMenuItem view through SetProperty.
 */
using JetBrains.Annotations;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Windows.Controls;
using Element = NationalInstruments.SourceModel.Element;
using System.Linq;
using MenuItemModel = NationalInstruments.PanelCommon.SourceModel.MenuItemModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The BaseViewModel for the menu items
    /// </summary>
    public abstract class MenuItemViewModel : LayoutControlViewModel
    {
        /// <inheritdoc />
        protected MenuItemViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the ItemName
        /// </summary>
        public string ItemName
        {
            get { return Model.ItemName; }
            set
            {
                // Skipping equal values keeps a no-op assignment from opening a transaction.
                if (Model.ItemName != value)
                {
                    TransactionManager.TransactUser("Set item name", () =>
                    {
                        Model.ItemName = value;
                    });
                }
            }
        }

        /// <summary>
        /// Gets the ItemTag
        /// </summary>
        public string ItemTag
        {
            get { return Model.ItemTag; }
            set
            {
                if (Model.ItemTag != value)
                {
                    // Null, empty and whitespace-only tags are ignored, so the model keeps its
                    // previous tag.
                    if (string.IsNullOrWhiteSpace(value))
                        return;

                    // The match ignores case, so "app_separator" also triggers the switch. In that
                    // case the tag itself is never written to the model.
                    if ("APP_SEPARATOR".Equals(value,
                            StringComparison.InvariantCultureIgnoreCase))
                    {
                        // SwitchToType only acts on a UserDefinedMenuItemModel with no children;
                        // on a separator, or on an item with children, nothing changes and the tag
                        // is dropped.
                        SwitchToType(typeof(MenuSeparatorModel));
                        return;
                    }
                    TransactionManager.TransactUser("Set item tag", () =>
                    {
                        Model.ItemTag = value;
                    });
                }
            }
        }
        
        /// <summary>
        /// Gets a value that determines if the MenuItem being hosted by this view model is selected. <c>True</c> to select the ViewModel and <c>false</c> to deselect this view model.
        /// </summary>
        public bool IsMenuItemSelected
        {
            get
            {
                // Reads false when there is no edit control or no selection tool, so the value
                // only reflects selection once the view model is hosted.
                var editControl = EditControl;
                if (editControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(editControl);
                    if (selectionTool != null)
                    {
                        return selectionTool.IsItemSelected(this);
                    }
                }
                return false;
            }
            set
            {
                var editControl = EditControl;
                if (editControl != null)
                {
                    var selectionTool = SelectionToolViewModel.GetSelectionTool(editControl);
                    // Comparing against the tool's current state keeps a repeated write of the
                    // same value from reselecting or raising another notification.
                    if (selectionTool != null && value != selectionTool.IsItemSelected(this))
                    {
                        if (value)
                        {
                            selectionTool.SelectItem(this, true, DesignerSelectionMode.HardSelect);
                            // Only the direct parent is expanded here, when that parent is a
                            // user-defined menu item.
                            if (ParentViewModel is UserDefinedMenuItemViewModel menuItemViewModel)
                            {
                                menuItemViewModel.IsExpanded = true;
                            }
                        }
                        else
                        {
                            selectionTool.DeselectItem(this);
                        }
                        // The notification is raised by hand because the value lives in the
                        // selection tool, not in a backing field.
                        NotifyPropertyChanged(nameof(IsMenuItemSelected));
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the model with a new model of the given type when switching between menu item and separator.
        /// </summary>
        public void SwitchToType(Type modelType)
        {
            // Each direction runs in its own committed transaction. Any other combination, such as
            // asking for the type the model already has, does nothing. The separator branch casts
            // this to UserDefinedMenuItemViewModel, so it relies on that view model hosting every
            // UserDefinedMenuItemModel, as MenuViewModelProvider maps it.
            if (modelType == typeof(UserDefinedMenuItemModel) && Model is MenuSeparatorModel)
            {
                using (var transaction = TransactionManager.BeginTransaction("Switch model type to UserDefinedMenuItemModel"))
                {
                    // The replacement is built with ElementCreateInfo.ForNew, so it is a new
                    // element rather than the existing model retyped.
                    Model.Replace(UserDefinedMenuItemModel.Create(ElementCreateInfo.ForNew));
                    transaction.Commit();
                }
            }
            else if (modelType == typeof(MenuSeparatorModel) && Model is UserDefinedMenuItemModel && !((UserDefinedMenuItemViewModel)this).ChildrenMenuItemViewModels.Any())
            {
                // This branch is reached only when the item has no child view models, so a submenu
                // is never turned into a separator.
                using (var transaction = TransactionManager.BeginTransaction("Switch model type to MenuSeparatorModel"))
                {
                    Model.Replace(MenuSeparatorModel.Create(ElementCreateInfo.ForNew));
                    transaction.Commit();
                }
            }   
        }

        /// <summary>
        /// Gets the Enabled 
        /// </summary>
        public bool IsEnabled
        {
            get { return Model.Enabled; }
            set
            {
                if (Model.Enabled != value)
                {
                    TransactionManager.TransactUser("Set item Enabled", () =>
                    {
                        Model.Enabled = value;
                    });
                }
            }
        }

        /// <inheritdoc />
        [NotNull]
        public new MenuItemModel Model
        {
            // The cast throws if this view model is ever built over an element that is not a
            // MenuItemModel.
            get { return (MenuItemModel)base.Model; }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // ItemName and ItemTag are forwarded under the same name. The model's Enabled is
            // reported as IsEnabled.
            if (propertyName == nameof(ItemName) ||
                propertyName == nameof(ItemTag))
            {
                NotifyPropertyChanged(propertyName);
            }
            else if (propertyName == nameof(MenuItemModel.Enabled))
            {
                NotifyPropertyChanged(nameof(IsEnabled));
            }
            // The base handler runs after the local notifications for every property, including
            // those not handled above.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // If the proxied element is not a RuntimeMenuItem, the value is dropped entirely and
            // base.SetProperty is not called either.
            var menuItem = ProxiedElement as RuntimeMenuItem;

            if (menuItem != null)
            {
                switch (identifier.Name)
                {
                    case "ItemTag":
                        menuItem.ItemTag = (string)value;
                        break;
                    case "ItemName":
                        // The item name is shown as the runtime item's Header.
                        menuItem.Header = (string)value;
                        break;
                    default:
                        base.SetProperty(identifier, value);
                        break;
                }
            }
        }

        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            var result = base.Select(mode, source, elementSelection, position);
            // Only hard selection raises IsMenuItemSelected; soft selection passes through without
            // it.
            if (mode.IsHardSelect)
            {
                NotifyPropertyChanged(nameof(IsMenuItemSelected));
            }
            return result;
        }

        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            if (wasHardSelected)
            {
                NotifyPropertyChanged(nameof(IsMenuItemSelected));
            }
        }

        /// <summary>
        /// This always returns true, whatever the transaction item holds.
        /// </summary>
        protected override bool PreserveReparentingChanges(TransactionItem transactionItem)
        {
            return true;
        }

        public override bool Moveable
        {
            get { return false; }
        }

        /// <summary>
        /// The header is built from the icon plus the item name and item type commands, inside the
        /// configuration pane header scope that the using block closes.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context,
                    IconCommand,
                    MenuDocumentCommands.MenuItemNameCommand,
                    MenuDocumentCommands.MenuItemTypeCommand);
            }
        }
    }
}
