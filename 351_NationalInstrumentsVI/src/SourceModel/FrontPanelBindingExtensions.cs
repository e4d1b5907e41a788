using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Dfir;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;

namespace NationalInstruments.VI.SourceModel
{
    public static class FrontPanelBindingExtensions
    {
        /// <summary>
        /// Removes the binding to a particular property in a panel control model.
        /// </summary>
        /// <remarks>This extension is for backwards compatibility.</remarks>
        /// <param name="bindable">The bindable control model.</param>
        /// <param name="propertySymbol">The property symbol of the property being unbound.</param>
        public static void RemoveBinding(this IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            // The control must belong to a VirtualInstrument; if it does not, the call throws
            // instead of quietly doing nothing.
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(bindable.Element);
            if (vi is not null)
            {
                vi.BindingManager.RemoveBinding(bindable, propertySymbol);
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a VirtualInstrument.", nameof(bindable));
            }
        }

        /// <summary>
        /// Clears all bindings on a control model.
        /// </summary>
        /// <remarks>This extension is for backwards compatibility.</remarks>
        /// <param name="bindable">The bindable control model.</param>
        public static void ClearBindings(this IPanelBindable bindable)
        {
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(bindable.Element);
            if (vi is not null)
            {
                vi.BindingManager.ClearBindings(bindable);
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a VirtualInstrument.", nameof(bindable));
            }
        }

        /// <summary>
        /// Retrieves a list of all DataItemBindings which target a given DataItem.
        /// </summary>
        /// <remarks>This extension is for backwards compatibility.</remarks>
        /// <param name="dataItem">The DataItem targeted by the bindings.</param>
        /// <returns>A list of DataItemBindings that target the DataItem.</returns>
        public static IEnumerable<DataItemBinding> DPBindings(this DataItem dataItem)
        {
            if (dataItem.DataItemOwner is not null && dataItem.DataItemOwner.BindingManager is not null)
            {
                // The bindings are copied into new DataItemBinding objects aimed at this data
                // item, so the list returned is separate from the binding manager's. When there is
                // no owner or no manager, the result is empty.
                return dataItem.DataItemOwner.BindingManager.GetBindings(dataItem)
                    .Select<DataItemBinding, DataItemBinding>(binding => new DataItemBinding(dataItem, binding.Bindable, binding.PropertySymbol))
                    .ToList();
            }
            return Enumerable.Empty<DataItemBinding>();
        }
    }
}
