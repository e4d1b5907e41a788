namespace NationalInstruments.SourceModel
{
    // Written new (no part declares them): the containers of a definition's unplaced items, the elements its diagram or
    // panel holds without showing them (309's DiagramUnplacedItems and PanelUnplacedItems implement them; 351 tells
    // whether a control stands in the panel's unplaced items by the second).

    /// <summary>
    /// A container of items that are held but not placed (not shown on the diagram or panel).
    /// </summary>
    public interface IUnplacedItems
    {
    }

    /// <summary>
    /// The root container of a panel's unplaced items.
    /// </summary>
    public interface IRootPanelUnplacedItems : IUnplacedItems
    {
        /// <summary>Gets the identifier of the palette the panel's file provides.</summary>
        string PaletteIdentifier { get; }
    }
}
