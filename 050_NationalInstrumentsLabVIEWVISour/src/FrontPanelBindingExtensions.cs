/*
 * Extension methods that pass binding requests from a XamlElement or a DataItem to the
 * FrontPanelBindingManager of the owning VirtualInstrument. Each method first resolves that
 * instrument and throws ArgumentException when the element or data item is not connected to one.
 * SetBinding also rejects a null DataItem. The manager holds the binding list, and these methods
 * keep no state of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel.Data;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    public static class FrontPanelBindingExtensions
    {
        public static void SetBinding(this XamlElement xamlElement, PropertyIdentifier property, DataItem dataItem)
        {
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(xamlElement);
            if (vi != null)
            {
                if (dataItem != null)
                {
                    // The instrument check runs first, so a disconnected element with a null
                    // DataItem is reported against xamlElement.
                    vi.BindingManager.SetBinding(xamlElement, property, dataItem);
                }
                else
                {
                    throw new ArgumentException("Cannot bind to a null DataItem.", "dataItem");
                }
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a a VirtualInstrument.", "xamlElement");
            }
        }

        public static void RemoveBinding(this XamlElement xamlElement, PropertyIdentifier property)
        {
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(xamlElement);
            if (vi != null)
            {
                vi.BindingManager.RemoveBinding(xamlElement, property);
            }
            else
            {
                throw new ArgumentException("Control model must be connected to a VirtualInstrument.", "xamlElement");
            }
        }

        public static IEnumerable<DataItemBinding> BoundProperties(this XamlElement xamlElement)
        {
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(xamlElement);
            if (vi != null)
            {
                // This is the manager's deferred query, so it reflects the bindings that exist
                // when it is enumerated, not those at call time.
                return vi.BindingManager.GetBoundProperties(xamlElement);
            }

            throw new ArgumentException("Control model must be connected to a FrontPanel.", "xamlElement");
        }

        public static IEnumerable<DataItemDPBinding> DPBindings(this DataItem dataItem)
        {
            if (dataItem.VirtualInstrument != null)
            {
                // ToList materializes the result at once, so unlike BoundProperties this is a
                // snapshot that later binding changes do not alter.
                return (from binding in dataItem.VirtualInstrument.BindingManager.GetBoundControls(dataItem)
                        select new DataItemDPBinding(binding.ControlModel, binding.Property)
                        ).ToList();
            }
            throw new ArgumentException("DataItem must be connected to a VirtualInstrument.", "dataItem");
        }
    }
}
