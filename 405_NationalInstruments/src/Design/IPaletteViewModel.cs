using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

// Written new (declared in no part): the contract of the docked palette's view model that the palette search finds, and
// the export of the factories of the elements laid over the docked palette (334's palette search button; 335, 334's
// MEF cache, exports it under NationalInstruments.Design.IDockedPaletteOverlayElementFactory with no metadata), from
// their users (PaletteViewModelExtensions, the docked palette and palette control view models, 334's palette search).
namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a designer's docked palette. Its services (the docked palette's or the palette control's
    /// view model) are found through <see cref="IQueryService.QueryService{T}"/>.
    /// </summary>
    public interface IPaletteViewModel : IDockedPaletteViewModel, IQueryService, INotifyPropertyChanged
    {
        /// <summary>Gets or sets whether the palette shows a sub-palette (an open category).</summary>
        bool IsSubPaletteVisible { get; set; }

        /// <summary>Gets whether the palette is hidden (an overlay shows in its place).</summary>
        bool IsPaletteHidden { get; }

        /// <summary>Gets whether the palette's document is locked (nothing can be placed from the palette).</summary>
        bool IsDocumentLocked { get; }
    }

    /// <summary>
    /// Exports a factory of an element laid over the docked palette.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DockedPaletteOverlayElementFactoryAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="DockedPaletteOverlayElementFactoryAttribute"/> class.</summary>
        public DockedPaletteOverlayElementFactoryAttribute()
            : base(typeof(IDockedPaletteOverlayElementFactory))
        {
        }
    }
}
