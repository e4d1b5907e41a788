using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using UniqueNameHelpers = NationalInstruments.SourceModel.UniqueNameHelpers;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Synchronizes data item with data accessors upon creation/deletion of front panel controls.
    /// </summary>
    public class DataItemBatchRule : BatchRule
    {
        /// <summary>
        /// Called when the rule is initialized for the first time within the context of a transaction. Determines when the rule must be executed within
        /// the current transaction.
        /// </summary>
        /// <param name="context">The context of the rule's execution.</param>
        /// <returns>The levels of the rule's execution.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Rules rooted at a diagram, or with no root set, run inside the transaction so their
            // edits join it; every other root waits until the transaction has ended.
            if (context.IsRootElementUnsetOrMatches<Diagram>())
            {
                return ModelBatchRuleExecuteLevels.DuringTransaction;
            }
            else
            {
                return ModelBatchRuleExecuteLevels.AfterTransaction;
            }
        }

        /// <summary>
        /// Executes the rule against the element.
        /// </summary>
        /// <param name="transactions">The transactions applied to this element that have not yet been processed by this rule.</param>
        /// <param name="context">The context for the rule's execution.</param>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // Order matters: renames, retypes and call indexes are settled first, then call state
            // for newly inserted items, and only then are accessors and controls added or removed
            // against the updated items.
            HandleProperties(transactions, context);
            HandleParentChild(transactions, context);
            HandleAddRemove(transactions, context);
        }

        private static void HandleParentChild(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            //When data items are added, there could be taginst changes that
            //can't always be serialized correctly. One example would be setting the call state
            //for a data item, which includes a taginst to its function definition to optimize between the two data items
            //for callstate.
            foreach (DataItem insertedChild in transactions.ComponentInsertChanges<DataItem, FunctionDefinition>())
            {
                insertedChild.EnsureCallState();
            }
        }

        private static void HandleProperties(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            foreach (var dataItemChanges in CollapseDataItemPropertyChanges(
                transactions.OfType<PropertyTransactionItem>().Where(t => t.TargetElement is DataItem)))
            {
                if (dataItemChanges.PropertyName == "Name")
                {
                    HandleDataItemNameChange(dataItemChanges);
                }
                else if (dataItemChanges.PropertyName == "DataType" && dataItemChanges.OldValue != null)
                {
                    HandleDataItemDataTypeChange(dataItemChanges);
                }
                else if (dataItemChanges.PropertyName == "CallIndex")
                {
                    HandleDataItemCallIndexChange(dataItemChanges);
                }
                else if (dataItemChanges.PropertyName == "CallDirection")
                {
                    HandleDataItemCallDirectionChange(dataItemChanges);
                }
                else if (dataItemChanges.PropertyName == "TypeDefinitionTargets")
                {
                    HandleDataItemTypeDefinitionTargetsChange(dataItemChanges);
                }
            }
            
            foreach (PropertyExpressionTransactionItem change in transactions.OfType<PropertyExpressionTransactionItem>().Where(t => t.TargetElement is VisualModel))
            {

                // Only a switch from unlinked to linked takes the data item's name; unlinking
                // leaves the control name as it is.
                if (change.PropertyName == "LabelLinked" && change.OldValue is bool && (bool)change.OldValue == false)
                {
                    HandleLinkedLabelChange((VisualModel)change.TargetElement);
                }
            }
        }

        private static IEnumerable<DataItemPropertyChange> CollapseDataItemPropertyChanges(IEnumerable<PropertyTransactionItem> dataItemChanges)
        {
            foreach (var changeGroup in dataItemChanges.GroupBy(change => new
            {
                DataItem = (DataItem)change.TargetElement,
                PropertyName = change.PropertyName
            }))
            {
                // Compare the value before the first change in the group with the value after the
                // last one, so a property edited several times in one transaction counts as a
                // single change, e.g. "A" to "B" to "A" collapses to no change at all.
                object originalValue = changeGroup.First().OldValue;
                object finalValue = changeGroup.Last().NewValue;
                //some extra checks to ensure that we don't return with values that match and prevents propagation of
                //the change to the data access, the rule would then revert back to the old value unless we check here first
                bool changed = (originalValue == null && finalValue != null) || (originalValue != null && !originalValue.Equals(finalValue));
                // Equal qualified names may still differ in a way the default Equals ignores, so
                // they are compared again with the second argument set to false; that difference
                // still has to reach the accessors, or the rule would revert to the old value.
                if (!changed && originalValue is QualifiedName)
                {
                    QualifiedName originalName = (QualifiedName) originalValue;
                    QualifiedName finalName = (QualifiedName) finalValue;

                    changed = !originalName.Equals(finalName, false);
                }
                
                if (changed)
                {
                    // Only the first transaction item is kept, and later handlers read its parent
                    // transaction from it.
                    yield return new DataItemPropertyChange
                    {
                        DataItem = changeGroup.Key.DataItem,
                        PropertyName = changeGroup.Key.PropertyName,
                        OldValue = originalValue,
                        NewValue = finalValue,
                        TransactionItem = changeGroup.First()
                    };
                }
            }
        }

        private static void HandleDataItemCallDirectionChange(DataItemPropertyChange change)
        {
            var dataItem = change.DataItem;
            // -1 means no call index has been assigned, so call state is set up before overlaps
            // are resolved against the index.
            if (dataItem.CallIndex == -1)
                dataItem.EnsureCallState();
            ResolveOverlappingDataItems(dataItem, dataItem.CallIndex);
        }

        private static void HandleDataItemCallIndexChange(DataItemPropertyChange change)
        {
            var newValue = (int)change.NewValue;
            // Negative indexes, such as -1 for unassigned, never take part in overlap resolution.
            if (newValue > -1)
            {
                ResolveOverlappingDataItems(change.DataItem, newValue);
            }
        }

        private static void ResolveOverlappingDataItems(DataItem dataItem, int newCallIndex)
        {
            IDataItemOwner owner = dataItem.DataItemOwner;
            ResolveOverlappingDataItems(owner == null ? null : owner.DataItems, dataItem, newCallIndex);
        }
        
        /// <summary>
        /// if there is already a data item with the same call index and before call is selected, move it after to handle consecutive calls
        /// </summary>
        /// <param name="context">a list of data items among which to look for overlapping ones</param>
        /// <param name="dataItem">the new incoming data item to potentially move</param>
        /// <param name="newCallIndex">the index of the new data item</param>
        public static void ResolveOverlappingDataItems(IEnumerable<DataItem> context, DataItem dataItem, int newCallIndex)
        {
            // The conflicts are copied with ToList first, because changing CallIndex below can
            // change what CallIndexConflicts yields while it is being iterated.
            foreach (DataItem item in dataItem.CallIndexConflicts(context).ToList())
            {
                // Every conflicting item is moved to the next index, e.g. an item at 3 pushes a
                // conflict to 4; an item already at 4 is not checked again here.
                item.CallIndex = newCallIndex + 1;
            }
        }

        private static void HandleDataItemNameChange(DataItemPropertyChange propertyChange)
        {
            DataItem dataItem = propertyChange.DataItem;

            // An item with no owner is being deleted, so its name is not made unique and no
            // control is renamed.
            if (dataItem.Owner == null)
            {
                // we're about to be deleted
                return;
            }

            string originalName = dataItem.Name;
            Verifier.Verify(originalName, !string.IsNullOrEmpty(originalName), ExceptionGenerator.InvalidOperation, "data item name can not be null");

            // The new name is made unique among the owner's data items and written back; this
            // assignment raises another Name change that the rule sees on a later pass.
            var uniqueName = DataItem.GetUniqueName(dataItem.DataItemOwner, dataItem, originalName);
            dataItem.Name = uniqueName;
            HandleFrontPanelDataItemRename(propertyChange, uniqueName);
        }

        private static void HandleFrontPanelDataItemRename(DataItemPropertyChange change, string newName)
        {
            var dataItem = change.DataItem;
            var oldName = (string) change.OldValue;
            var functionDefinition = FunctionDefinition.GetFunctionDefinition(dataItem);

            if (functionDefinition == null || functionDefinition.Panel == null)
                return; //no action is required

            var oldNameExists = !string.IsNullOrEmpty(oldName) && functionDefinition.MatchingDataItems(oldName).Any();
            // The control is renamed only when the old name no longer belongs to any data item, or
            // when the old and new names reduce to the same unique base name; otherwise the
            // control may still stand for the old name.
            if (!oldNameExists || UniqueNameHelpers.CreateUniqueName(newName) == UniqueNameHelpers.CreateUniqueName(oldName))
            {
                var bindings = functionDefinition.BindingManager.GetBindings(dataItem);
                // A control is renamed only when exactly one binding exists and it uses the
                // control's default property, so a control bound through a secondary property
                // keeps its own name.
                if(bindings.HasExactly(1))
                {
                    var binding = bindings.First();
                    if (binding.PropertySymbol == binding.Bindable.DefaultBindableProperty)
                    {
                        binding.Bindable.Name = newName;
                    }
                }
            }

            // Raises a change on Usage so dependants of the item are refreshed after the rename.
            change.DataItem.TransactionRecruiter.EnlistPropertyChanged(change.DataItem, "Usage"); //this will be overwritten by name change.
        }

        private static void HandleDataItemDataTypeChange(DataItemPropertyChange change)
        {
            var dataItem = change.DataItem;

            var type = dataItem.DataType;
            foreach (var binding in dataItem.GetBindings())
            {   
                var bindable = binding.Bindable.Element as UIModel;
                // Controls linked to a type definition keep their own type, and only bindings on
                // the default property follow the item's data type.
                if (bindable != null && binding.PropertySymbol.Equals(binding.Bindable.DefaultBindableProperty) && !bindable.IsConnectedToTypeDefinition())
                {
                    var typedBindable = bindable as IAdaptToType;
                    if (typedBindable != null)
                    {
                        typedBindable.RepresentationType = type;
                    }
                }
            }
        }
        
        private static void HandleDataItemTypeDefinitionTargetsChange(DataItemPropertyChange change)
        {
            var dataItem = change.DataItem;
            var dataItemOwner = dataItem.GetDataItemPanelOwner();
            bool supportsUserTypeDefinitions = dataItemOwner != null && dataItemOwner.SupportsUserTypeDefinitions;

            var oldTypeDefinitions = (IEnumerable<TypeDefinitionDependency>)change.OldValue;
            var newTypeDefinitions = (IEnumerable<TypeDefinitionDependency>)change.NewValue;

            var anyBindings = dataItem.GetBindings().Any();

            //single sg runner cannot have front panels, so always create front panel object if a type definition is removed
            if (!supportsUserTypeDefinitions && oldTypeDefinitions.Any() && !newTypeDefinitions.Any() && !anyBindings)
            {
                AttemptToCreateDefaultControlIfNoneExists(dataItem, change.TransactionItem.ParentTransaction, true);
            }
        }
        
        private static void HandleLinkedLabelChange(VisualModel visualModel)
        {
            if (visualModel.LabelLinked)
            {
                DataItem defaultDataItem = visualModel.ToBindable().GetDefaultPropertyDataItem();
                if (defaultDataItem != null)
                {
                    visualModel.ToPanelControl().Name = defaultDataItem.Name;
                }
            }
        }

        //Finds one of the source elements in the pair, and returns the function definition
        private FunctionDefinition GetFunctionDefinition(IEnumerable<TransactionItem> transactions)
        {
            FunctionDefinition functionDefinition = null;

            foreach (var transaction in transactions)
            {
                functionDefinition = FunctionDefinition.GetFunctionDefinition(transaction.TargetElement);

                if(functionDefinition != null)
                {
                    return functionDefinition;
                }

                var ownerComponentTransaction = transaction as OwnerComponentTransactionItem;
                if(ownerComponentTransaction != null)
                {
                    functionDefinition = FunctionDefinition.GetFunctionDefinition(ownerComponentTransaction.OldOwner);
                    if(functionDefinition != null)
                    {
                        return functionDefinition;
                    }
                }
            }

            return functionDefinition;
        }

        private TransactionResultStatus HandleAddRemove(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
        {
            // With this tag present, accessors and controls are not cleaned up in any way by this
            // rule.
            if (context.HasTag(DataItem.DoNotCleanupReferences))
            {
                //There are certain times, for example when cleaning up Constants that our tool will not be the
                //one to change the BD references.  Provide an opt-out for those cases.
                return TransactionResultStatus.NoChange;
            }
            var functionDefinition = GetFunctionDefinition(transactions);
            // Without a function definition there is no binding manager or unplaced item set to
            // work with, so nothing is changed.
            if (functionDefinition != null)
            {
                foreach (var transaction in transactions)
                {
                    var dataAccessorChanges = transaction as GenericCollectionTransactionItem<DataAccessor>;
                    var bindingChanges = transaction as GenericCollectionTransactionItem<DataItemBinding>;
                    var ownerChange = transaction as OwnerComponentTransactionItem;

                    var dataItem = transaction.TargetElement as DataItem;
                    if (dataItem != null)
                    {
                        // If the transaction is targeting a DataItem, then we know the FunctionDefinition is not a TargetElement for this transaction, and we have to find
                        // the data item's equivalent values from the FunctionDefinition's perspective.
                        
                        //Make a copy of the datum's bindings that is in the context of the function definition to look at.
                        //In a single call state scenario, both need to be looked at as functions may share a datum
                        var bindings = functionDefinition.BindingManager.GetBindings(dataItem).Select(binding => new DataItemBinding(dataItem, binding.Bindable, binding.PropertySymbol)); 

                        // Three cases follow when the last accessor is removed: no default binding
                        // deletes the item, a single default binding to an unplaced control
                        // deletes both, and anything else keeps the item alive with a fresh
                        // unplaced accessor.
                        if (dataAccessorChanges != null && dataAccessorChanges.ChangeType == CollectionChangeTypes.Remove)
                        {
                            //When representations complete add/remove operations, there are three possibilities that we need to be aware of:
                            if (!dataItem.DataAccessors.Any()) //IF IT WAS A DATA ACCESSOR THAT WAS REMOVED
                            {
                                //1) The Data Accessor was removed from a Data Item that had a binding and we need to remove the Data Item
                                if (!bindings.Any(binding => binding.IsDefaultProperty))
                                {
                                    dataItem.Delete();
                                }//otherwise set it back to view only.
                                else if (bindings.Any(binding => binding.IsDefaultProperty) && bindings.Count() == 1 && bindings.First().Bindable.Element.IsUnplacedItem())
                                {
                                    //if it ONLY has a view only binding, check both orphan Data Item and move the binding then delete the view only object.
                                    //The view only object could be in the panel unplaced items or some other owner.
                                    var firstBinding = bindings.First();
                                    // The binding is removed before the control and the item are
                                    // deleted, so no binding is left pointing at a deleted
                                    // element.
                                    functionDefinition.BindingManager.RemoveBinding(firstBinding.Bindable, firstBinding.PropertySymbol);
                                    firstBinding.Bindable.Element.Delete();
                                    dataItem.Delete();
                                }
                                else //forcefully keep the Data Item alive otherwise it will get removed later
                                {
                                    // Without an accessor the item would be removed later as an
                                    // orphan, so an unplaced accessor is added with its direction
                                    // taken from the control.
                                    var newDataAccesor = dataItem.DefaultDataAccessorForRules;
                                    SetDataAccessorDirectionFromControl(context, newDataAccesor, dataItem);
                                    dataItem.AddLinkedDataAccessor(newDataAccesor);
                                    functionDefinition.DiagramUnplacedItems.AddChild(newDataAccesor);
                                }
                            }
                        }
                        else if (ownerChange != null && ownerChange.ChangeType == OwnerComponentChangeType.Insert)
                        {
                            // Only newly created items that have a control but no accessor get an
                            // unplaced accessor on insert.
                            if (dataItem.SingleBinding != null && !dataItem.DataAccessors.Any() && dataItem.State == ElementState.Created)
                            {
                                //If our single binding did not have an accessor, add one now
                                var newDataAccesor = dataItem.DefaultDataAccessorForRules;
                                SetDataAccessorDirectionFromControl(context, newDataAccesor, dataItem);
                                dataItem.AddLinkedDataAccessor(newDataAccesor);
                                functionDefinition.DiagramUnplacedItems.AddChild(newDataAccesor);
                            }

                            // This step runs for every inserted data item, whether or not an
                            // accessor was added above.
                            AttemptToCreateDefaultControlIfNoneExists(dataItem, transaction.ParentTransaction, false);
                        }
                    }

                    ProcessBindingChanges(bindingChanges, functionDefinition);

                    ProcessAccessorChanges(dataAccessorChanges, functionDefinition);
                }
            }

            // The status is always Unmodified, including when items were deleted or created.
            return TransactionResultStatus.NoChange;
        }

        private static void AttemptToCreateDefaultControlIfNoneExists(DataItem dataItem, ITransactionInfo parentTransaction, bool forceControlCreation)
        {
            bool hasControl = dataItem.SingleBinding != null;
            bool hasDataAccessor = dataItem.DataItemOwner != null && dataItem.DataAccessors.Any() && dataItem.State == ElementState.Created;
            bool isSelectedFromPalette = parentTransaction.IsInteractiveOperation(InteractiveOperationKind.SelectFromPalette);
            // A control is created only for an item with no control whose accessor is live, and
            // only for a palette drop unless it is forced.
            if (hasControl || !hasDataAccessor || (!isSelectedFromPalette && !forceControlCreation))
            {
                return;
            }

            var firstDataAccessor = dataItem.DataAccessors.First();
            // A read-only accessor gets an output control, and every other direction gets an input
            // control.
            var direction = firstDataAccessor.Direction == Direction.Output ? Directionality.Output : Directionality.Input;

            var host = dataItem.Host;
            var mergeScriptTask = dataItem.CreateControlMergeScriptAsync(firstDataAccessor, direction);
            // Creating a control is abandoned if the merge script is not ready at once, since this
            // rule cannot wait for it.
            if (!mergeScriptTask.IsCompleted)
            {
                return;
            }

            var mergeScriptResult = mergeScriptTask.GetImmediateResult();
            if (mergeScriptResult != null)
            {
                var mergeScript = MergeScript.FromResult(mergeScriptResult, host);

                var mergeScriptResolver = new MergeScriptResolver(mergeScript, host);
                var elementsMerged = mergeScriptResolver.Merge(dataItem.DataItemOwner.PanelUnplacedItems);
                var dataItemResult = elementsMerged.ElementsAdded.OfType<DataItem>().FirstOrDefault();
                if (dataItemResult != null)
                {
                    // The merge brings in its own data item, which is merged with the existing one
                    // so that the result stays a single item.
                    dataItemResult.MergeWithDataItem(dataItem);
                }
            }
        }

        private static void SetDataAccessorDirectionFromControl(IRuleExecuteContext context, DataAccessor dataAccessor, DataItem dataItem)
        {
            // The direction is copied from a ControlDirectionTag for the bound control, with
            // output meaning read-only and anything else write-only; with no matching tag the
            // accessor keeps its default direction.
            if (dataItem.SingleBinding != null && dataItem.SingleBinding.Bindable != null && dataItem.SingleBinding.Bindable.Control != null)
            {
                var associatedControl = dataItem.SingleBinding.Bindable.Control;
                var controlDirection = context.GetTag<ControlDirectionTag>().Where(tag => tag.Control == associatedControl).FirstOrDefault();
                if (controlDirection != null)
                {
                    dataAccessor.Direction = controlDirection.Direction == Directionality.Output ? Direction.Output : Direction.Input;
                }
            }
        }
        
        private static void ProcessBindingChanges(GenericCollectionTransactionItem<DataItemBinding> bindingsChange, FunctionDefinition functionDefinition)
        {
            if(bindingsChange == null)
            {
                return;
            }

            if (bindingsChange.TargetElement is FunctionDefinition && bindingsChange.ChangeType == CollectionChangeTypes.Remove)
            {
                var dataItem = bindingsChange.Item.DataItem;
                // The item is deleted only when no binding and no accessor is left, since the
                // removed binding was its only reason to exist.
                if (!functionDefinition.BindingManager.GetBindings(dataItem).Any() && !dataItem.DataAccessors.Any())
                {
                    //when the binding gets deleted and there are no accessors, delete the dataitem since the binding is its only reason to exist
                    dataItem.Delete();
                    return;
                }
            }
            else if(bindingsChange.ChangeType == CollectionChangeTypes.Add && !bindingsChange.Item.Bindable.Element.IsUnplacedItem())
            {
                var boundDataItem = bindingsChange.Item.DataItem;
                // The bindings are copied with ToArray because removing a binding changes the
                // collection being enumerated.
                foreach (var binding in functionDefinition.BindingManager.GetBindings(boundDataItem).Where(binding => binding.Bindable.Element.Owner is PanelUnplacedItems).Select(binding => new DataItemBinding(boundDataItem, binding.Bindable, binding.PropertySymbol)).ToArray())
                {
                    functionDefinition.BindingManager.RemoveBinding(binding.Bindable, binding.PropertySymbol);
                    binding.Bindable.Element.Delete();
                }
            }
        }

        private static void ProcessAccessorChanges(GenericCollectionTransactionItem<DataAccessor> accessorsChange, FunctionDefinition functionDefinition)
        {
            if (accessorsChange == null)
            {
                return;
            }

            // Placing an accessor on the diagram makes the unplaced ones redundant, so they are
            // unlinked from the item and taken out of the unplaced items.
            if (accessorsChange.ChangeType == CollectionChangeTypes.Add && !accessorsChange.Item.IsUnplacedItem())
            {
                //if the accessor was added any unplaced accessors must be removed.
                DataItem dataItem = accessorsChange.Item.DataItem;
                // The accessors are copied first because RemoveLinkedDataAccessor changes the
                // collection during the loop.
                DataAccessor[] unplacedDataAccessors = dataItem.DataAccessors.ToArray();
                foreach (var unplacedDataAccessor in unplacedDataAccessors)
                {
                    // We remove and delete the unplaced dataAccessors from the definition.
                    if (unplacedDataAccessor.IsUnplacedItem())
                    {
                        functionDefinition.DiagramUnplacedItems.RemoveChild(unplacedDataAccessor);
                        dataItem.RemoveLinkedDataAccessor(unplacedDataAccessor);
                    }
                }
            }
        }

        /// <summary>
        /// Net change of one property on one data item across a whole transaction, as produced by
        /// CollapseDataItemPropertyChanges.
        /// </summary>
        private struct DataItemPropertyChange
        {
            public DataItem DataItem;
            public string PropertyName;
            public object OldValue;
            public object NewValue;
            public PropertyTransactionItem TransactionItem;
        }
    }
}
