/*
 * When a user-defined menu item is merged into a menu definition or next to a user-defined item,
 * rewrites its tag to a name unique among the target menu's tags.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides instances of Panel models when merging into another models.
    /// </summary>
    public class MenuItemMergeSourceService : PanelMergeSourceService
    {
        /// <inheritdoc/>
        public override void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            var menu = target as MenuDefinition;
            var menuItem = target as UserDefinedMenuItemModel;
            var menuModel = menu != null ? menu.Menu : null;
            // A user-defined item target overrides a definition target. Any other target leaves
            // menuModel null, so no renaming happens.
            menuModel = menuItem != null ? menuItem.MenuModel : menuModel;
            var merged = forModel as UserDefinedMenuItemModel;
            if (merged != null && menuModel != null)
            {
                merged.ItemTag = resolver.GetUniqueName(merged.ItemTag, menuModel, menuModel.GetAllItemTags(null));
            }
        }
    }
}
