using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using QualifiedName = NationalInstruments.Core.QualifiedName;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A menu: the root of a tree of menu items (<see cref="MenuItemModel"/>), whose item tags are unique in the
    /// whole tree.
    /// </summary>
    public class MenuModel : LayoutControlModel, IMenuItemContainer
    {
        private const string ElementName = "Menu";

        /// <summary>
        /// Whether the menu is the application's menu (the one a panel's window shows), rather than a shortcut menu.
        /// </summary>
        public static readonly PropertySymbol IsApplicationMenuSymbol = ExposePropertySymbol<MenuModel>(nameof(IsApplicationMenu), false);

        /// <summary>
        /// The name of the menu document the menu is linked to, relative to the file that holds the menu, as a property.
        /// </summary>
        public static readonly PropertySymbol TargetPropertySymbol = ExposeStaticProperty<MenuModel>(
            nameof(Target), menu => menu.Target, (menu, value) => menu.Target = (QualifiedName)value,
            PropertySerializers.QualifiedNameSerializer, QualifiedName.Empty);

        private QualifiedName _target = QualifiedName.Empty;

        /// <summary>
        /// Only <see cref="Create"/> makes menus.
        /// </summary>
        protected MenuModel()
        {
        }

        /// <summary>
        /// Gets or sets whether the menu is the application's menu.
        /// </summary>
        public bool IsApplicationMenu
        {
            get => ImmediateValueOrDefault<bool>(IsApplicationMenuSymbol);
            set => SetOrReplaceImmediateValue(IsApplicationMenuSymbol, value);
        }

        /// <summary>
        /// Gets or sets the name of the menu document the menu is linked to, relative to the file that holds the menu (empty:
        /// the default menu); the menu depends on that document (<see cref="MenuDependency"/>).
        /// </summary>
        public QualifiedName Target
        {
            get => _target;
            set
            {
                value = value ?? QualifiedName.Empty;
                if (!Equals(_target, value))
                {
                    var oldValue = _target;
                    _target = value;
                    UpdateMenuDependency();
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Target), oldValue, value, (v, _) =>
                    {
                        _target = v;
                        UpdateMenuDependency();
                    });
                }
            }
        }

        /// <summary>
        /// Gets the dependency of the menu (what it was made from, which its panel reports as its own), or null.
        /// </summary>
        public IQualifiedDependency MenuDependency => Dependencies.FirstOrDefault(this);

        private void UpdateMenuDependency()
        {
            Dependencies.RemoveOfType<SimpleDependency>(this);
            if (!_target.IsEmpty)
            {
                Dependencies.Add(this, new SimpleDependency(this, null, true) { Target = _target });
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, PanelCommonNamespace.NamespaceName);

        /// <summary>
        /// Creates a menu.
        /// </summary>
        /// <param name="info">The information the menu is created with.</param>
        /// <returns>The menu.</returns>
        [XmlParserFactoryMethod(ElementName, PanelCommonNamespace.NamespaceName)]
        public static MenuModel Create(IElementCreateInfo info)
        {
            var menu = new MenuModel();
            menu.Initialize(info);
            // A menu gets no panel label.
            PanelLabel.SetShouldGetLabel(menu, false);
            return menu;
        }

        /// <summary>
        /// Gets the tags of the items of the menu, at any depth, but for one item's.
        /// </summary>
        /// <param name="excludedItem">The item whose tag is left out, or null.</param>
        /// <returns>The tags.</returns>
        public IEnumerable<string> GetAllItemTags(MenuItemModel excludedItem)
        {
            return GetDescendantsBreadthFirst().OfType<MenuItemModel>()
                .Where(item => item != excludedItem)
                .Select(item => item.ItemTag)
                .ToList();
        }

        /// <summary>
        /// Gets a tag for an item that no other item of the menu has: the desired one, or it with a number appended.
        /// </summary>
        /// <param name="item">The item (its own tag does not clash).</param>
        /// <param name="desiredTag">The tag the item is to have.</param>
        /// <returns>The unique tag.</returns>
        public string GetUniqueItemTag(MenuItemModel item, string desiredTag)
        {
            return GetAllItemTags(item).CreateUniqueName(desiredTag);
        }

        /// <inheritdoc />
        public void AddMenuItem(MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                AddComponent(menuItem);
            }
        }

        /// <inheritdoc />
        public void DeleteMenuItem(MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                RemoveComponent(menuItem);
            }
        }

        /// <inheritdoc />
        public void MoveMenuItem(int newIndex, MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                MoveComponent(newIndex, menuItem);
            }
        }

        /// <inheritdoc />
        public void InsertMenuItem(int index, MenuItemModel menuItem)
        {
            if (menuItem != null)
            {
                InsertComponent(index, menuItem);
            }
        }
    }
}
