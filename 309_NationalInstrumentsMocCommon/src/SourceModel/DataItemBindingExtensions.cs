/*
 * Extension methods that send binding lookups and changes for a panel bindable to the binding
 * manager of the data item owner found through the bindable's element. Lookups fall back to an
 * empty sequence when no owner is found, while SetBinding throws instead. SetBinding checks for
 * the owner before it checks the data item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    public static class DataItemBindingExtensions
    {
        public static IEnumerable<DataItemBinding> GetBindings(this IPanelBindable bindable)
        {
            var dataItemOwner = bindable.Element.GetDataItemOwner();
            // With no owner the result is an empty sequence rather than null, so callers can
            // enumerate it without a check.
            return dataItemOwner != null ? dataItemOwner.BindingManager.GetBindings(bindable) : Enumerable.Empty<DataItemBinding>();
        }

        public static IEnumerable<DataItemBinding> GetBindings(this IPanelBindable bindable, PropertySymbol property)
        {
            var dataItemOwner = bindable.Element.GetDataItemOwner();
            // Uses the same empty-sequence fallback as the overload above, and passes the property
            // on to the manager.
            return dataItemOwner != null ? dataItemOwner.BindingManager.GetBindings(bindable, property) : Enumerable.Empty<DataItemBinding>();
        }

        /// <summary>
        /// Set a binding between the given bindable and a DataItem
        /// </summary>
        /// <param name="bindable">The IPanelBindable to bind to</param>
        /// <param name="property">The bindable property</param>
        /// <param name="dataItem">The DataItem to bind to</param>
        public static void SetBinding(this IPanelBindable bindable, PropertySymbol property, DataItem dataItem)
        {
            var dataItemOwner = bindable.Element.GetDataItemOwner();
            if (dataItemOwner != null)
            {
                if (dataItem != null)
                {
                    // The manager returns early if this target is already bound to the property;
                    // otherwise it replaces any existing binding.
                    dataItemOwner.BindingManager.SetBinding(bindable, property, dataItem);
                }
                else
                {
                    throw new ArgumentException("Cannot bind to a null DataItem.", nameof(dataItem));
                }
            }
            else
            {
                // The owner check comes first, so a null dataItem on a detached control is
                // reported against bindable rather than dataItem.
                throw new ArgumentException("Control model must be connected to a data item owner.", nameof(bindable));
            }
        }
    }
}
