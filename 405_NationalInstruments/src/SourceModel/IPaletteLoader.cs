using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the palette loaders that fill the palettes of the palette controller, their
// export and the palette types, from the loaders of this assembly and of later parts (ExportPaletteLoader("Diagram"),
// ResourcePaletteLoader's users) and from the metadata that the MEF caches (206, 130, 255) record for them.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Gives the elements of a palette (<see cref="ExportPaletteLoaderAttribute"/> names the palette). The palette
    /// controller adds the elements to the top category of each palette it makes for that identifier.
    /// </summary>
    public interface IPaletteLoader
    {
        /// <summary>Gets whether the elements are always the same (false: they follow the project or document).</summary>
        bool IsStatic { get; }

        /// <summary>Gets the elements of a palette.</summary>
        /// <param name="palette">The palette being made.</param>
        /// <param name="envoyForPalette">The envoy of the document the palette is made for, or null.</param>
        /// <returns>The elements to add to the palette's top category.</returns>
        Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette);
    }

    /// <summary>
    /// Exports a palette loader for the palettes of an identifier. Its binding keywords (<see cref="BindsToKeywordAttribute"/>,
    /// <see cref="ExcludedIfKeywordAttribute"/>) choose the documents whose palettes it joins.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportPaletteLoaderAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportPaletteLoaderAttribute"/> class.</summary>
        /// <param name="paletteIdentifier">The identifier of the palettes the loader fills.</param>
        public ExportPaletteLoaderAttribute(string paletteIdentifier)
            : base(typeof(IPaletteLoader))
        {
            PaletteIdentifier = paletteIdentifier;
        }

        /// <summary>Gets the identifier of the palettes the loader fills.</summary>
        public string PaletteIdentifier { get; }
    }

    /// <summary>
    /// A kind of palette a user can make palette files of. It is exported with its palette's identifier, its own
    /// identifier and its name (metadata PaletteIdentifier, PaletteTypeIdentifier, PaletteName).
    /// </summary>
    public interface IPaletteType
    {
        /// <summary>Gets the keywords a new palette file of this kind binds to.</summary>
        IEnumerable<BindingKeyword> KeywordsForPaletteCreation { get; }

        /// <summary>Makes the content a new palette file of this kind starts with for the envoy the palette
        /// definition is made for, or null when the type has none for it.</summary>
        /// <param name="paletteDefinition">The palette definition the content is added to.</param>
        /// <returns>The content, or null.</returns>
        Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition);
    }
}
