using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A palette: the tree of categories and items that a designer offers to drop into a document. Its elements are
    /// found by their unique identifiers.
    /// </summary>
    public class Palette : IQueryService
    {
        // The services attached to the palette (a generator that keeps its items up to date lives as long as the palette).
        private readonly ServiceAggregator _services = new ServiceAggregator();

        /// <summary>Initializes a new instance of the <see cref="Palette"/> class with an empty top category.</summary>
        /// <param name="paletteIdentifier">The identifier of the palette (the documents' palettes are found by it).</param>
        public Palette(string paletteIdentifier)
        {
            PaletteIdentifier = paletteIdentifier;
            TopElement = new PaletteElementRoot(paletteIdentifier) { OwningPalette = this };
            NotificationManager = new PaletteNotificationManager();
        }

        /// <summary>Gets the identity of this palette instance.</summary>
        public Guid Identifier { get; } = Guid.NewGuid();

        /// <summary>Gets the identifier of the palette.</summary>
        public string PaletteIdentifier { get; }

        /// <summary>Gets the key of the palette: its identifier, the keywords that chose its loaders and the envoy of the
        /// document it is for (set by the palette controller that makes it).</summary>
        public PaletteKey Key { get; internal set; }

        /// <summary>Gets the top category, which holds the palette's elements.</summary>
        public PaletteElementRoot TopElement { get; }

        /// <summary>Gets the notification manager that tells the palette's observers of its changes.</summary>
        public PaletteNotificationManager NotificationManager { get; }

        /// <summary>Gets the elements of the palette below its top category, depth first.</summary>
        public IEnumerable<PaletteElement> PaletteElements => TopElement.GetSelfAndDescendants().Skip(1);

        /// <summary>Gets whether an element of a unique identifier is in the palette.</summary>
        public bool PaletteElementExists(string uniqueId)
        {
            return GetPaletteElement(uniqueId) != null;
        }

        /// <summary>Gets the element of a unique identifier anywhere in the palette, or null.</summary>
        public PaletteElement GetPaletteElement(string uniqueId)
        {
            return TopElement.GetSelfAndDescendants().FirstOrDefault(element => element.UniqueId == uniqueId);
        }

        /// <summary>Removes an element from its category.</summary>
        /// <returns>Whether it was in the palette.</returns>
        public bool RemovePaletteElement(PaletteElement element)
        {
            return element?.Palette == this && element.Parent != null && element.Parent.RemoveElement(element, true);
        }

        /// <summary>Removes the element of a unique identifier from its category.</summary>
        /// <returns>Whether it was in the palette.</returns>
        public bool RemovePaletteElement(string uniqueId)
        {
            return RemovePaletteElement(GetPaletteElement(uniqueId));
        }

        /// <summary>
        /// Updates the keywords of the palette's key (341's system palettes follow their envoy's keywords when it moves);
        /// its identifier and envoy stay.
        /// </summary>
        /// <param name="bindingKeywords">The keywords.</param>
        public void UpdateBindingKeywords(IEnumerable<BindingKeyword> bindingKeywords)
        {
            var keywords = (bindingKeywords ?? Enumerable.Empty<BindingKeyword>()).Select(keyword => keyword.ToString()).OrderBy(keyword => keyword, StringComparer.Ordinal);
            Key = new PaletteKey(Key?.BaseName ?? PaletteIdentifier, keywords, Key?.Envoy);
        }

        /// <summary>Attaches a service to the palette; it is kept with the palette and found by <see cref="QueryService{T}"/>.</summary>
        /// <param name="service">The service.</param>
        public void AttachService(object service)
        {
            _services.AttachService(service);
        }

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>() where T : class
        {
            return _services.QueryService<T>();
        }
    }
}
