/*
 * Keeps the list of DataItemBinding records that tie a control model's property to a DataItem
 * within one VirtualInstrument. A control property holds at most one binding, because SetBinding
 * removes any existing one for the same control and property before adding. Every list change is
 * enlisted with the instrument's transaction recruiter and raises property-changed notices on the
 * data item and the control. The control property is then set to a binding expression or cleared.
 * The queries filter the same list by control or by data item.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.ObjectModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public class FrontPanelBindingManager
    {
        public FrontPanelBindingManager(VirtualInstrument panel)
        {
            _dataItemBindings = new ObservableCollection<DataItemBinding>();
            _vi = panel;
        }

        public void SetBinding(XamlElement controlModel, PropertyIdentifier property, DataItem dataItem)
        {
            // A call that repeats an existing binding with the same item, control and property
            // changes nothing.
            if (!_dataItemBindings.Any(binding => binding.DataItem == dataItem && binding.ControlModel == controlModel && binding.Property == property))
            {
                // Clear existing bindings.
                RemoveBinding(controlModel, property);

                // The data item's default is seeded from the control only when it has neither a
                // current nor a default value, and only if the property has a set value or the
                // control is not a pure model.
                if (dataItem.CurrentValue == null && dataItem.DefaultValue == null)
                {
                    // There is no default value set, try to get the initial value from the property
                    if(controlModel.IsValuePropertySet(property) || !controlModel.IsPureModel)
                    {
                        dataItem.SetDefaultValueFromProperty(controlModel, property);
                    }
                }

                // This is evaluated before Add, so it is true only when no other binding uses this
                // item; binding a second control to the same item leaves it false and skips the
                // Usage notice.
                var isFirstBinding = !_dataItemBindings.Any(b => b.DataItem == dataItem);
                var binding = new DataItemBinding(dataItem, controlModel, property);
                _dataItemBindings.Add(binding);
                // The add is enlisted after the collection change so the transaction records the
                // binding just inserted.
                _vi.TransactionRecruiter.EnlistCollectionItem(_vi, _dataItemBindings, CollectionChangeTypes.Add, binding);
                dataItem.TransactionRecruiter.EnlistPropertyChanged(dataItem, "DPBindingsView");
                if (isFirstBinding) // Changing usage triggers a broadcast which is bad, so we only want to do this when the first binding is created.
                {
                    // Usage is dependent on whether or not it has a binding.
                    dataItem.TransactionRecruiter.EnlistPropertyChanged(dataItem, "Usage");
                }
                controlModel.TransactionRecruiter.EnlistPropertyChanged(controlModel, "Bindings");
                var expression = new DataItemBindingExpression(controlModel, property, dataItem);
                // Setting the property expression comes last, after the binding is recorded and
                // the notices are enlisted.
                controlModel.SetPropertyFromPropertyExpression(property, expression, true);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot be sure what exception types will be thrown here.")]
        public void RemoveBinding(XamlElement controlModel, PropertyIdentifier property)
        {
            // The match ignores the data item, so whatever this control property is bound to is
            // removed; SetBinding's clear-first step keeps it to one match.
            var binding = _dataItemBindings.FirstOrDefault(b => b.ControlModel == controlModel && b.Property == property);

            if (binding != null)
            {
                _dataItemBindings.Remove(binding);
                _vi.TransactionRecruiter.EnlistCollectionItem(_vi, _dataItemBindings, CollectionChangeTypes.Remove, binding);

                var dataItem = binding.DataItem;
                dataItem.TransactionRecruiter.EnlistPropertyChanged(dataItem, "DPBindingsView");
                // This check follows the Remove, so Usage changes only when the item's last
                // binding is gone.
                if (!_dataItemBindings.Any(b => b.DataItem == dataItem))
                {
                    // Changing usage triggers a broadcast which causes reentrancy issues, so we only want to do this when the last binding is removed.
                    dataItem.TransactionRecruiter.EnlistPropertyChanged(dataItem, "Usage");
                }
                
                // This removes the binding
                controlModel.ClearValueProperty(property, true);
            }
        }

        public void ClearBindings(XamlElement controlModel)
        {
            // ToArray takes a snapshot because RemoveBinding alters _dataItemBindings, and
            // removing from a collection while enumerating it throws InvalidOperationException.
            var bindingsToRemove = _dataItemBindings.Where(binding => binding.ControlModel == controlModel).ToArray();
            foreach (var binding in bindingsToRemove)
            {
                RemoveBinding(controlModel, binding.Property);
            }
        }

        public System.Collections.Generic.IEnumerable<DataItemBinding> GetBoundProperties(XamlElement controlModel)
        {
            // This is a deferred query over the live collection, evaluated when the caller
            // enumerates it.
            return from binding in _dataItemBindings
                   where binding.ControlModel == controlModel
                   select binding;
        }

        public System.Collections.Generic.IEnumerable<DataItemBinding> GetBoundControls(DataItem dataItem)
        {
            return from binding in _dataItemBindings
                   where binding.DataItem == dataItem
                   select binding;
        }

        private VirtualInstrument _vi;
        private ObservableCollection<DataItemBinding> _dataItemBindings;
    }
}
