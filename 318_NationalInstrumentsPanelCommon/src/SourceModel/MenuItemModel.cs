/*
 * Base for menu item models. It stores a localizable display name and a tag as immediate property
 * values, builds a colon-separated tag path up the owner chain, and finds and caches its enclosing
 * menu. It returns a shared localizable-content service keyed by tag and a merge-source service
 * that makes merged tags unique. As a merge target, it inserts merged items just after itself in
 * its owner. When checksum options are attached, the identifier property is left out of generated
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Base model for menu items
    /// </summary>
    public abstract class MenuItemModel : LayoutControlModel, IMergeTarget
    {
        /// <summary>
        /// Filled lazily by the MenuModel property; nothing in this class resets it.
        /// </summary>
        private MenuModel _menuModel;

        /// <summary>
        /// Controlled text property that will be localized.
        /// </summary>
        public static readonly PropertySymbol ItemNameSymbol = 
            UIModel.ExposePropertySymbol<MenuItemModel>(ItemNameName, string.Empty).WithOverridableMetadata().AsLocalizablePropertyExpression(typeof(MenuItemModel));

        /// <summary>
        /// Property that holds a unique identifier for a given menu item.
        /// </summary>
        public static readonly PropertySymbol ItemTagSymbol = UIModel.ExposePropertySymbol<MenuItemModel>(ItemTagName, string.Empty);

        /// <summary>
        /// One instance shared by all menu items; it identifies an item's localizable content by
        /// its ItemTag.
        /// </summary>
        private static readonly ElementLocalizableContentService 
            _localizableContentService = new ElementLocalizableContentService(e => ((MenuItemModel)e).ItemTag);

        /// <summary>
        /// The name of the menu item. This property is localized.
        /// </summary>
        public string ItemName
        {
            get { return ImmediateValueOrDefault<string>(ItemNameSymbol); }
            set { SetOrReplaceImmediateValue(ItemNameSymbol, value); }
        }

        /// <summary>
        /// Identifies the menu item, making it unique within a menu.
        /// </summary>
        public string ItemTag
        {
            get { return ImmediateValueOrDefault<string>(ItemTagSymbol); }
            set { SetOrReplaceImmediateValue(ItemTagSymbol, value); }
        }

        /// <summary>
        /// The logical path name of this item, formed from the tag of this item and all 
        /// its parent menu items, separated by ':'.
        /// </summary>
        public string ItemPath
        {
            get
            {
                string path = string.Empty;
                // Walks up owners while they are menu items, prepending each tag. Example: tag
                // "Save" under item "File" under a menu gives "File:Save". If the starting item's
                // tag is empty, path stays empty, so the next ancestor's tag is taken without a
                // separator.
                for (Element model = this; model is MenuItemModel; model = model.Owner)
                {
                    var menuItem = model as MenuItemModel;
                    if (string.IsNullOrEmpty(path))
                    {
                        path = menuItem.ItemTag;
                    }
                    else
                    {
                        path = menuItem.ItemTag + ":" + path;
                    }
                }
                return path;
            }
        }

        public const string ItemTagName = "ItemTag";
        public const string ItemNameName = "ItemName";

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            string name = identifier.Name;
            // Both exposed properties are strings; any other property's type comes from the base.
            if ((name == ItemNameName) || (name == ItemTagName))
            {
                return typeof(string);
            }
            return base.GetPropertyType(identifier);
        }

        public override NationalInstruments.Core.QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(NationalInstruments.SourceModel.ILocalizableContentService))
            {
                return new NationalInstruments.Core.QueryResult<T>(_localizableContentService as T);
            }
            // The merge service is created on first request and reused for this item afterwards.
            if (typeof(T) == typeof(NationalInstruments.SourceModel.IUIModelMergeSourceService))
            {
                if (_uiModelMergeSourceService == null)
                {
                    _uiModelMergeSourceService = new MenuItemMergeSourceService();
                }
                return new NationalInstruments.Core.QueryResult<T>(_uiModelMergeSourceService as T);
            }
            return base.QueryService<T>();
        }

        private IUIModelMergeSourceService _uiModelMergeSourceService;

        /// <inheritdoc/>
        public override IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(ElementGenerationOptions options)
        {
            // MenuDefinition attaches these options when building its checksum script. Their
            // presence strips the identifier from generated properties, so that script does not
            // contain element identifiers.
            var checksumService = options.QueryService<TypedControlDefinitionChecksumGenerationOptions>().FirstOrDefault();
            if (checksumService != null)
            {
                return base.PropertiesForGenerate(options).Where(a => a.Key != Content.IdentifierPropertySymbol);
            }
            return base.PropertiesForGenerate(options);
        }

        internal MenuModel MenuModel
        {
            get
            {
                if (_menuModel == null)
                {
                    // Searches ancestors only, not the item itself. When no MenuModel is found,
                    // the cache stays null and the search runs again on the next read.
                    _menuModel = GetFirstAncestorOfType<MenuModel>();
                }
                return _menuModel;
            }
        }

        /// <inheritdoc/>
        public MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            MergeResult result = new MergeResult()
            {
                ElementsAdded = new List<Element>()
            };

            // Only menu items among toMerge are inserted and reported as added; other elements are
            // ignored.
            foreach (var item in toMerge.OfType<MenuItemModel>())
            {
                MergeMenuItemToParent(item);
                result.ElementsAdded.Add(item);
            }
            return result;
        }

        private void MergeMenuItemToParent(MenuItemModel item)
        {
            var parent = Owner as IMenuItemContainer;
            // The insertion index is the position just after this item among its owner's
            // components, so merged items land directly below it.
            var insertPoint = ListHelper.IndexOf(Owner.Components, this) + 1;
            if (parent != null)
            {
                parent.InsertMenuItem(insertPoint, item); // Merge just inserts below the current item
            }
        }

        /// <summary>
        ///  Initializes a new instance of this class when invoked by activation
        /// </summary>
        protected MenuItemModel()
        {
        }
    }
}
