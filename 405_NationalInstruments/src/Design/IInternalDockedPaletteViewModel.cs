using System.Collections.Generic;
using NationalInstruments.Core;

// Written new (declared in no part): the palette control view model's own contract with its view and its designer, from
// the members it implements for it (PaletteControlViewModel's explicit implementations).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer's docked palette (the palette control) as its view and designer see it.
    /// </summary>
    internal interface IInternalDockedPaletteViewModel : IPaletteViewModel
    {
        /// <summary>Gets the view of the palette.</summary>
        IInternalDockedPaletteControl InternalDockedPaletteControl { get; }

        /// <summary>Gets or sets the root palette shown first.</summary>
        IPaletteItemViewModel CurrentRootPalette { get; set; }

        /// <summary>Sets the category the view opened.</summary>
        void SetSelectedPalette(IPaletteItemViewModel selectedPalette);

        /// <summary>Gets or sets whether the palette is collapsed.</summary>
        bool IsCollapsed { get; set; }

        /// <summary>Gets the categories navigated through.</summary>
        IReadOnlyList<IPaletteItemViewModel> BreadcrumbList { get; }

        /// <summary>Gets the identifier of the palette.</summary>
        string PaletteBase { get; }

        /// <summary>Gets the items below an item, at any depth.</summary>
        IEnumerable<IPaletteItemViewModel> GetAllChildrenAndSubChildren(IPaletteItemViewModel viewModel);

        /// <summary>Finds the command source of a command of the palette's footers.</summary>
        ICommandSourceEx FindCommandSource(ICommandEx command, bool show);

        /// <summary>Gets the favorites key of an item.</summary>
        string GetFavoritesKey(IPaletteItemViewModel paletteItem);

        /// <summary>Gets the favorites shown.</summary>
        PaletteFavoritesCollection GetFavorites();
    }
}
