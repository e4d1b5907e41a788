using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Holds the binding information for a data item
    /// </summary>
    public class DataItemBindingManager : ControlBindingManager<DataItemBinding, DataItemBindingExpression, DataItem>
    {
        /// <summary>
        /// Bindings are enlisted in this owner's transactions so that undo restores the collection.
        /// </summary>
        private readonly IDataItemOwner _dataItemOwner;

        /// <summary>
        /// Constructs a new instance of the <see cref="DataItemBindingManager"/> class
        /// </summary>
        /// <param name="dataItemOwner">The logical data item owner of this binding manager</param>
        public DataItemBindingManager(IDataItemOwner dataItemOwner)
        {
            _dataItemOwner = dataItemOwner;
        }

        public override void RemoveBinding(IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            // A property symbol is matched by reference, so an equal but separate symbol instance
            // will not match.
            var bindingToRemove = Bindings.FirstOrDefault(binding => binding.Bindable.Equals(bindable) && ReferenceEquals(binding.PropertySymbol, propertySymbol));

            RemoveBinding(bindingToRemove, bindable, propertySymbol);
        }

        /// <inheritdoc />
        public override void SetBinding(IPanelBindable bindable, PropertySymbol propertySymbol, DataItem target)
        {
            // At most one binding per bindable and property; a different target replaces the
            // existing one.
            var existingBinding = Bindings.FirstOrDefault(existingBinding => existingBinding.Bindable.Equals(bindable) && ReferenceEquals(existingBinding.PropertySymbol, propertySymbol));

            // If we already have the binding and it is being set to the same target, we are done.
            if (existingBinding != null)
            {
                if (ReferenceEquals(existingBinding.Target, target))
                {
                    return;
                }

                RemoveBinding(existingBinding, bindable, propertySymbol);
            }

            // Proceed with set binding
            SetBindingForLoadOrMerge(bindable, propertySymbol, target);
        }

        /// <inheritdoc />
        public override void SetBindingForLoadOrMerge(IPanelBindable bindable, PropertySymbol propertySymbol, DataItem target)
        {
            // When both the data item's current and default values are still defaults, the
            // control's non-default value seeds the data item.
            if (target.DataType.IsDefaultValue(target.CurrentValue) && target.DataType.IsDefaultValue(target.DefaultValue) && bindable.HasNonDefaultValue(propertySymbol))
            {
                target.SetDefaultValueFromProperty(bindable, propertySymbol);
            }

            var binding = CreateBinding(bindable, propertySymbol, target);
            Bindings.Add(binding);

            // The collection change and the bindings property change are enlisted so that undo and
            // redo restore both sides.
            _dataItemOwner.TransactionRecruiter.EnlistCollectionItem(_dataItemOwner.LogicalModel, DataItemHelpers.DPBindingsPropertyName, o => ((IDataItemOwner)o).BindingManager.Bindings, CollectionChangeTypes.Add, binding, TransactionHints.Semantic);
            target.TransactionRecruiter.EnlistPropertyChanged(target, DataItemHelpers.DPBindingsPropertyName);

            // Every call creates a new expression bound to the already-resolved target, so the
            // control needs no further fixup.
            var dataItemBindingExpression = new DataItemBindingExpression(target);
            bindable.SetBinding(propertySymbol, dataItemBindingExpression);
        }

        /// <summary>
        /// Transfers a binding from one bindable to another.
        /// If the provided <paramref name="oldBindable"/> has a DataItem binding, the binding is removed from that
        /// bindable and reapplied to the <paramref name="newBindable"/>
        /// </summary>
        /// <param name="oldBindable">The bindable of to remove the binding from</param>
        /// <param name="newBindable">The bindable of to add the binding to</param>
        public void TransferBinding(IPanelBindable oldBindable, IPanelBindable newBindable)
        {
            // Get the old binding
            var bindings = GetBindings(oldBindable);
            // Only the first binding of the old bindable moves, and it always moves onto the
            // default bindable property of each side.
            var oldBinding = bindings.FirstOrDefault();

            if (oldBinding != null)
            {
                // Get the old data item for the binding
                var dataItem = oldBinding.DataItem;

                // Remove the binding from the old bindable
                RemoveBinding(oldBindable, oldBindable.DefaultBindableProperty);

                // Apply the dataItem binding to the new binding
                SetBinding(newBindable, newBindable.DefaultBindableProperty, dataItem);
            }
        }

        /// <summary>
        /// Creates a new DataItemBinding with the given properties
        /// </summary>
        /// <param name="bindable">The bindable object the binding is for</param>
        /// <param name="propertySymbol">PropertySymbol used for binding</param>
        /// <param name="dataItem">The DataItem the binding references</param>
        /// <returns>The new <see cref="DataItemBinding"/></returns>
        private DataItemBinding CreateBinding(IPanelBindable bindable, PropertySymbol propertySymbol, DataItem dataItem)
        {
            // Grab the binding target.
            DataItem target = dataItem;

            // Check if we need to copy the current value of the control to the data item.
            if (target.DataType.IsDefaultValue(target.CurrentValue) && target.DataType.IsDefaultValue(target.DefaultValue) && bindable.HasNonDefaultValue(propertySymbol))
            {
                // The same seeding also runs in SetBindingForLoadOrMerge; once a default has been
                // copied, the check is false the second time.
                target.SetDefaultValueFromProperty(bindable, propertySymbol);
            }

            return new DataItemBinding(target, bindable, propertySymbol);
        }

        /// <summary>
        /// Removes a binding to a data item from a bindable, including transacting changes
        /// </summary>
        /// <param name="bindingToRemove">The binding to be removed</param>
        /// <param name="bindable">The binding target</param>
        /// <param name="propertySymbol">The property the binding is on</param>
        private void RemoveBinding(DataItemBinding bindingToRemove, IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            // A missing binding is a no-op, so removing an unbound property is allowed.
            if (bindingToRemove != null)
            {
                Bindings.Remove(bindingToRemove);
                _dataItemOwner.TransactionRecruiter.EnlistCollectionItem(_dataItemOwner.LogicalModel, DataItemHelpers.DPBindingsPropertyName, o => ((IDataItemOwner)o).BindingManager.Bindings, CollectionChangeTypes.Remove, bindingToRemove, TransactionHints.Semantic);

                var dataItemReference = bindingToRemove.DataItem;
                dataItemReference.TransactionRecruiter.EnlistPropertyChanged(dataItemReference, DataItemHelpers.DPBindingsPropertyName);

                // Since read, write, and control bindings are mixed into one enumeration, we need to check if any other
                // bindings other than the one being removed reference the data item in question. If none exist, we need
                // to notify listeners that the usage of this data item has changed.
                if (!Bindings.Any(binding => ReferenceEquals(binding.DataItem, dataItemReference)))
                {
                    // Notify that the Usages have changed.
                    dataItemReference.TransactionRecruiter.EnlistPropertyChanged(dataItemReference, "Usage");
                }

                // The control's own binding is cleared last, after the transactional bookkeeping.
                bindable.RemoveBinding(propertySymbol);
            }

        }
    }
}
