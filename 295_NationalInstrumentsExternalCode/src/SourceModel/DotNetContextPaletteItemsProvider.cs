/*
 * Keeps the unique IDs of palette elements created for a .NET type and resolves them against a
 * given palette on request. AddPaletteUniqueId and RemovePaletteUniqueId edit the ID set.
 * GetPaletteElementsAsync looks each ID up in the palette, keeps the elements it finds, sets their
 * context view style to Large16 and returns them as a completed task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.SourceModel
{
    class DotNetContextPaletteItemsProvider : IContextPaletteItemsProvider, IPaletteLoader
    {
        /// <summary>
        /// The set is built on first access through PalettesCreatedForType; a Lazy made with its
        /// default constructor uses the parameterless constructor and creates the value once even
        /// under concurrent access.
        /// </summary>
        private readonly Lazy<ThriftyHashSet<string>> _palettesCreatedForType;

        private ThriftyHashSet<string> PalettesCreatedForType => _palettesCreatedForType.Value;

        public bool IsStatic => false;

        public DotNetContextPaletteItemsProvider()
        {
            _palettesCreatedForType = new Lazy<ThriftyHashSet<string>>();
        }

        internal void AddPaletteUniqueId(string uniqueId)
        {
            PalettesCreatedForType.Add(uniqueId);
        }

        internal void RemovePaletteUniqueId(string uniqueId)
        {
            PalettesCreatedForType.Remove(uniqueId);
        }

        public Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette, Envoy envoyForPalette)
        {
            // The query is materialized once, so the elements styled below are the same elements
            // that IsEmpty checks and the caller receives.
            IEnumerable<PaletteElement> paletteList = PalettesCreatedForType.Select(palette.GetPaletteElement).WhereNotNull().ToList();
            // IDs the palette cannot resolve were already dropped by WhereNotNull, so only
            // elements that exist are restyled and returned.
            foreach (PaletteElement paletteElement in paletteList)
            {
                paletteElement.DefaultPaletteViewStyleForContext = PaletteViewStyle.Large16;
            }

            // An empty result is replaced by Enumerable.Empty rather than the list.
            return paletteList.IsEmpty() ? Task.FromResult(Enumerable.Empty<PaletteElement>()) : Task.FromResult(paletteList);
        }
    }
}
