using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

// Written new from their callers (341's system diagram palette loaders and palette type, 351's and 238's palette types)
// and from what the palette controller reads (IPaletteLoader.IsStatic, the palette type exports' metadata
// PaletteIdentifier, PaletteTypeIdentifier and PaletteName): no part holds them.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A palette loader whose elements are the same for every document: the palette controller also asks it when no
    /// document is given.
    /// </summary>
    public abstract class StaticPaletteLoader : IPaletteLoader
    {
        /// <inheritdoc />
        public bool IsStatic => true;

        /// <summary>Gets the elements of the palette.</summary>
        /// <param name="palette">The palette filled.</param>
        /// <returns>The elements.</returns>
        public abstract Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette);

        /// <inheritdoc />
        Task<IEnumerable<PaletteElement>> IPaletteLoader.GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            return GetPaletteElementsAsync(palette);
        }
    }

    /// <summary>
    /// A palette loader whose elements follow the document the palette is shown for.
    /// </summary>
    public abstract class DynamicPaletteLoader : IPaletteLoader
    {
        /// <inheritdoc />
        public bool IsStatic => false;

        /// <inheritdoc />
        public abstract Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette);
    }

    /// <summary>
    /// A palette loader that puts one category on the top shelf of the palettes of the documents it supports.
    /// </summary>
    public abstract class TopShelfPaletteLoader : DynamicPaletteLoader
    {
        /// <inheritdoc />
        public override Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            var category = envoyForPalette != null && SupportsPaletteItem(envoyForPalette) ? CreateTopShelfPaletteCategory(envoyForPalette) : null;
            return Task.FromResult(category == null ? Enumerable.Empty<PaletteElement>() : new PaletteElement[] { category });
        }

        /// <summary>Gets whether the loader adds its category to the palette of the document.</summary>
        /// <param name="envoyForPalette">The document's envoy.</param>
        /// <returns>Whether the category is added.</returns>
        protected abstract bool SupportsPaletteItem(Envoy envoyForPalette);

        /// <summary>Makes the category for the palette of the document.</summary>
        /// <param name="envoyForPalette">The document's envoy.</param>
        /// <returns>The category, or null for none.</returns>
        protected abstract PaletteElementCategory CreateTopShelfPaletteCategory(Envoy envoyForPalette);
    }

    /// <summary>
    /// A kind of palette a user can make palette files of; it is exported with <see cref="ExportPaletteTypeAttribute"/>.
    /// </summary>
    public abstract class PaletteType : IPaletteType
    {
        /// <inheritdoc />
        public virtual IEnumerable<BindingKeyword> KeywordsForPaletteCreation => Enumerable.Empty<BindingKeyword>();

        /// <summary>
        /// Makes the content a palette file of this type gets for the palette definition (the palette editors add it to
        /// the definition); none by default.
        /// </summary>
        /// <param name="paletteDefinition">The palette definition the content is made for.</param>
        /// <returns>The content, or null when the type has no entries for the definition.</returns>
        public virtual Task<PaletteContent> CreatePaletteContentForEnvoyAsync(PaletteDefinition paletteDefinition)
        {
            return Task.FromResult<PaletteContent>(null);
        }
    }

    /// <summary>
    /// Exports a palette type with its palette's identifier, its own identifier and its name, read from a string table.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportPaletteTypeAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="ExportPaletteTypeAttribute"/> class.</summary>
        /// <param name="paletteIdentifier">The identifier of the palettes of this type.</param>
        /// <param name="paletteTypeIdentifier">The identifier of the palette type.</param>
        /// <param name="resourceType">The string table (a class with a static ResourceManager) the name is read from.</param>
        /// <param name="displayNameResourceKey">The key of the name in the string table.</param>
        public ExportPaletteTypeAttribute(string paletteIdentifier, string paletteTypeIdentifier, Type resourceType, string displayNameResourceKey)
            : this(paletteIdentifier, paletteTypeIdentifier, resourceType, displayNameResourceKey, false, 0.5)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ExportPaletteTypeAttribute"/> class.</summary>
        /// <param name="paletteIdentifier">The identifier of the palettes of this type.</param>
        /// <param name="paletteTypeIdentifier">The identifier of the palette type.</param>
        /// <param name="resourceType">The string table (a class with a static ResourceManager) the name is read from.</param>
        /// <param name="displayNameResourceKey">The key of the name in the string table.</param>
        /// <param name="supportedInModularEditors">Whether the modular palette editors offer the type.</param>
        /// <param name="weight">The weight ordering the palette types.</param>
        public ExportPaletteTypeAttribute(string paletteIdentifier, string paletteTypeIdentifier, Type resourceType, string displayNameResourceKey,
            bool supportedInModularEditors, double weight)
            : base(typeof(IPaletteType))
        {
            PaletteIdentifier = paletteIdentifier;
            PaletteTypeIdentifier = paletteTypeIdentifier;
            var resources = resourceType?.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null) as ResourceManager;
            PaletteName = resources?.GetString(displayNameResourceKey) ?? displayNameResourceKey;
            SupportedInModularEditors = supportedInModularEditors;
            Weight = weight;
        }

        /// <summary>Gets the identifier of the palettes of this type.</summary>
        public string PaletteIdentifier { get; }

        /// <summary>Gets the identifier of the palette type.</summary>
        public string PaletteTypeIdentifier { get; }

        /// <summary>Gets the name shown for the palettes of this type.</summary>
        public string PaletteName { get; }

        /// <summary>Gets whether the modular palette editors offer the type.</summary>
        public bool SupportedInModularEditors { get; }

        /// <summary>Gets the weight ordering the palette types.</summary>
        public double Weight { get; }
    }
}
