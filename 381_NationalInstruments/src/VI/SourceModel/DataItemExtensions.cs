using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Useful extension methods for the DataItem class.
    /// </summary>
    public static class DataItemExtensions
    {
        /// <summary>
        /// Adds a DataAccessor to the diagram and binds it to a DataItem.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <returns>The created DataAccessor.</returns>
        public static DataAccessor AddDefaultDataAccessor(this DataItem dataItem)
        {
            // The accessor is created before the owner is checked, so a failed assert leaves an
            // unused accessor.
            var accessor = DataAccessor.Create(ElementCreateInfo.ForNew);
            var vi = dataItem.DataItemOwner as VirtualInstrument;
            // Only a VirtualInstrument has a block diagram to host the accessor; any other owner
            // trips the assert and then fails on the next line.
            Log.Assert(2477424317u, vi != null, "AddDefaultDataAccessor can only be called on VirtualInstrument, not any other FunctionDefinition type.");
            vi.BlockDiagram.AddContent(accessor);
            // The accessor is added to the diagram before being bound to the item.
            accessor.DataItem = dataItem;
            // Direction is inverted: an output item is written to, so its accessor takes input,
            // and an input item gets a reading accessor.
            accessor.Direction = dataItem.IsOut ? Direction.Input : Direction.Output;
            return accessor;
        }

        /// <summary>
        /// Finds the <see cref="FunctionDefinition"/> of this <see cref="Element"/> is owned by, and retrieves the <see cref="DataItem"/> from it.
        /// Returns null if <paramref name="name"/> is empty and there is no match found, or there are multiple matches. For convenience when working
        /// with Call Chain and multiple matches are expected, use FunctionDefinition.GetDataItem() or FunctionDefinition.GetDataItems() directly.
        /// </summary>
        public static DataItem GetDataItem(this Element element, string name)
        {
            var parentDefinition = FunctionDefinition.GetFunctionDefinition(element);
            // Empty or null names and elements with no function definition return null without
            // searching.
            if (parentDefinition == null || string.IsNullOrEmpty(name))
            { return null; }

            return parentDefinition.GetDataItem(name);
        }

        /// <summary>
        /// Generates the ancestor controls for the control that declares this DataItem. Used for indentation in Call Chain.
        /// </summary>
        public static IEnumerable<string> GetIndentedControls(this DataItem dataItem)
        {
            // Starts as an empty list so callers get an empty sequence, never null, when there is
            // no VI or front panel.
            IEnumerable<string> retVal = new List<string>();
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(dataItem);
            if (vi != null && vi.FrontPanel != null)
            {
                // The Select is lazy, so control names are read when the caller enumerates, not
                // here.
                retVal = vi.FrontPanel.GetHierarchicalControlList(false, true).Select(c => c.GetIndentedControlName());
            }

            return retVal;
        }
    }
}
