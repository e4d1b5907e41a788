using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The envoy service of a palette document: once the document's <see cref="PaletteDefinition"/> is loaded, it makes
    /// the palette the definition describes (its converter fills the palette when <see cref="Palette"/> changes).
    /// </summary>
    public class PaletteDefinitionService : EnvoyService, IPaletteService, INotifyPropertyChanged
    {
        private Palette _palette;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the palette definition of the envoy, or null before it is loaded.</summary>
        public PaletteDefinition Definition => AssociatedEnvoy?.ReferenceDefinition as PaletteDefinition;

        /// <inheritdoc />
        public string PaletteIdentifier => Definition?.PaletteBaseName;

        /// <summary>Gets the palette made from the definition, or null before it is loaded.</summary>
        public Palette Palette
        {
            get
            {
                return _palette;
            }

            private set
            {
                if (_palette != value)
                {
                    _palette = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Palette)));
                }
            }
        }

        /// <summary>Gets the metadata the palette is registered with (see <see cref="CreateRegistrationMetadata"/>).</summary>
        public IReadOnlyDictionary<string, object> RegistrationMetadata { get; private set; }

        /// <summary>
        /// Converts a palette definition into a palette of its own, in memory (e.g. to save what the palette holds).
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <param name="forSave">Whether the elements' images are made in the form that is saved.</param>
        /// <returns>The palette.</returns>
        public static async Task<Palette> ConvertToInMemoryFormatAsync(PaletteDefinition definition, bool forSave)
        {
            var service = new PaletteDefinitionService();
            var palette = new Palette(definition.PaletteBaseName);
            var converter = service.CreateConverter();
            converter.Init(definition, palette, service, forSave);
            await converter.ConvertAsync(true);
            return palette;
        }

        /// <summary>Creates the converter that fills the palette from the definition.</summary>
        /// <returns>The converter.</returns>
        internal virtual PaletteDefinitionToPalette CreateConverter() => new PaletteDefinitionToPalette();

        /// <summary>
        /// Creates the metadata the palette is registered with: the documents it joins the palettes of.
        /// </summary>
        /// <param name="bindsToKeywords">The keywords of the documents whose palettes it joins.</param>
        /// <param name="excludedIfKeywords">The keywords of the documents it stays out of.</param>
        /// <param name="requiredKeywords">The keywords a document must have.</param>
        /// <returns>The metadata.</returns>
        protected virtual Dictionary<string, object> CreateRegistrationMetadata(IEnumerable<BindingKeyword> bindsToKeywords, IEnumerable<BindingKeyword> excludedIfKeywords, IEnumerable<BindingKeyword> requiredKeywords)
        {
            return new Dictionary<string, object>
            {
                { "PaletteIdentifier", PaletteIdentifier },
                { "BindsToKeywords", (bindsToKeywords ?? Enumerable.Empty<BindingKeyword>()).Select(k => k.ToString()).ToArray() },
                { "ExcludedIfKeywords", (excludedIfKeywords ?? Enumerable.Empty<BindingKeyword>()).Select(k => k.ToString()).ToArray() },
                { "RequiredKeywords", (requiredKeywords ?? Enumerable.Empty<BindingKeyword>()).Select(k => k.ToString()).ToArray() },
            };
        }

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            var definition = Definition;
            if (definition == null)
            {
                return;
            }
            RegistrationMetadata = CreateRegistrationMetadata(definition.BindingKeywords, null, null);
            var palette = new Palette(definition.PaletteBaseName);
            CreateConverter().Init(definition, palette, this, false);
            // The converter fills the new palette when it hears of it.
            Palette = palette;
        }

        /// <inheritdoc />
        protected override void OnModelClosing(Envoy associatedEnvoy)
        {
            Palette = null;
            base.OnModelClosing(associatedEnvoy);
        }
    }
}
