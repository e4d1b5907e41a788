using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Naming;

using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.LabVIEW.ExecutionFramework.Interfaces;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    public class DataItemBatchRule : ModelBatchRule
    {
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // Property changes run first, then parent-child inserts, then removals, so renames and
            // type swaps are applied before unused items are deleted; the results are merged into
            // one status.
            var results = new List<TransactionResultStatus>();
            results.Add(HandleProperties(transactions, context));
            results.Add(HandleParentChild(transactions, context));
            results.Add(HandleRemoval(transactions, context));
            return context.TransactionHelper.GetEffectiveResult(results);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleParentChild(List<TransactionItem> transactions, TransactionContext context)
        {
            var ownerChangeTransactions = transactions.ChildInsertChanges<DataItem, VirtualInstrument>();
            foreach (var change in ownerChangeTransactions)
            {
                // A data item newly inserted into a VI gets a valid call state at once.
                change.EnsureCallState();
            }
            return TransactionResultStatus.Ignore;
        }

        private TransactionResultStatus HandleRemoval(List<TransactionItem> transactions, TransactionContext context)
        {
            // A tag on the parent transaction turns off deleting unused data items for this whole
            // batch.
            if (context.ParentTransaction.GetTag(DataItem.DontCleanupReferences) != null)
            {
                return TransactionResultStatus.Ignore;
            }

            // The VI is taken from the first change that leads to one, also through a removed
            // element's old parent, since a deleted element may no longer reach the VI through its
            // own target.
            VirtualInstrument virtualInstrument = GetVirtualInstrument(transactions);
            if (virtualInstrument != null)
            {
                foreach (var item in transactions)
                {
                    var usedChange = item as GenericCollectionTransactionItem<DataAccessor>;
                    var boundChange = item as GenericCollectionTransactionItem<DataItemBinding>;
                    var dataItem = item.TargetElement as DataItem;
                    if (dataItem != null)
                    {
                        // The bindings are read before any delete in this iteration, so the
                        // default-property check sees the bindings that existed when the accessor
                        // was removed.
                        var oldBindings = virtualInstrument.BindingManager.GetBoundControls(dataItem).Select(binding =>
                            new DataItemDPBinding(binding.ControlModel, binding.Property));

                        // data accessors are removed
                        if (usedChange != null && usedChange.ChangeType == CollectionChangeTypes.Removed)
                        {
                            // does anyone else use this data item?
                            if (!dataItem.DataAccessors.Any() && !dataItem.IsSelfSustaining)
                            {
                                // are we bound to a default property?
                                if (!oldBindings.Any(binding => binding.IsDefaultProperty))
                                {
                                    // it's now unused and not self-sustaining, get rid of it
                                    dataItem.Delete();
                                }
                            }
                        }
                    }

                    // binding is removed
                    if (boundChange != null && boundChange.TargetElement is VirtualInstrument &&
                       boundChange.ChangeType == CollectionChangeTypes.Removed)
                    {
                        dataItem = boundChange.Item.DataItem;

                        // does anyone else use this data item?
                        if (!virtualInstrument.BindingManager.GetBoundControls(dataItem).Any())
                        {
                            // are we self sustaining?
                            if (!dataItem.DataAccessors.Any() && !dataItem.IsSelfSustaining)
                            {
                                // it's now unused and not self-sustaining, get rid of it
                                dataItem.Delete();
                            }
                        }

                        // if this binding was a default property, and does not have another default property bound, try to paste it back
                        // the default property (we do this after removing this dataItem, so if we paste back a default
                        // item in the rule execution we have a "clean" state)
                        var xamlElement = boundChange.Item.ControlModel;
                        // The removed binding is rebuilt here to test whether it was on the
                        // default property; the item may already have been deleted above.
                        var oldBinding = new DataItemDPBinding(boundChange.Item.ControlModel, boundChange.Item.Property);
                        // A default data item is restored only for a control still attached to the
                        // model that has no other default-property data item, so a deleted control
                        // or a second default binding is never added.
                        if (oldBinding.IsDefaultProperty && xamlElement.State == ContentState.Attached &&
                           DataItemHelpers.GetDefaultPropertyDataItem(xamlElement) == null)
                        {
                            DataItemHelpers.TryMakeDefaultDataItem(boundChange.Item.ControlModel);
                        }
                    }
                }
            }

            return TransactionResultStatus.Ignore;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private VirtualInstrument GetVirtualInstrument(List<TransactionItem> transactions)
        {
            VirtualInstrument virtualInstrument = null;
            foreach (var change in transactions)
            {
                // The first target that resolves to a VI wins; later changes in the batch are not
                // checked.
                virtualInstrument = VirtualInstrument.GetVirtualInstrument(change.TargetElement as Element);

                if (virtualInstrument != null)
                {
                    return virtualInstrument;
                }

                var parentChildChange = change as ParentChildTransactionItem;
                if (parentChildChange != null)
                {
                    virtualInstrument = VirtualInstrument.GetVirtualInstrument(parentChildChange.OldParent);

                    if (virtualInstrument != null)
                    {
                        return virtualInstrument;
                    }
                }
            }

            // This is null when no change in the batch resolves to a VI, and HandleRemoval then
            // does nothing.
            return virtualInstrument;
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "context", Justification = "TODO")]
        private TransactionResultStatus HandleProperties(List<TransactionItem> transactions, TransactionContext context)
        {
            var propertyChanges = transactions.OfType<PropertyTransactionItem>().Where(t => t.TargetElement is DataItem);

            var result = TransactionResultStatus.Ignore;
            foreach (var propertyChange in propertyChanges)
            {
                if (propertyChange.PropertyName == "Name")
                {
                    result = HandleDataItemNameChange(propertyChange);
                }
                else if (propertyChange.PropertyName == "DataType" && (propertyChange.OldValue != null))
                {
                    result = HandleDataItemDataTypeChange(propertyChange);
                }
                else if (propertyChange.PropertyName == "CallIndex")
                {
                    result = HandleDataItemCallIndexChange(propertyChange);
                }
                else if (propertyChange.PropertyName == "CallDirection")
                {
                    result = HandleDataItemCallDirectionChange(propertyChange);
                }

                // Only the first handler that does not ignore decides the outcome; later property
                // changes in the batch are not processed once one cancels.
                if (result != TransactionResultStatus.Ignore)
                {
                    return result;
                }
            }

            return TransactionResultStatus.Ignore;
        }

        private TransactionResultStatus HandleDataItemCallDirectionChange(PropertyTransactionItem change)
        {
            var dataItem = change.TargetElement as DataItem;
            // A CallIndex of -1 means no call position yet; EnsureCallState gives one before
            // conflicts are resolved against it.
            if (dataItem.CallIndex == -1)
            {
                dataItem.EnsureCallState();
            }

            // if we have a new position, swap out anyone on that position
            ResolveOverlappingDataItems(dataItem, dataItem.CallIndex);

            return TransactionResultStatus.Ignore;
        }

        private TransactionResultStatus HandleDataItemCallIndexChange(PropertyTransactionItem change)
        {
            int newCallIndex = (int)change.NewValue;
            // Only a real position (0 or more) can clash; setting -1 clears the position and needs
            // no resolving.
            if (newCallIndex > -1)
            {
                var dataItem = change.TargetElement as DataItem;

                // if we have a new position, swap out anyone on that position
                ResolveOverlappingDataItems(dataItem, newCallIndex);
            }

            return TransactionResultStatus.Ignore;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ResolveOverlappingDataItems(DataItem dataItem, int newCallIndex)
        {
            var virtualInstrument = dataItem.VirtualInstrument;

            // get all of the DIs that overlap this location and move them
            var conflictingDataItems = dataItem.CallIndexConflicts();
            foreach (var conflictingDataItem in conflictingDataItems)
            {
                // Every item that clashes is moved to the slot just after the new index, so two or
                // more conflicts end up sharing that slot; for a new index of 3, each conflict
                // gets 4, and those later CallIndex changes run this rule again.
                conflictingDataItem.CallIndex = newCallIndex + 1;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleDataItemNameChange(PropertyTransactionItem change)
        {
            var dataItem = (DataItem)change.TargetElement;

            string oldName = NationalInstruments.SourceModel.Naming.QualifiedName.ToStringOrDefault(change.OldValue as NationalInstruments.SourceModel.Naming.QualifiedName);
            string newName = NationalInstruments.SourceModel.Naming.QualifiedName.ToStringOrDefault(change.NewValue as NationalInstruments.SourceModel.Naming.QualifiedName);
            // A null or empty name is refused, which cancels the whole transaction.
            if (string.IsNullOrEmpty(newName))
            {
                return TransactionResultStatus.Cancel;
            }

            var qualifiedName = new NationalInstruments.SourceModel.Naming.QualifiedName(newName);

            // check for unique name:
            bool nameCollision = dataItem.VirtualInstrument.Resolve(qualifiedName).Any(d => d != dataItem);
            // A front-panel control with the same name is only a clash if it is not bound to this
            // data item; a bound control may legitimately share the name.
            nameCollision |= dataItem.VirtualInstrument.FrontPanel.Resolve(qualifiedName).OfType<XamlElement>().Any(c => !dataItem.DPBindings().Any(x => (x.Control == c)));

            if (nameCollision)
            {
                // The unique name is checked against both the VI and its front panel, since either
                // scope can hold a clashing name.
                newName = (new IQualifiedScope[] { dataItem.VirtualInstrument, dataItem.VirtualInstrument.FrontPanel }).GetUniqueName(newName);
            }

            // set the new name
            dataItem.Name = new NationalInstruments.SourceModel.Naming.QualifiedName(newName);

            // if there are any bindings, mirror the data item's rename in other places like the prop bindings
            var virtualInstrument = VirtualInstrument.GetVirtualInstrument(dataItem);
            if (virtualInstrument != null && virtualInstrument.FrontPanel != null)
            {
                // this keeps bindings in the BindingManager's ItemToTargetsMapping dictionary up to date, and can be observed by DII
                if (string.IsNullOrEmpty(oldName) || !virtualInstrument.Resolve(new NationalInstruments.SourceModel.Naming.QualifiedName(oldName)).OfType<DataItem>().Any())
                {
                    var bindings = virtualInstrument.BindingManager.GetBoundControls(dataItem);

                    // if there is one binding, and it's a default prop binding, update the control
                    // we're not worried about nested data items because this should only happen for default properties
                    // NOTE: if we support indicators on clusters, this will need to change.
                    if (bindings.Count() == 1)
                    {
                        var binding = bindings.First();
                        DependencyPropertyInfo defaultProperty;
                        if (binding.ControlModel.TryGetDefaultDependencyProperty(out defaultProperty))
                        {
                            var defaultPropertyName = defaultProperty.PropertyName;
                            if (binding.Property == defaultPropertyName)
                            {
                                binding.ControlModel.Name = new NationalInstruments.SourceModel.Naming.QualifiedName(newName);
                            }
                        }
                    }
                }

                // expose the name change more broadly by raising PropertyChanged event on the TargetElement
                ((change.TargetElement as Element)).OnPropertyChanged("Usage");
            }

            return TransactionResultStatus.Ignore;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private TransactionResultStatus HandleDataItemDataTypeChange(PropertyTransactionItem change)
        {
            var dataItem = change.TargetElement as DataItem;

            // make sure all of our bindings are the proper type.
            // this handles applying the new type to ports and indicators
            var controlsToReplace = new List<KeyValuePair<XamlElement, Type>>();
            foreach (var binding in dataItem.DPBindings())
            {
                var child = binding.Control;
                if (child is IProvidePropertyBindingBehavior)
                {
                    // if the types don't match
                    var propertyIDataType = change.NewValue as IDataType;
                    var childIDataType = child.GetPropertyIDataType(binding.PropertyIdentifier);
                    // Types are compared by reference, so two equal type objects that are not the
                    // same instance still cause the control type to be looked up.
                    if (propertyIDataType != childIDataType)
                    {
                        var childType = ((IProvidePropertyBindingBehavior)child).GetControlTypeInCategory(binding.PropertyIdentifier, propertyIDataType);

                        // if the child is the wrong type, replace it
                        if (child.ReflectedType != childType)
                        {
                            controlsToReplace.Add(new KeyValuePair<XamlElement, Type>(child, childType));
                        }
                    }
                }
            }

            // Replacement is done after the binding loop so DPBindings is not enumerated while
            // controls are being swapped out.
            foreach (var kvp in controlsToReplace)
            {
                // we don't need a binding history because this data item already exists. leave it be
                kvp.Key.ReplaceWithType(kvp.Value, null);
            }

            return TransactionResultStatus.Ignore;
        }
    }
}
