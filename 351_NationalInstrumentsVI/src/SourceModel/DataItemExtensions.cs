using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using System;
using NationalInstruments.Dfir;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using DataItem = NationalInstruments.MocCommon.SourceModel.DataItem;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Contains a collection of methods to help extend or manipulate the default behavior of the DataItem class.
    /// </summary>
    public static class DataItemExtensions
    {
        /// <summary>
        /// Adds a data accessor node with the given data item and adds it to the VI's diagram.
        /// </summary>
        /// <param name="dataItem">The DataItem attached to the data accessor node.</param>
        /// <returns>The DataAccessor newly created. Returns null if the dataItem passed in does not have a valid owner.</returns>
        public static DataAccessor AddDefaultDataAccessor(this DataItem dataItem)
        {
            var newDataAccessor = DataAccessor.Create(NationalInstruments.SourceModel.ElementCreateInfo.ForNew);

            // Non-VI owners fail the assertion and then throw at the next line. The returned
            // accessor is never null.
            var vi = dataItem.DataItemOwner as VirtualInstrument;
            Log.Assert(2477424317, vi != null, "AddDefaultDataAccessor can only be called on VirtualInstrument, not any other FunctionDefinition type.");

            // The accessor is added to the diagram before DataItem and Direction are assigned.
            vi.BlockDiagram.AddContent(newDataAccessor);

            newDataAccessor.DataItem = dataItem;
            // The direction is the reverse of the item: an output item is written, so its accessor
            // is an input, and vice versa.
            newDataAccessor.Direction = dataItem.IsOut ? Direction.Input : Direction.Output;

            return newDataAccessor;
        }

        /// <summary>
        /// Finds the specified data item within the element's FunctionDefinition.  Used in tandem with the 
        /// subVI restricted element accessor on a subVI node.
        /// </summary>
        /// <param name="element">The element containing a FunctionDefinition to get the data item from. 
        /// Generally will be the node on a VI hierarchy.</param>
        /// <param name="name">The name of the data item to search for.</param>
        /// <returns>The data item with the unique name.</returns>
        public static DataItem GetDataItem(this Element element, string name)
        {
            var functionDefinition = FunctionDefinition.GetFunctionDefinition(element);

            // Returns null for a null or empty name without doing any lookup.
            if ((functionDefinition == null) || String.IsNullOrEmpty(name))
                return null;

            return functionDefinition.GetDataItem(name);
        }

        /// <summary>
        /// Gets the list of controls (parent cluster or a control inside a cluster) for the specified data item. This method will add indentation
        /// if the controls are clusters or controls inside a cluster.
        /// </summary>
        /// <param name="dataItem">The data item in which the control list will be returned.</param>
        /// <returns>A list of strings containing the controls for the specified data item.</returns>
        public static IEnumerable<string> GetIndentedControls(this DataItem dataItem)
        {
            // Empty when the item has no VI or the VI has no front panel.
            IEnumerable<string> controlList = new List<string>();

            var vi = VirtualInstrument.GetVirtualInstrument(dataItem);

            if ((vi != null) && (vi.FrontPanel != null))
            {
                // The query runs lazily. Control names are read when the caller enumerates the
                // result, not when this method returns.
                controlList = vi.FrontPanel.GetHierarchicalControlList(false, true).Select(c => c.GetIndentedControlName());
            }

            return controlList;
        }
    }
}
