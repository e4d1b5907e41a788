using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.Editor.Interfaces;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Provides replacement extensions for XAmlModelElement;.
    /// </summary>
    public static class ControlReplacementExtensions
    {
        /// <summary>
        /// Used to ensure that bindings are transferred to the new control.
        /// </summary>
        /// <param name="xamlElement">Control that is being replaced.</param>
        /// <param name="newControlType">The type of the control to be replaced.</param>
        /// <param name="entangledProperty">The entangled property whose data type must be kept.</param>
        public static void ReplaceWithType(this XamlElement xamlElement, Type newControlType, string entangledProperty)
        {
            // This can be null, in which case the clear below is skipped.
            var vi = VirtualInstrument.GetVirtualInstrument(xamlElement);

            //Create a new model xamlElement using the same API as used when instantiating controls from the toolbar.
            var replacement =  xamlElement.Host.GetExportedValue<XamlElementFactory>().FromXamlElement(xamlElement, newControlType);
            
            //Save old bindings.
            var oldDataItemBindings = xamlElement.BoundProperties().ToList();

            // Bindings are copied first, then cleared from the old element before Replace so that
            // they are not carried over in two places; they are reapplied to the replacement
            // afterwards.
            if (vi != null)
            {
                vi.BindingManager.ClearBindings(xamlElement);
            }
            xamlElement.Replace(replacement);

            // The moderator is taken from the old element, which must still be usable after
            // Replace.
            xamlElement.UpdateDataItemsAfterReplace(oldDataItemBindings, replacement, entangledProperty, vi);
        }

        /// <summary>
        /// Sets the DataItems of a replaced object to the correct values.
        /// </summary>
        /// <param name="xamlElement">Element that was replaced.</param>
        /// <param name="bindings">List containing the DataItemBindings of the original Element.</param>
        /// <param name="replacement">XamlElement that replaced xamlElement.</param>
        /// <param name="entangledProperty">The entangled property whose data type must be kept.</param>
        /// <param name="vi">The virtual instrument containing the model elements.</param>
        public static void UpdateDataItemsAfterReplace(this XamlElement xamlElement, IEnumerable<DataItemBinding> bindings, XamlElement replacement, string entangledProperty, VirtualInstrument vi)
        {
            var pbProvider = xamlElement as IProvidePropertyBindingBehavior;
            // Elements that do not provide binding behaviour have no moderator, so entangled
            // handling is skipped.
            var moderator = pbProvider == null ? null : pbProvider.CreateModerator();
            IEnumerable<string> entangledPropertyNames = null;
            
            if (moderator != null && entangledProperty != null)
            {
                entangledPropertyNames = moderator.GetEntangledProperties(entangledProperty);
            }

            // With no VI, no bindings are restored.
            if (vi != null)
            {
                foreach (DataItemBinding b in bindings)
                {
                    var dataItem = b.DataItem;
                    // Bindings without a data item are dropped.
                    if (dataItem != null)
                    {
                        vi.BindingManager.SetBinding(replacement, b.Property, dataItem);

                        // Names are compared as strings, so the property identifier's ToString
                        // must match the names the moderator gives.
                        if (entangledPropertyNames != null && entangledPropertyNames.Contains(b.Property.ToString()))
                        {
                            //if this was an original entangled property, don't let databinding change the DataType, because
                            //we need to entangle this new datatype
                            dataItem.AdaptToDiagramType = false;
                        }
                    }
                }
            }
        }
    }
}
