using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The file descriptor of the connector pane model of a function definition.
    /// </summary>
    public interface IDataItemOwner
    {
        /// <summary>
        /// Gets the binding manager owned by the panel owner.
        /// </summary>
        DataItemBindingManager BindingManager { get; }

        /// <summary>
        /// Gets the logical model containing connector panes for this app.
        /// </summary>
        [NotNull]
        Element LogicalModel { get; }

        /// <summary>
        /// Returns the connector pane corresponding to the logical model container.
        /// </summary>
        ConnectorPane ConnectorPane { get; }

        /// <summary>
        /// Gets the collection of data items that exist in the owner.
        /// </summary>
        [NotNull]
        IEnumerable<DataItem> DataItems { get; }

        /// <summary>
        /// The tracking object of unplaced data items that should never be placed on the block diagram by this edit session
        /// </summary>
        DiagramUnplacedItems DiagramUnplacedItems { get; }

        /// <summary>
        /// Gets the envoy associated with the data item owner.
        /// </summary>
        /// <remarks>
        /// This property will return null if the data item owner is not associated with an envoy. This
        /// happens most commonly when the data item owner is in an run-time context.
        /// </remarks>
        Envoy Envoy { get; }

        ///<summary>
        /// The tracking object of unplaced data items that should never be placed on the block panel by this edit session
        ///</summary>
        PanelUnplacedItems PanelUnplacedItems { get; }

        /// <summary>
        /// Returns true if a data item owner has a block diagram.
        /// </summary>
        /// <remarks>
        /// If a data item owner does not support the block diagram, then it should never have its
        /// data item list modified.
        /// </remarks>
        bool SupportsDiagram { get; }

        /// <summary>
        /// Gets the transaction recruiter associated with this data item owner.
        /// </summary>
        /// <remarks>
        /// This property will return null if the data item owner is not associated with an envoy. This
        /// happens most commonly when the data item owner is in an run-time context.
        /// </remarks>
        ITransactionRecruiter TransactionRecruiter { get; }

        /// <summary>
        /// Gets the identifier of the palette used for the panel of this data item owner.
        /// </summary>
        string PanelPaletteIdentifier { get; }

        /// <summary>
        /// Adds the specified item to data item owner
        /// </summary>
        /// <param name="dataItem"></param>
        void AddDataItem(DataItem dataItem);

        /// <summary>
        /// Removes the data item from the owner
        /// </summary>
        /// <param name="dataItem"></param>
        void RemoveDataItem(DataItem dataItem);

        /// <summary>
        /// True if the element is in a list of unplaced data items.
        /// </summary>
        /// <remarks>
        /// In the Diagram the unplaced data items are those from the readonly framework conpane.
        /// In the panel the unplaced data items are those data items the owner should not place on the panel.
        /// </remarks>
        bool IsUnplaced(Element element);
    }
}
