using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part; 206, this assembly's MEF cache, exports NationalInstruments.Core.PaletteController
// with the host, the palette loaders and the palette types as its imports): the palette controller that the designers,
// the context palettes, the modes palette editor and 334's palette search get their palettes from.
namespace NationalInstruments.Core
{
    /// <summary>
    /// Makes the palettes of the documents: a palette of an identifier holds the elements of every palette loader
    /// exported for that identifier (<see cref="ExportPaletteLoaderAttribute"/>) whose binding keywords fit the
    /// keywords the palette is asked for. A palette is made once for an envoy, an identifier and a set of keywords,
    /// and then handed out again.
    /// </summary>
    [Export(typeof(PaletteController))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PaletteController
    {
        private const string PaletteIdentifierKey = "PaletteIdentifier";
        private const string PaletteNameKey = "PaletteName";

        private readonly Dictionary<Tuple<string, string>, Palette> _palettes = new Dictionary<Tuple<string, string>, Palette>();

        // The palettes of a document go with its envoy.
        private readonly ConditionalWeakTable<Envoy, Dictionary<Tuple<string, string>, Palette>> _documentPalettes = new ConditionalWeakTable<Envoy, Dictionary<Tuple<string, string>, Palette>>();

        // The documents' palettes in the order they were made (weakly: a palette goes with its document's envoy).
        private readonly List<WeakReference<Palette>> _createdDocumentPalettes = new List<WeakReference<Palette>>();

        /// <summary>Gets the palettes the controller has made and still holds: those of no document, then the documents'
        /// (390's component palette provider finds the palettes of a component's palette key among them).</summary>
        public IEnumerable<Palette> CreatedPalettes
        {
            get
            {
                _createdDocumentPalettes.RemoveAll(reference => !reference.TryGetTarget(out _));
                var documentPalettes = _createdDocumentPalettes.Select(reference => reference.TryGetTarget(out var palette) ? palette : null).Where(palette => palette != null);
                return _palettes.Values.Concat(documentPalettes).ToList();
            }
        }

        /// <summary>Gets or sets the composition host.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets or sets the palette loaders with their metadata.</summary>
        [ImportMany(typeof(IPaletteLoader))]
        public IEnumerable<Lazy<IPaletteLoader, IDictionary<string, object>>> PaletteLoaders { get; set; } = Enumerable.Empty<Lazy<IPaletteLoader, IDictionary<string, object>>>();

        /// <summary>Gets or sets the palette types with their metadata.</summary>
        [ImportMany(typeof(IPaletteType))]
        public IEnumerable<Lazy<IPaletteType, IDictionary<string, object>>> PaletteTypeExports { get; set; } = Enumerable.Empty<Lazy<IPaletteType, IDictionary<string, object>>>();

        /// <summary>Gets the palette types, each with its metadata read as an <see cref="IPaletteTypeInfo"/>.</summary>
        public IEnumerable<Lazy<IPaletteType, IPaletteTypeInfo>> PaletteTypes
            => PaletteTypeExports.Select(export => new Lazy<IPaletteType, IPaletteTypeInfo>(() => export.Value, new PaletteTypeInfo(export.Metadata))).ToList();

        /// <summary>Gets the metadata of every palette type (<see cref="PaletteTypes"/>).</summary>
        public IEnumerable<IPaletteTypeInfo> PaletteTypeInfos => PaletteTypes.Select(type => type.Metadata).ToList();

        /// <summary>Gets the palettes the user works with: the identifier of each palette type's palette and the
        /// name shown for it.</summary>
        public IDictionary<string, string> UserPalettes
        {
            get
            {
                var palettes = new Dictionary<string, string>();
                foreach (var metadata in PaletteTypeExports.Select(export => export.Metadata))
                {
                    var identifier = MetadataString(metadata, PaletteIdentifierKey);
                    if (identifier != null && !palettes.ContainsKey(identifier))
                    {
                        palettes.Add(identifier, MetadataString(metadata, PaletteNameKey) ?? identifier);
                    }
                }
                return palettes;
            }
        }

        /// <summary>Gets the palette of an identifier that no document's keywords choose the loaders of.</summary>
        /// <param name="paletteIdentifier">The identifier.</param>
        /// <returns>The palette.</returns>
        public Palette GetPalette(string paletteIdentifier)
        {
            return GetPalette(null, paletteIdentifier, null);
        }

        /// <summary>
        /// Gets the palette of an identifier for a document. Without an envoy only the static loaders
        /// (<see cref="IPaletteLoader.IsStatic"/>) fill it, as the others follow a document.
        /// </summary>
        /// <param name="envoyForPalette">The envoy of the document, or null.</param>
        /// <param name="paletteIdentifier">The identifier.</param>
        /// <param name="bindingKeywords">The keywords that choose the loaders; null: the envoy's keywords.</param>
        /// <returns>The palette.</returns>
        public Palette GetPalette(Envoy envoyForPalette, string paletteIdentifier, IEnumerable<BindingKeyword> bindingKeywords)
        {
            var keywords = new HashSet<string>((bindingKeywords ?? envoyForPalette?.FullBindingKeywords ?? Enumerable.Empty<BindingKeyword>()).Select(keyword => keyword.ToString()));
            if (bindingKeywords == null && envoyForPalette != null)
            {
                keywords.UnionWith(envoyForPalette.QueryService<IPaletteBindingKeywordProvider>().SelectMany(provider => provider.BindingKeywords).Select(keyword => keyword.ToString()));
            }
            var key = Tuple.Create(paletteIdentifier, string.Join("|", keywords.OrderBy(keyword => keyword, StringComparer.Ordinal)));
            var palettes = envoyForPalette == null ? _palettes : _documentPalettes.GetOrCreateValue(envoyForPalette);
            Palette palette;
            if (!palettes.TryGetValue(key, out palette))
            {
                palette = new Palette(paletteIdentifier) { Key = new PaletteKey(paletteIdentifier, keywords.OrderBy(keyword => keyword, StringComparer.Ordinal), envoyForPalette) };
                palettes.Add(key, palette);
                if (envoyForPalette != null)
                {
                    _createdDocumentPalettes.Add(new WeakReference<Palette>(palette));
                }
                var loaders = PaletteLoaders
                    .Where(export => MetadataString(export.Metadata, PaletteIdentifierKey) == paletteIdentifier && EnvoyServiceFactories.Binds(export.Metadata, keywords))
                    .Select(export => export.Value)
                    .Where(loader => envoyForPalette != null || loader.IsStatic)
                    .ToList();
                foreach (var loader in loaders)
                {
                    _ = AddElementsAsync(palette, loader.GetPaletteElementsAsync(palette, envoyForPalette));
                }
            }
            return palette;
        }

        private static async Task AddElementsAsync(Palette palette, Task<IEnumerable<PaletteElement>> loading)
        {
            // A loader that has its elements at hand adds them before GetPalette returns.
            var elements = await loading.ConfigureAwait(true);
            palette.TopElement.AddElements(elements ?? Enumerable.Empty<PaletteElement>());
        }

        private static string MetadataString(IDictionary<string, object> metadata, string key)
        {
            return EnvoyServiceFactories.MetadataStrings(metadata, key).FirstOrDefault();
        }
    }

    /// <summary>A palette type's metadata read from its export's metadata dictionary.</summary>
    internal sealed class PaletteTypeInfo : IPaletteTypeInfo
    {
        private readonly IDictionary<string, object> _metadata;

        public PaletteTypeInfo(IDictionary<string, object> metadata)
        {
            _metadata = metadata ?? new Dictionary<string, object>();
        }

        public string PaletteIdentifier => Strings(nameof(PaletteIdentifier)).FirstOrDefault();

        public string PaletteTypeIdentifier => Strings(nameof(PaletteTypeIdentifier)).FirstOrDefault();

        public string PaletteName => Strings(nameof(PaletteName)).FirstOrDefault() ?? PaletteTypeIdentifier;

        public double Weight => _metadata.TryGetValue(nameof(Weight), out var weight) && weight != null ? Convert.ToDouble(weight, System.Globalization.CultureInfo.InvariantCulture) : 0;

        public bool UserCreatable => _metadata.TryGetValue(nameof(UserCreatable), out var creatable) && creatable is bool value && value;

        public IEnumerable<BindingKeyword> RequiredKeywords => Strings(nameof(RequiredKeywords)).Select(keyword => (BindingKeyword)keyword).ToList();

        public IEnumerable<BindingKeyword> BindsToKeywords => Strings(nameof(BindsToKeywords)).Select(keyword => (BindingKeyword)keyword).ToList();

        public IEnumerable<BindingKeyword> ExcludedIfKeywords => Strings(nameof(ExcludedIfKeywords)).Select(keyword => (BindingKeyword)keyword).ToList();

        private IEnumerable<string> Strings(string key) => EnvoyServiceFactories.MetadataStrings(_metadata, key);
    }

    /// <summary>
    /// Decides which elements a palette shows (the host's feature set provides it).
    /// </summary>
    public interface IPaletteFilter
    {
        /// <summary>Gets whether an element is left out of the palettes of an identifier.</summary>
        /// <param name="paletteIdentifier">The palette's identifier.</param>
        /// <param name="paletteElement">The element.</param>
        /// <returns>True when the element is left out.</returns>
        bool FilterPaletteElement(string paletteIdentifier, PaletteElement paletteElement);
    }
}
