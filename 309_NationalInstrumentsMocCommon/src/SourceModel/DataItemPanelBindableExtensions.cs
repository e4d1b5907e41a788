/*
 * Extension helpers for IPanelBindable that create the DataItem for a control's default property
 * and switch bound DataItems between writable and read-only. TryMakeDefaultDataItem names a new
 * DataItem after the panel control and lets UpdateDataItemProperties choose the default property.
 * It then adds the item to the owner and binds it to that property. ChangeParameterDirection
 * changes either the default DataItem or, when there is none, every DataItem bound to the control.
 * It enlists "ControlIndicatorChange" property changes on the owner's TransactionRecruiter for the
 * control, each DataItem and its single accessor.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods for DynamicPropertyBinding subclasses.
    /// </summary>
    public static class DataItemPanelBindableExtensions
    {
        /// <summary>
        /// Tries to create a DataItem that represents the default property of the control.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <returns>The new DataItem or null if the dataItemOwner cannot be found.</returns>
        public static DataItem TryMakeDefaultDataItem(
           this IPanelBindable bindable)
        {
            var dataItemOwner = bindable.Control.GetDataItemOwner();

            DataItem newDataItem = null;

            // Without a data item owner, nothing is created and null is returned.
            if (dataItemOwner != null)
            {
                newDataItem = new DataItem();

                var panelControl = bindable.Control.ToPanelControl();
                newDataItem.Name = panelControl.Name;

                // A null property name means there is no default property to bind. The DataItem is
                // then dropped before it is added to the owner, so no unbound item is left in the
                // owner.
                string defaultPropertyName = newDataItem.UpdateDataItemProperties(bindable, null);

                if (defaultPropertyName == null)
                {
                    return null;
                }

                dataItemOwner.AddDataItem(newDataItem);
                // The property is looked up through the control's identifier for the name returned
                // by UpdateDataItemProperties.
                dataItemOwner.BindingManager.SetBinding(bindable, bindable.Control.GetIdentifier(defaultPropertyName), newDataItem);
            }

            return newDataItem;
        }

        /// <summary>
        /// Used to change the direction of the parameter originating at the bindings.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="readOnly">Indicates if we should set to read only or writable</param>
        public static void ChangeParameterDirection(this IPanelBindable bindable, bool readOnly)
        {
            IDataItemOwner dataItemOwner = bindable.Control.GetDataItemOwner();

            if (dataItemOwner != null)
            {
                var defaultDataItem = bindable.GetDefaultPropertyDataItem();

                IEnumerable<DataItem> dataItems;

                // When a default DataItem exists, only that item changes. Otherwise, every
                // DataItem bound to the control changes.
                if (defaultDataItem == null)
                {
                    dataItems = bindable.GetBindings().Select(p => p.DataItem);
                }
                else
                {
                    dataItems = defaultDataItem.ToEnumerable();
                }

                // The control's change is enlisted before the changes of its DataItems.
                dataItemOwner.TransactionRecruiter.EnlistPropertyChanged(bindable.Control, "ControlIndicatorChange");

                foreach (var dataItem in dataItems)
                {
                    ChangeDataItemDirection(dataItem, dataItemOwner, readOnly);
                    dataItemOwner.TransactionRecruiter.EnlistPropertyChanged(dataItem, "ControlIndicatorChange");
                }
            }
        }

        private static void ChangeDataItemDirection(DataItem defaultDataItem, IDataItemOwner dataItemOwner, bool readOnly)
        {
            // Only InOut and Output are switched. For example, readOnly true turns InOut into
            // Output and leaves Output as it is, and any other call direction is never changed.
            if (readOnly)
            {
                if (defaultDataItem.CallDirection == ParameterCallDirection.InOut)
                {
                    defaultDataItem.CallDirection = ParameterCallDirection.Output;
                }
            }
            else
            {
                if (defaultDataItem.CallDirection == ParameterCallDirection.Output)
                {
                    defaultDataItem.CallDirection = ParameterCallDirection.InOut;
                }
            }

            // Accessor direction is adjusted and enlisted only when TryGetSingleElement yields an
            // accessor. Output and InputOutput are swapped by the same rule as the call direction.
            if (defaultDataItem.DataAccessors.TryGetSingleElement(out var accessor))
            {
                if ((!readOnly) && (accessor.Direction == NationalInstruments.SourceModel.Direction.Output))
                {
                    accessor.Direction = NationalInstruments.SourceModel.Direction.InputOutput;
                }
                else if (readOnly && (accessor.Direction == NationalInstruments.SourceModel.Direction.InputOutput))
                {
                    accessor.Direction = NationalInstruments.SourceModel.Direction.Output;
                }

                dataItemOwner.TransactionRecruiter.EnlistPropertyChanged(accessor, "ControlIndicatorChange");
            }
        }
    }
}
