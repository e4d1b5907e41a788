using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This static class provides extension methods for front panel binding.
    /// </summary>
    public static class FrontPanelBindingExtensions
    {
        /// <summary>
        /// Removes bindings that bind an <see cref="IPanelBindable"/> to an <see cref="IPanelBindable.Element"/>.
        /// </summary>
        public static void RemoveBinding(this IPanelBindable bindable, PropertySymbol propertySymbol)
        {
            // The bindable must belong to a virtual instrument; otherwise an argument exception is
            // thrown instead of silently doing nothing.
            var vi = VirtualInstrument.GetVirtualInstrument(bindable.Element);

            if (vi != null) 
            {
                vi.BindingManager.RemoveBinding(bindable, propertySymbol);
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a VirtualInstrument.", "bindable");
            }
        }

        /// <summary>
        /// Clears bindings that bind an <see cref="IPanelBindable"/> to an <see cref="IPanelBindable.Element"/>.
        /// </summary>
        public static void ClearBindings(this IPanelBindable bindable)
        {
            // Same precondition as binding removal: an unconnected bindable raises an argument
            // exception.
            var vi = VirtualInstrument.GetVirtualInstrument(bindable.Element);

            if (vi != null)
            {
                vi.BindingManager.ClearBindings(bindable);
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a VirtualInstrument.", "bindable");
            }
        }

        /// <summary>
        /// Gets copies of the bindings of a <see cref="DataItem"/>, each pointing at the data item itself.
        /// Returns an empty sequence if the data item has no owner or binding manager.
        /// </summary>
        public static IEnumerable<DataItemBinding> DPBindings(this DataItem dataItem)
        {
            if (dataItem.DataItemOwner != null && dataItem.DataItemOwner.BindingManager != null)
            {
                // The bindings are copied into a list, so later changes to the binding manager do
                // not alter the returned sequence.
                return dataItem.DataItemOwner.BindingManager.GetBindings(dataItem)
                    .Select(binding => new DataItemBinding(dataItem, binding.Bindable, binding.PropertySymbol))
                    .ToList();
            }
            // A data item without owner or binding manager yields an empty sequence, never null.
            return Enumerable.Empty<DataItemBinding>();
        }
    }
}
