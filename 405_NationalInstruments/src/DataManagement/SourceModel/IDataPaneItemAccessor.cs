using System.ComponentModel;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The service of an envoy of the data pane (a recorded data group or data item) through which its data element is
    /// reached (written new from its callers: the data pane, its search plug-ins and the VI data helpers query envoys for
    /// it; the TDMS project item infos provide it).
    /// </summary>
    public interface IDataPaneItemAccessor : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the data element of the item.
        /// </summary>
        IDataElement DataElement { get; }

        /// <summary>
        /// Gets the unique identifier of the item.
        /// </summary>
        string Identifier { get; }
    }
}
