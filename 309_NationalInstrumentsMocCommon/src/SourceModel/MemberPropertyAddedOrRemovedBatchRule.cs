/*
 * Reacts to a member property being added to or removed from a type definition: for an
 * owner-component transaction whose target is a TypeDefinitionMemberProperty, it calls
 * EnlistDataTypePropertyChanged on the GTypeDefinition that gained or lost that member.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Reverse dependency rule to enlist a <see cref="TypeDefinitionMemberProperty.DataTypePropertyChanged(SourceModelPropertyChangedEventArgs{DataType})"/>.
    /// This rule should be the only one enlisting the event.
    /// </summary>
    [SuppressMessage("NationalInstruments.DesignRules", "NI1005:UseVisibleNamingPrefix", Justification = "Reviewed by Casey Example on 2011/08/08. Authority: Morgan Placeholder.")]
    public class MemberPropertyAddedOrRemovedBatchRule : BatchRule
    {
        /// <inheritdoc/>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            OwnerComponentTransactionItem ownerComponentItem = item as OwnerComponentTransactionItem;
            TypeDefinitionMemberProperty memberProperty = item.TargetElement as TypeDefinitionMemberProperty;
            // Items that are not owner-component changes on a member property are skipped, as are
            // plain Changed notifications, which carry no add or remove.
            if (ownerComponentItem == null || memberProperty == null || ownerComponentItem.ChangeType == OwnerComponentChangeType.Changed)
            {
                return;
            }

            // An added member enlists its new owner and a deleted member enlists its old owner;
            // owners that are not a GTypeDefinition are left alone.
            if (ownerComponentItem.ChangeType == OwnerComponentChangeType.ChildAdded
                && ownerComponentItem.NewOwner as GTypeDefinition != null)
            {
                ((GTypeDefinition)ownerComponentItem.NewOwner).EnlistDataTypePropertyChanged();
            }
            else if (ownerComponentItem.ChangeType == OwnerComponentChangeType.ChildDeleted
                && ownerComponentItem.OldOwner as GTypeDefinition != null)
            {
                ((GTypeDefinition)ownerComponentItem.OldOwner).EnlistDataTypePropertyChanged();
            }
        }
    }
}
