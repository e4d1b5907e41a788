namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// API to help sort various data items.  This API should be offloaded to other compiled implementations.
    /// </summary>
    public interface ISortableDataItem
    {
        /// <summary>
        /// Whether the item is an input.
        /// </summary>
        bool IsInput { get;}

        /// <summary>
        /// Whether the item is an output.
        /// </summary>
        bool IsOutput { get;}

        /// <summary>
        /// Information as to whether an item is on the connector pane.
        /// </summary>
        bool IsOnConnectorPane { get; }

        /// <summary>
        /// What index (if any) this item wants in the connector pane assuming it is.
        /// </summary>
        int ConnectorPaneIndex { get;}
    }
}
