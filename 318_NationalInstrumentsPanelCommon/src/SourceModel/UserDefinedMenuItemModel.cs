/*
 * Models a user-defined menu item that stores a keyboard shortcut and a checked flag as immediate
 * property values, can hold child menu items, and maps to a runtime menu item in generated XAML.
 * The parser factory builds an item, initializes it, turns off label fetching and seeds a default
 * name and tag. GetPropertyType and the nested XAML helper both switch on the same two property
 * names, so a new property needs an entry in both to be typed and emitted.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.PanelCommon.Resources;

namespace NationalInstruments.PanelCommon.SourceModel
{
    public class UserDefinedMenuItemModel : MenuItemModel, IMenuItemContainer
    {
        private const string MenuItemName = "UserDefinedMenuItem";

        /// <summary>
        /// Registered with an empty-string default, so Shortcut reads empty until set. ShortcutName
        /// is a const, so it already has its value while this static field initializes.
        /// </summary>
        public static readonly PropertySymbol ShortcutSymbol = UIModel.ExposePropertySymbol<UserDefinedMenuItemModel>(ShortcutName, string.Empty);
        public const string ShortcutName = "Shortcut";

        /// <summary>
        /// The default is false, so IsChecked reads false on a new item.
        /// </summary>
        public static readonly PropertySymbol IsCheckedSymbol = UIModel.ExposePropertySymbol<UserDefinedMenuItemModel>(IsCheckedName, false);
        public const string IsCheckedName = "IsChecked";      

        /// <summary>
        /// Keyboard shortcut for the menu item
        /// </summary>
        public string Shortcut
        {
            get
            {
                return ImmediateValueOrDefault<string>(ShortcutSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(ShortcutSymbol, value);
            }
        }

        /// <summary>
        /// Determines whether a menu item has been checked or not
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return ImmediateValueOrDefault<bool>(IsCheckedSymbol);
            }
            set
            {
                SetOrReplaceImmediateValue(IsCheckedSymbol, value);
            }
        }

        #region Overrides

        /// <summary>
        /// Gets the Xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(MenuItemName, PanelCommonNamespace.NamespaceName); }
        }

        /// <summary>
        /// Gets the xaml generation helper
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return UserDefinedMenuItemXamlHelper.Singleton; }
        }

        [XmlParserFactoryMethod(MenuItemName, PanelCommonNamespace.NamespaceName)]
        public static UserDefinedMenuItemModel Create(IElementCreateInfo info)
        {
            var menuItem = new UserDefinedMenuItemModel();

            menuItem.Initialize(info);

            // Label lookup is switched off for the item. It then gets a localized default name and
            // the fixed tag USER_MENU_ITEM, which every item made here shares until changed.
            PanelLabel.SetShouldGetLabel(menuItem, false);
            menuItem.ItemName = LocalizedStrings.MenuDocument_DefaultItemName;
            menuItem.ItemTag = "USER_MENU_ITEM";

            return menuItem;
        }

        #endregion

        #region Serialization

        public override Type GetPropertyType(PropertySymbol identifier)
        {           
            // Names are matched as strings, so any symbol named IsChecked or Shortcut is typed
            // here, and every other symbol falls through to the base lookup.
            switch (identifier.Name)
            {
                case IsCheckedName:
                    return typeof(bool);
                case ShortcutName:
                    return typeof(string);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// A null item is ignored without notice here and in the three methods below, so none of
        /// them tells the caller that nothing happened.
        /// </summary>
        public void AddMenuItem(MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                AddComponent(menuItem);
            }
        }

        public void DeleteMenuItem(MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                RemoveComponent(menuItem);
            }
        }

        /// <summary>
        /// The index comes first, then the item; no range check is made here, so any limits are
        /// those of MoveComponent.
        /// </summary>
        public void MoveMenuItem(int newIndex, MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                MoveComponent(newIndex, menuItem);
            }
        }

        public void InsertMenuItem(int index, MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                InsertComponent(index, menuItem);
            }
        }

        #endregion

        #region UserDefinedMenuItemXamlGenerationHelper

        private sealed class UserDefinedMenuItemXamlHelper : MenuItemXamlHelper
        {
            /// <summary>
            /// One instance is shared by every item through XamlGenerationHelper; it has no
            /// instance fields.
            /// </summary>
            internal static readonly UserDefinedMenuItemXamlHelper Singleton = new UserDefinedMenuItemXamlHelper();

            public override Type ControlType
            {
                get
                {
                    return typeof(Controls.RuntimeMenuItem);
                }
            }

            /// <summary>
            /// IsChecked keeps its own name as the XAML attribute, while Shortcut is written as
            /// CultureInvariantInputGestureText on the runtime menu item; both use an empty
            /// namespace.
            /// </summary>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case IsCheckedName:
                        return new NameWithNamespace(IsCheckedName, string.Empty);
                    case ShortcutName:
                        return new NameWithNamespace("CultureInvariantInputGestureText", string.Empty);                               
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
        }

        #endregion
    }
}
