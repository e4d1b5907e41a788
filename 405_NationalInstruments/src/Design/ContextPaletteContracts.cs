using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;

// Written new (declared in no part): the kinds of context palette and the contracts of what fills one, from their
// users: the context palette view models and windows of this folder (which read PaletteType, ContextPaletteElements,
// DropTarget and the document's items), the content providers of 267 and 341 and the edit controls of 318, 381 and 238.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The kind of a context palette: what it was opened on, which decides the items it offers.
    /// </summary>
    public enum ContextPaletteType
    {
        /// <summary>No context: the palette opens in escape mode (the favorites and the whole palette).</summary>
        None,

        /// <summary>Opened with a right click on the canvas: escape mode.</summary>
        RightClick,

        /// <summary>Opened on an element: the palettes that can replace it.</summary>
        Element,

        /// <summary>Opened on a node.</summary>
        Node,

        /// <summary>Opened on a terminal.</summary>
        Terminal,

        /// <summary>Opened on something that acts as a terminal (a border node, a wire end).</summary>
        TerminalLike,

        /// <summary>Creating from a terminal.</summary>
        CreateFromTerminal,

        /// <summary>Inserting into something.</summary>
        Insert,

        /// <summary>Inserting on a wire.</summary>
        InsertOnWire,

        /// <summary>Inserting with the connections' context palette.</summary>
        InsertWithConnectionContextPalette,

        /// <summary>Dropping onto a target.</summary>
        Drop,

        /// <summary>Dropping with the connections' context palette.</summary>
        DropWithConnectionContextPalette,

        /// <summary>Opened on a callout (a wire's probe point).</summary>
        Callout,

        /// <summary>Opened on an open (unwired) terminal.</summary>
        Open,

        /// <summary>A query of the items matching a data type.</summary>
        Query,

        /// <summary>Items that can't be reordered.</summary>
        NotPermutable,

        /// <summary>Items overlapping the target.</summary>
        Overlapping,

        /// <summary>Hardware content of a slot.</summary>
        HardwareContent,

        /// <summary>The palette of a source view model.</summary>
        SourceViewModelPalette,

        /// <summary>The visible children of a layout.</summary>
        VisibleChildrenPalette,

        /// <summary>The standard palette of a container.</summary>
        Standard,

        /// <summary>Opened on a front panel.</summary>
        FrontPanel,

        /// <summary>Opened on the root of a diagram.</summary>
        Root,
    }

    /// <summary>
    /// Gives the content of a context palette opened on an element, and where its items are dropped.
    /// </summary>
    public interface IContextPaletteContentProvider
    {
        /// <summary>Gets the items the palette offers.</summary>
        IEnumerable<IPaletteItemViewModel> ContextPaletteElements { get; }

        /// <summary>Gets the kind of the palette.</summary>
        ContextPaletteType PaletteType { get; }

        /// <summary>Gets the provider that takes the dropped items; null when the palette's items are placed as
        /// usual (by dragging them onto the diagram).</summary>
        IContextPaletteContentProvider DropTarget { get; }

        /// <summary>Drops an item of the palette at a position.</summary>
        /// <param name="paletteViewModel">The item chosen.</param>
        /// <param name="position">Where the palette was opened.</param>
        /// <returns>A task whose result says whether the drop was handled.</returns>
        Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position);
    }

    /// <summary>
    /// An edit control that adds items of its own document to the context palettes opened on its elements.
    /// </summary>
    public interface IDocumentContextPaletteProvider
    {
        /// <summary>Gets the document's items for a context palette of the given kinds opened on an element.</summary>
        /// <param name="contextPaletteTypes">The kinds of the palette.</param>
        /// <param name="viewModel">The view model of the element the palette was opened on.</param>
        /// <returns>The items, shown before the content provider's own.</returns>
        IEnumerable<IPaletteItemViewModel> GetDocumentSpecificPaletteItemsForElement(IEnumerable<ContextPaletteType> contextPaletteTypes, IElementViewModel viewModel);
    }
}
