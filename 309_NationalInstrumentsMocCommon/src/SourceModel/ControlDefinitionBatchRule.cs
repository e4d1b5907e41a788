/*
 * Keeps control definitions consistent while a batch of transaction items runs. Execute sorts each
 * item by kind (owner change, UI-model property, data-item property, attached UI-model property,
 * other property, binding collection) and sends it to a handler. Each handler first finds the
 * enclosing ControlDefinition. It then invalidates that definition's merge-script checksum and,
 * for structural or UI changes, recomputes its type definition's underlying type from the root
 * control. A per-batch dictionary records which of the two updates each definition has received,
 * so each is done at most once per definition per batch. Removing a binding also deletes the data
 * item once nothing else binds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Rules specifically for a <see cref="ControlDefinition"/> batch of transaction items.  Primarily used to
    /// update the control definition's type when its root control changes.
    /// </summary>
    public class ControlDefinitionBatchRule : BatchRule
    {
        /// <summary>
        /// These are bit flags, so one entry can record both updates. For example, a checksum
        /// invalidation (2) followed by a type update (1) is stored as 3.
        /// </summary>
        [Flags]
        private enum DefinitionUpdateType
        {
            None = 0,
            UpdatedType = 1,
            InvalidatedChecksum = 2
        }

        /// <summary>
        /// Records which updates each ControlDefinition has already received in the current batch.
        /// It stays null until the first SetUpdateType call, and both batch hooks reset it to null.
        /// </summary>
        private Dictionary<ControlDefinition, DefinitionUpdateType> _updatedControlDefinitions;

        /// <summary>
        /// The UI-model check runs before the general property checks, so an item that is a
        /// UIModelTransactionItem is always handled as one. A property item that targets a
        /// ControlDefinition itself gets no property handler and falls through to the
        /// binding-collection check.
        /// </summary>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var ownerChange = item as OwnerComponentTransactionItem;
            if (ownerChange != null)
            {
                HandleOwnerChange(ownerChange, context);
                return;
            }

            var uiModelChange = item as UIModelTransactionItem;
            var propertyChange = item as PropertyTransactionItem;
            if (uiModelChange != null)
            {
                HandleUIModelPropertyChange(uiModelChange, context);
                return;
            }
            if (propertyChange != null)
            {
                // Property targets are tested in order: data items, then UI models, then any other
                // element except the ControlDefinition itself.
                if (item.TargetElement is DataItem)
                {
                    HandleDataItemPropertyChange(propertyChange, context);
                    return;
                }
                if (item.TargetElement is UIModel)
                {
                    HandleAttachedUIModelPropertyChange(propertyChange, context);
                    return;
                }
                if (!(item.TargetElement is ControlDefinition))
                {
                    HandleNonUIModelPropertyChange(propertyChange, context);
                    return;
                }
            }

            // Only binding-collection items are acted on here; any other remaining item is
            // ignored.
            var dataItemBindingChange = item as GenericCollectionTransactionItem<DataItemBinding>;
            if (dataItemBindingChange != null)
            {
                HandleDataItemRemoval(dataItemBindingChange);
            }
        }

        protected override void OnBeginExecuteTransactionItems(IRuleExecuteContext context)
        {
            // Clearing at both the start and the end of a batch stops marks from one batch from
            // suppressing updates in the next.
            _updatedControlDefinitions = null;
        }

        protected override void OnEndExecuteTransactionItems(IRuleExecuteContext context)
        {
            _updatedControlDefinitions = null;
        }

        /// <summary>
        /// Both updates apply whether the component joined or left a control definition.
        /// </summary>
        private void HandleOwnerChange(OwnerComponentTransactionItem change, IRuleExecuteContext context)
        {
            ControlDefinition controlDefinition;
            OwnerComponentChange<Element, ControlDefinition> controlDefOwnerChange;
            if (IsInterestingOwnerChange(change, out controlDefinition, out controlDefOwnerChange))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                UpdateDataTypeIfNecessary(controlDefOwnerChange);
            }
        }

        private void HandleDataItemPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            ControlDefinition controlDefinition;
            if (IsInterestingDataItemPropertyChange(change, out controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
            }
        }

        private void HandleNonUIModelPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            ControlDefinition controlDefinition;
            if (IsInterestingNonUIModelPropertyChange(change, out controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
            }
        }

        private void HandleUIModelPropertyChange(UIModelTransactionItem change, IRuleExecuteContext context)
        {
            ControlDefinition controlDefinition;
            if (IsInterestingUIModelPropertyChange(change, out controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                // The casts yield null for UI-model items that are not property-expression items.
                // Both callees then do nothing.
                UpdateDataTypeIfNecessary(controlDefinition, change as PropertyExpressionTransactionItem);
                UpdateDataItemNameIfNecessary(change as PropertyExpressionTransactionItem);
            }
        }

        /// <summary>
        /// Handles control <see cref="TransactionItem"/>s that contain <see cref="UIModel"/>s instead of
        /// <see cref="Control"/>s.
        /// Does currently not handle OwnerChange. When changing ControlDefinition some placeholder control is created. This leads to the data item name being changed but no property.
        /// </summary>
        private void HandleAttachedUIModelPropertyChange(PropertyTransactionItem change, IRuleExecuteContext context)
        {
            ControlDefinition controlDefinition;
            if (IsInterestingAttachedUIModelPropertyChange(change, out controlDefinition))
            {
                InvalidateMergeScriptChecksum(controlDefinition, context);
                // Uses the PropertyTransactionItem overload, which reads the changed UI model from
                // TargetElement instead of TargetModel.
                UpdateDataTypeIfNecessary(controlDefinition, change);
            }
        }

        /// <summary>
        /// Renames the default data item to follow its control's label. This happens only for the
        /// Text property of a rooted label, only when the new text is non-empty and differs
        /// ordinally from the old, and only when the labelled model sits directly on a root panel.
        /// For example, changing a label from "Speed" to "Rpm" sets the data item name to "Rpm",
        /// while clearing the label leaves the name as it was.
        /// </summary>
        private void UpdateDataItemNameIfNecessary(PropertyExpressionTransactionItem propertyItem)
        {
            if (propertyItem?.TargetElement is LabelModel label && label.Rooted && propertyItem.PropertyName == "Text")
            {
                var oldValue = (string)propertyItem.OldValue;
                var newValue = (string)propertyItem.NewValue;
                // We need to make sure that the value is not null or empty here. If it is, we shouldn't try to set the data item name with an empty string.
                if (!string.IsNullOrEmpty(newValue) && string.Compare(newValue, oldValue, StringComparison.Ordinal) != 0)
                {
                    var uiModel = (VisualModel)label.LabelOwner;
                    if (uiModel.VisualParent is IRootPanel)
                    {
                        var dataitem = ((UIModel)uiModel).ToBindable().GetDefaultPropertyDataItem();
                        if (!(dataitem is null))
                        {
                            dataitem.Name = newValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a data item removed from a ControlDefinition only when the owner's binding
        /// manager holds no other binding to it. A data item that is still bound elsewhere
        /// survives.
        /// </summary>
        private void HandleDataItemRemoval(GenericCollectionTransactionItem<DataItemBinding> change)
        {
            if (change.TargetElement is ControlDefinition && change.ChangeType == CollectionChangeTypes.Remove)
            {
                var binder = change.TargetElement.GetDataItemOwner();
                var removedDataItem = change.Item.Target;
                if (!binder.BindingManager.GetBindings(removedDataItem).Any())
                {
                    removedDataItem.Delete();
                }
            }
        }

        /// <summary>
        /// Reports an owner change that moves a component into or out of a ControlDefinition,
        /// searching from the new owner first. The record is built with a null old owner when the
        /// definition is found through the new owner, and with a null new owner when it is found
        /// through the old one. If both owners lie under definitions, only the new owner's
        /// definition is reported.
        /// </summary>
        private bool IsInterestingOwnerChange(
            OwnerComponentTransactionItem change,
            out ControlDefinition controlDefinition,
            out OwnerComponentChange<Element, ControlDefinition> controlDefOwnerChange)
        {
            controlDefinition = null;
            controlDefOwnerChange = default(OwnerComponentChange<Element, ControlDefinition>);
            if (change == null) { return false; }

            if (TryFindControlDefinition(change.NewOwner, out controlDefinition))
            {
                controlDefOwnerChange = new OwnerComponentChange<Element, ControlDefinition>(change.TargetElement, null, controlDefinition);
                return true;
            }
            if (TryFindControlDefinition(change.OldOwner, out controlDefinition))
            {
                controlDefOwnerChange = new OwnerComponentChange<Element, ControlDefinition>(change.TargetElement, controlDefinition, null);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any property change on an element inside a ControlDefinition qualifies, whatever the
        /// property.
        /// </summary>
        private bool IsInterestingNonUIModelPropertyChange(PropertyTransactionItem change, out ControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (change == null) { return false; }
            if (!TryFindControlDefinition(change.TargetElement, out controlDefinition)) { return false; }
            return true;
        }

        private bool IsInterestingUIModelPropertyChange(UIModelTransactionItem change, out ControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (change == null) { return false; }
            if (!TryFindControlDefinition(change.TargetModel, out controlDefinition)) { return false; }

            var propertyName = change.PropertyName;
            // For a model owned directly by the root panel, Top and Left edits are rejected, so
            // moving it neither invalidates the checksum nor retypes the definition.
            if (change.TargetModel.Owner is IRootPanel)
            {
                if (propertyName == "Top" || propertyName == "Left") { return false; }
            }

            return true;
        }

        private bool IsInterestingAttachedUIModelPropertyChange(PropertyTransactionItem change, out ControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (change == null) { return false; }
            if (!TryFindControlDefinition(change.TargetElement, out controlDefinition)) { return false; }
            return true;
        }

        /// <summary>
        /// A data-item change qualifies only when the data item is owned by a TypeDefinition whose
        /// default control is a ControlDefinition. It must also be one of the four listed
        /// properties; every other property returns false.
        /// </summary>
        private bool IsInterestingDataItemPropertyChange(PropertyTransactionItem change, out ControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (change == null) { return false; }
            var dataItem = change.TargetElement as DataItem;
            if (dataItem == null) { return false; }
            var typeDef = dataItem.Owner as TypeDefinition;
            if (typeDef == null || typeDef.DefaultControl == null) { return false; }
            // A type definition's default control is a GTypeControlDefinition, whose own rule
            // (GTypeControlDefinitionBatchRule) handles its data items; only a ControlDefinition is
            // this rule's.
            controlDefinition = (Element)typeDef.DefaultControl as ControlDefinition;
            if (controlDefinition == null) { return false; }

            var propertyName = change.PropertyName;
            // These properties affect the display of the control (on both sides of the terminal), not the actual type of the control
            if (propertyName == "DefaultValue" || propertyName == "UserDescription" || propertyName == "BufferSize" || propertyName == "IsLatched")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Owner changes of labels never trigger retyping. Any other component retypes the
        /// definition that gained or lost it.
        /// </summary>
        private void UpdateDataTypeIfNecessary(OwnerComponentChange<Element, ControlDefinition> ownerChange)
        {
            if (!ownerChange.IsValid || ownerChange.Component is LabelModel) { return; }

            if (ownerChange.ChangeType == OwnerComponentChangeType.Add)
            {
                UpdateType(ownerChange.NewOwner);
            }
            else if (ownerChange.ChangeType == OwnerComponentChangeType.Remove)
            {
                UpdateType(ownerChange.OldOwner);
            }
        }

        /// <summary>
        /// Skips retyping when the definition was already retyped this batch, or when the changed
        /// model (or, for a label, its owner) has no valid control type. The definition handed to
        /// UpdateType is looked up again from the changed model.
        /// </summary>
        private void UpdateDataTypeIfNecessary(ControlDefinition controlDefinition, PropertyExpressionTransactionItem change)
        {
            if (change != null && !HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType) && ChangedTargetModelHasValidControlType(change.TargetModel))
            {
                UpdateType(FindControlDefinition(change.TargetModel));
            }
        }

        private void UpdateDataTypeIfNecessary(ControlDefinition controlDefinition, PropertyTransactionItem change)
        {
            if (change != null && change.TargetElement is UIModel targetModel && !HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType) && ChangedTargetModelHasValidControlType(targetModel))
            {
                UpdateType(FindControlDefinition(change.TargetElement));
            }
        }

        /// <summary>
        /// Falls back to the label's owner, so editing the label of a control with a valid type
        /// still counts.
        /// </summary>
        private bool ChangedTargetModelHasValidControlType(UIModel targetModel)
        {
            if (targetModel.GetControlType().IsValidControlType())
            {
                return true;
            }
            if (targetModel is LabelModel label && label.LabelOwner != null)
            {
                return label.LabelOwner.GetControlType().IsValidControlType();
            }

            return false;
        }

        /// <summary>
        /// Sets the type definition's underlying type from the definition's root control. It uses
        /// Void when there are no root controls or several. Otherwise it uses the data type of the
        /// control's default-property data item, or Void if the control has none. Only these two
        /// branches mark the definition, so an invalid definition is left unmarked and can be
        /// retried later in the same batch.
        /// </summary>
        private void UpdateType(ControlDefinition controlDefinition)
        {
            if (controlDefinition == null || controlDefinition.TypeDefinition == null || HasUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType)) { return; }

            if (controlDefinition.HasNoRootControl || controlDefinition.HasMultipleRootControls)
            {
                controlDefinition.TypeDefinition.UnderlyingType = PFTypes.Void;
                SetUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType);
            }
            else if (controlDefinition.IsValid)
            {
                // The no-root and multiple-root cases are excluded by the branch above before
                // First() is taken.
                var controlModel = controlDefinition.GetRootControls().First().ToBindable();
                var dataItem = controlModel.GetDefaultPropertyDataItem();
                controlDefinition.TypeDefinition.UnderlyingType = dataItem?.DataType ?? PFTypes.Void;
                SetUpdateType(controlDefinition, DefinitionUpdateType.UpdatedType);
            }
        }

        /// <summary>
        /// Invalidates the checksum once per definition per batch; later calls in the same batch
        /// return early.
        /// </summary>
        private void InvalidateMergeScriptChecksum(ControlDefinition controlDefinition, IRuleExecuteContext context)
        {
            if (HasUpdateType(controlDefinition, DefinitionUpdateType.InvalidatedChecksum)) { return; }
            controlDefinition.InvalidateMergeScriptChecksum();
            SetUpdateType(controlDefinition, DefinitionUpdateType.InvalidatedChecksum);
        }

        /// <summary>
        /// Tests whether all bits of type are recorded for the definition, while None matches only
        /// an entry stored exactly as None. A missing entry, or any lookup before the dictionary
        /// exists, gives false. For example, a stored 3 tested with 1 gives true, and a stored 2
        /// tested with 1 gives false.
        /// </summary>
        private bool HasUpdateType(ControlDefinition controlDefinition, DefinitionUpdateType type)
        {
            DefinitionUpdateType updateType;
            if (_updatedControlDefinitions != null && _updatedControlDefinitions.TryGetValue(controlDefinition, out updateType))
            {
                if (type == DefinitionUpdateType.None)
                {
                    return updateType == DefinitionUpdateType.None;
                }
                return (updateType & type) == type;
            }

            return false;
        }

        /// <summary>
        /// Creates the dictionary on first use and merges the new flag into any existing one. For
        /// example, an existing 1 plus 2 stores 3.
        /// </summary>
        private void SetUpdateType(ControlDefinition controlDefinition, DefinitionUpdateType type)
        {
            _updatedControlDefinitions = _updatedControlDefinitions ?? new Dictionary<ControlDefinition, DefinitionUpdateType>();

            DefinitionUpdateType updateType;
            if (_updatedControlDefinitions.TryGetValue(controlDefinition, out updateType))
            {
                type |= updateType;
            }

            _updatedControlDefinitions[controlDefinition] = type;
        }

        /// <summary>
        /// A null element yields false with a null definition.
        /// </summary>
        private static bool TryFindControlDefinition(Element element, out ControlDefinition controlDefinition)
        {
            controlDefinition = null;
            if (element == null) { return false; }
            controlDefinition = FindControlDefinition(element);
            return controlDefinition != null;
        }

        /// <summary>
        /// Returns the element itself if it is a ControlDefinition, otherwise the nearest ancestor
        /// that is one, with the search bounded at the model definition level. It returns null if
        /// none is found.
        /// </summary>
        private static ControlDefinition FindControlDefinition(Element element)
        {
            return element.GetFirstSelfAndAncestorOfType<ControlDefinition>(StopAtAncestor.ModelDefinition);
        }
    }
}
