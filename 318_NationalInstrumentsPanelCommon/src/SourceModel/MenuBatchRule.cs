/*
 * Keeps menu item tags consistent when a batch of transactions completes; MenuDefinition registers
 * it as its batch rule. First it handles collapsed property changes: a newly set tag is made
 * unique within its menu, and a renamed item's tag follows its name when the tag looks generated
 * or matched the old name. Then it handles newly added items, giving each a tag that is unique in
 * the menu it joined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A rule which ensures properties of MenuModels are consistent
    /// </summary>
    public class MenuBatchRule : BatchRule
    {
        /// <summary>
        /// Runs the batch rule on the specified collection of transactions
        /// </summary>
        /// <param name="transactions">Transactions to be processed by the rule.</param>
        /// <param name="context">Context of the current transaction being executed.</param>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // When the context says intermediate rules should not run, tags are left exactly as
            // the transactions set them.
            if (context.ShouldRunIntermediateRules)
            {
                var propertyItems = UIModel.CollapsedPropertyExpressionItems(transactions);
                HandlePropertyChanges(propertyItems, context);
                var ownerComponentChanges = transactions.OfType<OwnerComponentTransactionItem>();
                HandleAdd(ownerComponentChanges, context);
            }
        }
        private void HandlePropertyChanges(IEnumerable<CollapsedPropertyExpressionTransactionItem> propertyItems,
            IRuleExecuteContext context)
        {
            foreach (var propertyItem in propertyItems)
            {
                // Ensuring ItemTag's are unique
                if (propertyItem.PropertyName == MenuItemModel.ItemTagName)
                {
                    var previousTag = (string)propertyItem.OldValue;
                    var newTag = (string)propertyItem.NewValue;
                    // A null or empty tag is left as is, and so is one ordinally equal to the old
                    // tag. Because the comparison is ordinal, a case-only change counts as a
                    // change.
                    if (!string.IsNullOrEmpty(newTag) && !string.Equals(newTag, previousTag, StringComparison.Ordinal))
                    {
                        var menuItem = propertyItem.TargetElement as UserDefinedMenuItemModel;
                        if (menuItem != null && menuItem.MenuModel != null)
                        {
                            // Items not yet inside a menu have no MenuModel and keep the tag they
                            // were given.
                            menuItem.ItemTag = menuItem.MenuModel.GetUniqueItemTag(menuItem, newTag);
                        }
                    }
                }

                // This check is independent of the tag branch above, so one pass can handle both a
                // tag change and a name change on the same item.
                if (propertyItem.PropertyName == MenuItemModel.ItemNameName)
                {
                    var previousName = (string)propertyItem.OldValue;
                    var newName = (string)propertyItem.NewValue;
                    if (string.Equals(newName, previousName, StringComparison.Ordinal))
                        continue;
                    if (string.IsNullOrEmpty(newName))
                        continue;
                    var menuItem = propertyItem.TargetElement as UserDefinedMenuItemModel;
                    // Only user-defined items get this handling. The tag then follows the name
                    // when it contains USER_MENU_ITEM or equals the old name. Example: renaming
                    // "Open" to "Load" with tag "Open" gives tag "Load", while tag "FileOpen"
                    // stays.
                    if (menuItem == null)
                        continue;
                    //If the tag hasn't been user defined we'll update it to match the new name
                    if (menuItem.ItemTag.Contains("USER_MENU_ITEM") || previousName == menuItem.ItemTag)
                        menuItem.ItemTag = newName;
                }
            }
        }

        /// <summary>
        /// Only moves from no owner to an owner count as additions; moves between owners and
        /// removals are skipped. The menu is taken from a user-defined parent item's MenuModel, or
        /// from the new owner when that owner is itself a MenuModel. Any other owner leaves the tag
        /// unchanged.
        /// </summary>
        private void HandleAdd(IEnumerable<OwnerComponentTransactionItem> transactions, IRuleExecuteContext context)
        {
            foreach (var transactionItem in transactions)
            {
                var menuItem = transactionItem.TargetElement as UserDefinedMenuItemModel;
                if (menuItem == null || transactionItem.NewOwner == null || transactionItem.OldOwner != null)
                    continue;
                var owner = transactionItem.NewOwner as UserDefinedMenuItemModel;
                MenuModel menuModel = owner != null ? owner.MenuModel : transactionItem.NewOwner as MenuModel;
                if (menuModel != null)
                    menuItem.ItemTag = menuModel.GetUniqueItemTag(menuItem, menuItem.ItemTag);
            }
        }
    }
}
