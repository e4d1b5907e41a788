namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines an inteface that allows a client to access the item added to the
    /// Data Depot.
    /// </summary>
    public interface IDataDepotItemAccessor
    {
        /// <summary>
        /// Gets the data element.
        /// </summary>
        IAsyncDataElement DataElement { get; }

        /// <summary>
        /// Gets the Id.
        /// </summary>
        string Identifier { get; }
    }
}
