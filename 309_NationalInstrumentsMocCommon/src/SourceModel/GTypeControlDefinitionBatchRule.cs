using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A BatchRule that updates information in a <see cref="GTypeControlDefinition"/> and/or its associated classes as necessary.
    /// </summary>
    public class GTypeControlDefinitionBatchRule : BatchRule
    {
        /// <summary>
        /// Flags so one definition can record both updates in a single entry; None must stay zero
        /// for the bitwise tests in HasUpdateType.
        /// </summary>
        [Flags]
        private enum DefinitionUpdateType
        {
            None = 0,
            UpdatedType = 1,
            InvalidatedChecksum = 2
        }

        /// <summary>
        /// Per-batch record of which definitions already had their type updated or checksum
        /// invalidated, so repeated items in one commit do the work once. Null means nothing
        /// recorded yet.
        /// </summary>
        private Dictionary<GTypeControlDefinition, DefinitionUpdateType> _updatedControlDefinitions;

        /// <summary>
        /// Called by the Batch Manager to execute a TransactionItem that was posted from some other rule.
        /// </summary>
        /// <param name="item">The TransactionItem that is being executed</param>
        /// <param name="context">The IRuleExecuteContext in which the rule is invoked</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // It is important to raise/lower the type based on the owner changes.
            if (item is OwnerComponentTransactionItem ownerComponentChange)
            {
                // Owner changes are checked first because UIModelTransactionItem and property
                // items are tested in order and only one branch runs per item.
                HandleOwnerChange(ownerComponentChange, context);
                // All callbacks done for PropertyTransactionItem are mutually exclusive, so we only
                // need to look for one type of PropertyTransactionItem and stop there.
            }
            else if (item is UIModelTransactionItem uiModelChange) // The other two property changes are base types of this one.
            {
                HandleUIModelPropertyChange(uiModelChange, context);
            }
            // GTypeControlDefinition can be a property on a DataItem and we need to do some special edge case handling.
            // Changes to DataItem properties should call InvalidateMergeScriptChecksum.
            // A change on the GTypeControlDefinition itself is not handled as a non UI model property change because
            // that function only works if the change is posted "inside" the control definition.
            else if (item is PropertyTransactionItem propertyChange && !(item.TargetElement is GTypeControlDefinition))
            {
                // If the property change was on a data item or a UI model within a data item we need to do some special handling.
                if (item.TargetElement is DataItem)
                {
                    HandleDataItemPropertyChange(propertyChange, context);
                }
                else if (item.TargetElement is UIModel)
                {
                    HandleAttachedUIModelPropertyChange(propertyChange, context);
                }
                else
                {
                    HandleNonUIModelPropertyChange(propertyChange, context);
                }
            }
            // If a DataItem is removed from every DataItemOwner than it should no longer exist so delete it.
            // We need to leave it alive when it's not bound to anything though to allow users to create standalone Globals.
            // They are considered standalone because if multiple UI items are bound to the same data item remove and
            // undo or redo calls by the user can lead to the data item existing without anything bound to it because
            // the removes/adds happen individually.
            else if (item is GenericCollectionTransactionItem<DataItemBinding> bindingChange)
            {
                HandleDataItemRemoval(bindingChange);
            }
        }

        /// <summary>
        /// Called when a batch of TransactionItems associated with a particular ICommit is about to be processed by this rule
        /// </summary>
        /// <param name="context">The IRuleExecuteContext in which the rule is invoked</param>
        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // Reset at both ends of a batch so marks from a previous commit never suppress updates
            // in the next one.
            _updatedControlDefinitions = null;
        }

        /// <summary>
        /// Called when a batch of TransactionItems associated with a particular ICommit has completed processing by this rule
        /// </summary>
        /// <param name="context">The IRuleExecuteContext in which the rule is invoked</param>
        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            _updatedControlDefinitions = null;
        }

        #region Property change callbacks.

        /// <summary>
        /// This handles any element being added to or removed from a control definition.
        /// </summary>
        /// <param name="change">Transaction item indicating the control was added or removed.</param>
        /// <param name="context">Rule execution context.</param>
        private void HandleOwnerChange(OwnerComponentTransactionItem change, IRuleExecuteContext context)
        {
            // Either the new or the old owner must sit inside a control definition; moves between
            // unrelated elements are ignored.
            if (IsInterestingOwnerChange(change, out var controlDefinition, out var controlDefinitionOwnerChange))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                // Checksum is invalidated before the type update; both calls are guarded by the
                // per-batch marks, so order only matters for which mark is set first.
                UpdateDataTypeIfNecessary(controlDefinitionOwnerChange);
            }
        }

        /// <summary>
        /// This handles properties changed on the data item of a type definition that need to invalidate
        /// the checksum stored on its default control definition.
        /// </summary>
        /// <param name="change">Transaction item indicating the property change.</param>
        /// <param name="context">Rule execution context.</param>
        private void HandleDataItemPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            if (IsInterestingDataItemPropertyChange(change, out var controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
            }
        }

        /// <summary>
        /// This handles any non UIModel properties changed in a type definition. Things like
        /// the NamingStrategy changing need to invalidate the checksum stored on the type definition.
        /// </summary>
        /// <param name="change">Transaction item indicating the property change.</param>
        /// <param name="context">Rule execution context.</param>
        private void HandleNonUIModelPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            if (IsInterestingNonUIModelPropertyChange(change, out var controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
            }
        }

        /// <summary>
        /// This handles UI model properties changed in a type definition.
        /// </summary>
        /// <param name="change">Transaction item indicating the property change.</param>
        /// <param name="context">Rule execution context.</param>
        private void HandleUIModelPropertyChange(UIModelTransactionItem change, IRuleExecuteContext context)
        {
            if (IsInterestingUIModelPropertyChange(change, out var controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                // The cast yields null for UIModel items that are not property expressions, and
                // the overload then does nothing.
                UpdateDataTypeIfNecessary(controlDefinition, change as PropertyExpressionTransactionItem);
                // A non-expression item gives null here too, and the method then does nothing.
                UpdateDataItemNameIfNecessary(change as PropertyExpressionTransactionItem);
            }
        }

        /// <summary>
        /// This handles non-UIModel properties changed in a type definition that are due to attached UI models
        /// such as a label being changed. These items need to raise the type and invalidate the checksum stored
        /// on the type definition but need special handling of events because they come in from outside the UI model.
        /// </summary>
        /// <param name="change">Transaction item indicating the property change.</param>
        /// <param name="context">Rule execution context.</param>
        private void HandleAttachedUIModelPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            if (IsInterestingAttachedUIModelPropertyChange(change, out var controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                UpdateDataTypeIfNecessary(controlDefinition, change);
            }
        }

        #endregion Property change callbacks.

        /// <summary>
        /// Changing the name of a label should change the name of the DataItem in a type definition to keep it synchronized
        /// to limit confusion.  This only needs to be done on direct edits off the type definition in Panel Definition editor
        /// rather than renames of the master type definition, which is why we wait for the old name not to match the current name
        /// before doing anything (inside type definition rename is going to set a value that's synchronized to it already).
        /// </summary>
        private void UpdateDataItemNameIfNecessary(PropertyExpressionTransactionItem propertyItem)
        {
            if (propertyItem?.TargetElement is LabelModel labelModel)
            {
                // Only rooted labels and only their Text property drive a rename; other label
                // properties never touch the data item.
                if (labelModel.Rooted && propertyItem.PropertyName == nameof(LabelModel.Text))
                {
                    var oldValue = (string)propertyItem.OldValue;
                    var newValue = (string)propertyItem.NewValue;

                    // If the new value isn't null or empty and it's different than the existing name attempt to rename
                    // the matching data item if it exists and is the default. (which implies we're going to match its name)
                    if (!string.IsNullOrEmpty(newValue) && !string.Equals(newValue, oldValue, StringComparison.Ordinal))
                    {
                        // The cast assumes every label owner here is a VisualModel; any other
                        // owner type throws.
                        var labelOwner = (VisualModel)labelModel.LabelOwner;

                        // Only perform renaming for non-free labels that are bound to their owner controls.
                        if (labelOwner.VisualParent is IRootPanel && labelOwner.LabelLinked)
                        {
                            var labelOwnerBindable = labelOwner.ToBindable();

                            // If there's no default property defined then this is a void type and we cannot match a data item.
                            var dataItem = DataItemHelpers.GetDefaultPropertyDataItem(labelOwnerBindable);
                            if (dataItem != null)
                            {
                                // Renames only the default-property data item; other data items
                                // bound to the control keep their names.
                                dataItem.Name = newValue;
                            }
                        }
                    }
                }
            }
        }

        #region Post Process Processing

        /// <summary>
        /// Support scenarios where the type definition can still hold onto a data item even though it is not bound to any UI items.
        /// When remove/add is called on a Global Data Item it is called discretely multiple times in a consistent sequence.  However we
        /// don't know if the add is coming from an undo, redo, or direct user action.  Given that we need to allow light bulb fixups that
        /// return an item to its bound state to find the original item as well as to allow GVIs to support unbound Global Data Items we
        /// cannot delete on remove.  Instead, we check for removes on the data item binding collection.  Because the collection is not
        /// part of an element we listen directly for changes to every relevant data item binding collection rather than listen on the parent.
        /// At the end if there are no uses of the Data Item we treat it as if it standalone and self-delete.
        /// </summary>
        /// <param name="change">The TransactionItem that is being executed</param>

        private void HandleDataItemRemoval(GenericCollectionTransactionItem<DataItemBinding> change)
        {
            // Only removals from a control definition's binding collection are handled; adds and
            // other owners pass through.
            if (change.TargetElement is GTypeControlDefinition controlDefinition && change.ChangeType == CollectionChangeTypes.Remove)
            {
                var dataItemOwner = controlDefinition.GetDataItemOwner();
                var dataItem = change.Item.Target;

                // Deletes the data item only when no binding to it remains, so with two controls
                // bound, removing one keeps it alive.
                if (!dataItemOwner.BindingManager.GetBindings(dataItem).Any())
                {
                    dataItem.Delete();
                }
            }
        }

        #endregion

        #region Change Interestingness Check

        private bool IsInterestingOwnerChange(
            OwnerComponentTransactionItem change,
            out GTypeControlDefinition controlDefinition,
            out OwnerComponentChange<Element, GTypeControlDefinition> controlDefinitionOwnerChange)
        {
            controlDefinition = null;
            controlDefinitionOwnerChange = default(OwnerComponentChange<Element, GTypeControlDefinition>);

            if (change == null)
            {
                return false;
            }

            // New owner is tried first, so a move between two definitions is reported as a Set on
            // the new one and the old definition gets no update from this item.
            if (TryFindControlDefinition(change.NewOwner, out controlDefinition))
            {
                controlDefinitionOwnerChange = new OwnerComponentChange<Element, GTypeControlDefinition>(change.TargetElement, null, controlDefinition);
                return true;
            }

            if (TryFindControlDefinition(change.OldOwner, out controlDefinition))
            {
                controlDefinitionOwnerChange = new OwnerComponentChange<Element, GTypeControlDefinition>(change.TargetElement, controlDefinition, null);
                return true;
            }

            return false;
        }

        private bool IsInterestingNonUIModelPropertyChange(PropertyTransactionItem change, out GTypeControlDefinition controlDefinition)
        {
            controlDefinition = null;

            if (change == null)
            {
                return false;
            }

            if (!TryFindControlDefinition(change.TargetElement, out controlDefinition))
            {
                return false;
            }

            return true;
        }

        private bool IsInterestingUIModelPropertyChange(UIModelTransactionItem change, out GTypeControlDefinition controlDefinition)
        {
            controlDefinition = null;

            if (change == null)
            {
                return false;
            }

            if (!TryFindControlDefinition(change.TargetModel, out controlDefinition))
            {
                return false;
            }

            var propertyName = change.PropertyName;

            // Moving a control that sits directly on the root panel does not change the definition.
            if (change.TargetModel.Owner is IRootPanel)
            {
                if (propertyName == "Top" || propertyName == "Left")
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsInterestingAttachedUIModelPropertyChange(PropertyTransactionItem change, out GTypeControlDefinition controlDefinition)
        {
            controlDefinition = null;

            if (change == null)
            {
                return false;
            }

            if (!TryFindControlDefinition(change.TargetElement, out controlDefinition))
            {
                return false;
            }

            return true;
        }

        private bool IsInterestingDataItemPropertyChange(PropertyTransactionItem change, out GTypeControlDefinition controlDefinition)
        {
            controlDefinition = null;

            if (change == null)
            {
                return false;
            }

            if (change.TargetElement is not DataItem dataItem)
            {
                return false;
            }

            // Only data items owned directly by a type definition that has a default control are
            // considered.
            if (dataItem.Owner is not TypeDefinition typeDefinition || typeDefinition.DefaultControl == null)
            {
                return false;
            }

            controlDefinition = typeDefinition.DefaultControl;
            var propertyName = change.PropertyName;

            // Only these four properties change merged output; other data item edits leave the
            // checksum valid.
            if (string.Equals(propertyName, nameof(DataItem.DefaultValue), StringComparison.Ordinal) ||
                string.Equals(propertyName, "UserDescription", StringComparison.Ordinal) ||
                string.Equals(propertyName, nameof(DataItem.BufferSize), StringComparison.Ordinal) ||
                string.Equals(propertyName, nameof(DataItem.IsLatched), StringComparison.Ordinal))
            {
                return true;
            }

            return false;
        }

        #endregion Change Interestingness check

        #region Updating Functions

        /// <summary>
        /// Updates the <see cref="GTypeControlDefinition"/>'s TypeDefinition's type if the owner was actually changed.
        /// </summary>
        /// <remarks>
        /// The owner change transaction item event has the unintuitive behavior of firing twice for each change, once for removal
        /// before to the change and once for addition after the change.  This means we need to do the update on the new owner and
        /// not the old when the change type is Set or clear the value from the type when changed to a totally unrooted state (no old value).
        /// We also don't need to do any type processing if the change is actually on the labels.
        /// 
        /// If the target element is a label we are updating its LabelOwner rather than the label itself and we do not need to do any type changes
        /// as a result.  Relatedly, we do not update the DefaultPropertyName either as there is a constraint that the default property and default label names must match.
        /// We leave the default property name where it is unless the label owner changes which this function handles.
        /// </remarks>
        /// <param name="ownerChange">The owner change that might have changed the type.</param>
        private void UpdateDataTypeIfNecessary(OwnerComponentChange<Element, GTypeControlDefinition> ownerChange)
        {
            // Labels never change the type, and invalid changes carry no owner to update.
            if (!ownerChange.IsValid || ownerChange.Component is LabelModel)
            {
                return;
            }

            // Set uses the new owner and Clear the old one, matching the two firings of an owner
            // change.
            if (ownerChange.ChangeType == OwnerComponentChangeType.Set)
            {
                UpdateType(ownerChange.NewOwner);
            }
            else if (ownerChange.ChangeType == OwnerComponentChangeType.Clear)
            {
                UpdateType(ownerChange.OldOwner);
            }
        }

        private void UpdateDataTypeIfNecessary(GTypeControlDefinition controlDefinition, PropertyExpressionTransactionItem change)
        {
            // Skipped once the type was updated in this batch, so the first qualifying change in a
            // commit wins.
            if (change != null && !HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType) && ChangedTargetModelHasValidControlType(change.TargetModel))
            {
                UpdateType(FindControlDefinition(change.TargetModel));
            }
        }

        private void UpdateDataTypeIfNecessary(GTypeControlDefinition controlDefinition, PropertyTransactionItem change)
        {
            if (change != null && change.TargetElement is UIModel targetModel && !HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType) && ChangedTargetModelHasValidControlType(targetModel))
            {
                UpdateType(FindControlDefinition(change.TargetElement));
            }
        }

        /// <summary>
        /// A label counts as valid when its owner control has a valid type, so label edits can
        /// still refresh the type.
        /// </summary>
        private bool ChangedTargetModelHasValidControlType(UIModel targetModel)
        {
            if (targetModel.GetControlType().IsValidControlType())
            {
                return true;
            }

            if (targetModel is LabelModel label && label.LabelOwner != null)
            {
                // The cast assumes the label owner is a UIModel.
                var labelOwnerType = ((UIModel)label.LabelOwner).GetControlType();
                return labelOwnerType.IsValidControlType();
            }

            return false;
        }

        /// <summary>
        /// Updates the Underlying type of the <see cref="GTypeControlDefinition.TypeDefinition"/>.
        /// </summary>
        /// <param name="controlDefinition">The control definition whose type needs updating.</param>
        private void UpdateType(GTypeControlDefinition controlDefinition)
        {
            if (controlDefinition == null || controlDefinition.TypeDefinition == null || HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType))
            {
                return;
            }

            // If we have no root control, or multiple root controls, then set our type to Void.
            if (controlDefinition.HasNoRootControl || controlDefinition.HasMultipleRootControls)
            {
                controlDefinition.TypeDefinition.UnderlyingType = SolvaNia.Void;
                SetUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType);
            }
            else if (controlDefinition.IsValid)
            {
                // Get the data item for the default value of the only root control.
                var dataItem = DataItemHelpers.GetDefaultPropertyDataItem(controlDefinition.GetRootControls().First().ToBindable());
                // A root control without a default-property data item also yields Void.
                controlDefinition.TypeDefinition.UnderlyingType = dataItem?.DataType ?? SolvaNia.Void;
                SetUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType);
            }
        }

        #endregion Updating Functions

        #region Invalidation functions

        private void InvalidateMergeScriptChecksum(GTypeControlDefinition controlDefinition, IRuleExecuteContext context)
        {
            if (HasUpdateType(controlDefinition, DefinitionUpdateType.InvalidatedChecksum))
            {
                return;
            }

            controlDefinition.InvalidateMergeScriptChecksum();
            SetUpdateType(controlDefinition, DefinitionUpdateType.InvalidatedChecksum);
        }

        #endregion Invalidation functions

        #region Misc Helper Functions

        #region Updating helpers

        private bool HasUpdateType(GTypeControlDefinition controlDefinition, DefinitionUpdateType type)
        {
            if (_updatedControlDefinitions != null)
            {
                if (_updatedControlDefinitions.TryGetValue(controlDefinition, out var value))
                {
                    // None is zero, so the bit test would always succeed; it is compared for
                    // equality instead.
                    if (type == DefinitionUpdateType.None)
                    {
                        return value == DefinitionUpdateType.None;
                    }

                    return (value & type) == type;
                }
            }

            return false;
        }

        private void SetUpdateType(GTypeControlDefinition controlDefinition, DefinitionUpdateType type)
        {
            _updatedControlDefinitions = _updatedControlDefinitions ?? new Dictionary<GTypeControlDefinition, DefinitionUpdateType>();
            if (_updatedControlDefinitions.TryGetValue(controlDefinition, out var value))
            {
                // Merges with flags already set, so marking the checksum never clears an earlier
                // type mark.
                type |= value;
            }

            _updatedControlDefinitions[controlDefinition] = type;
        }
        #endregion Updating helpers

        private static bool TryFindControlDefinition(Element element, out GTypeControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (element == null)
            {
                return false;
            }

            controlDefinition = FindControlDefinition(element);
            return controlDefinition != null;
        }

        private static GTypeControlDefinition FindControlDefinition(Element element)
        {
            // Includes the element itself, so a definition passed directly is found.
            return element.GetFirstSelfAndAncestorOfType<GTypeControlDefinition>(StopAtAncestor.NeverStop);
        }

        #endregion Misc Helper Functions
    }
}
