// The native half of QueryList.cs, which the tree lacks (written new): the list's handle, Refresh, GetNames and the
// item reads. A list is read through the driver's filtered name query (DAQmxInternalGetFilteredIOControlNames, as
// NameControl calls it), which answers the names of one class of objects; it gives nothing else of an item, so an
// item is valid (the driver listed it) and has no flags, device or object id. Without the driver, reading a list
// reports the missing library.
using System;
using System.Collections;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// The kinds of object a query list lists.
    /// </summary>
    public enum QueryListType
    {
        Task,
        VirtualChannel,
        Scale,
        Device,
        Terminal,
        PhysicalChannel,
        Trigger,
        Switch,
        Signal
    }

    /// <summary>
    /// The properties of one query list item.
    /// </summary>
    internal enum ObjectInfoType
    {
        Name,
        FlagBitfield,
        Device,
        Valid,
        ObjectID,
        AlwaysShown
    }

    internal static class nNIMSAI100
    {
        /// <summary>
        /// The list as the driver answered it at the last refresh.
        /// </summary>
        internal struct tControlObjectQueryList
        {
            internal string[] Names;
        }
    }

    public partial class QueryList
    {
        /// <summary>
        /// Reads the list anew from the driver: its items are rebuilt and the enumerators handed out before are
        /// marked stale. Returns true once the list is read.
        /// </summary>
        public unsafe bool Refresh()
        {
            nNIMSAI100.tControlObjectQueryList list;
            list.Names = ReadNames(_id);

            ArrayList items = new ArrayList(list.Names.Length);
            for (int index = 0; index < list.Names.Length; index++)
                items.Add(new QueryListItem(this, &list, index));

            _items = items;
            _queryListSize = items.Count;
            InvalidateEnumerators();
            return true;
        }

        /// <summary>
        /// Refreshes the list and returns the names of its items, in the driver's order.
        /// </summary>
        public string[] GetNames()
        {
            Refresh();
            string[] names = new string[_queryListSize];
            for (int index = 0; index < names.Length; index++)
                names[index] = Item(index).Name;
            return names;
        }

        // The driver's names of the list's kind of object, narrowed by its filters.
        private static string[] ReadNames(QueryListID id)
        {
            NameControl names = DaqSystem.Local.NameControl;
            switch (id.Type)
            {
                case QueryListType.Task:
                    return names.GetTasks();
                case QueryListType.VirtualChannel:
                    return names.GetVirtualChannels((VirtualChannelFilters)id.Filters);
                case QueryListType.Scale:
                    return names.GetScales();
                case QueryListType.Device:
                    return names.GetDevices();
                case QueryListType.Terminal:
                    return names.GetTerminals((TerminalFilters)id.Filters);
                case QueryListType.PhysicalChannel:
                    return names.GetPhysicalChannels((PhysicalChannelFilters)id.Filters);
                case QueryListType.Switch:
                    return names.GetSwitches((SwitchFilters)id.Filters);
                default:
                    // The driver's name query has no class for triggers or signals.
                    return new string[0];
            }
        }
    }

    public partial class QueryListItem
    {
        unsafe private static string GetPropertyString(nNIMSAI100.tControlObjectQueryList* handle, int index, ObjectInfoType type)
        {
            return type == ObjectInfoType.Name ? handle->Names[index] : string.Empty;
        }

        unsafe private static int GetPropertyInt32(nNIMSAI100.tControlObjectQueryList* handle, int index, ObjectInfoType type)
        {
            return type == ObjectInfoType.Valid ? 1 : 0;
        }

        unsafe private static Guid GetPropertyGuid(nNIMSAI100.tControlObjectQueryList* handle, int index, ObjectInfoType type)
        {
            return Guid.Empty;
        }
    }
}
