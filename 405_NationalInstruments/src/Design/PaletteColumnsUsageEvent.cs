using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

// Written new (declared in no part): the usage event the palette control view model logs when its number of columns
// changes (a palette too tall for its editor), as the selection tool's usage events are logged.
namespace NationalInstruments.Design
{
    /// <summary>
    /// The usage event of a change of the number of columns of the docked palette: the columns, the icons of its
    /// palettes and the height they had.
    /// </summary>
    internal static class PaletteColumnsUsageEvent
    {
        private const string Key = "NG_PALETTE_COLUMNS";

        private enum Property
        {
            Columns,
            Palettes,
            Icons,
            ContainerHeight
        }

        /// <summary>Logs a change of the number of columns.</summary>
        /// <param name="topLevelPalettes">The palettes shown.</param>
        /// <param name="containerHeight">The height they have.</param>
        /// <param name="numberOfColumns">The new number of columns.</param>
        public static void Log(IEnumerable<IPaletteItemViewModel> topLevelPalettes, double containerHeight, int numberOfColumns)
        {
            var palettes = (topLevelPalettes ?? Enumerable.Empty<IPaletteItemViewModel>()).Where(palette => palette != null).ToList();
            var values = new Dictionary<Property, int>
            {
                { Property.Columns, numberOfColumns },
                { Property.Palettes, palettes.Count },
                { Property.Icons, palettes.Sum(palette => palette.Children?.Count(item => !item.ShowInTopShelf) ?? 0) },
                { Property.ContainerHeight, (int)containerHeight }
            };
            var meta = UsageLogMetadata.CreateMetadata(LogMessageFrequency.TwicePerDay, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(Key, values, meta);
        }
    }
}
