/*
 * Converts market segment values into localized display text, and lists the values a user may
 * pick, in display order. Selectable values are every enum value except Unspecified, sorted by a
 * weight table. Values missing from the table weigh 0.0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.Resources;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Helper class for <see cref="MarketSegmentOption"/> enum.
    /// </summary>
    internal static class MarketSegmentOptionHelper
    {
        internal static string ToLocalizedString(this MarketSegmentOption marketSegmentOption)
        {
            // Builds the resource key from the enum name; Teach gives "MarketSegment_Teach".
            // ResourceManager returns null when no such key exists.
            var key = FormattableString.Invariant($"MarketSegment_{marketSegmentOption}");
            return LocalizedStrings.ResourceManager.GetString(key, LocalizedStrings.Culture);
        }

        /// <summary>
        /// Sorts by ascending weight: Wireless (0.0), Validate, ProductionTest, SmartMachines,
        /// Measure, then Teach (0.5). OrderBy is stable, so values with equal weights keep their
        /// enum order.
        /// </summary>
        internal static IEnumerable<MarketSegmentOption> GetUserSelectableValues()
        {
            return Enum
                .GetValues(typeof(MarketSegmentOption))
                .Cast<MarketSegmentOption>()
                .Where(IsUserSelectable)
                .OrderBy(GetDisplayWeightOfMarketSegment);
        }

        private static bool IsUserSelectable(MarketSegmentOption marketSegmentOption)
        {
            return marketSegmentOption != MarketSegmentOption.Unspecified;
        }

        private static double GetDisplayWeightOfMarketSegment(MarketSegmentOption marketSegmentOption)
        {
            return _marketSegmentDisplayWeights.ContainsKey(marketSegmentOption)
                ? _marketSegmentDisplayWeights[marketSegmentOption]
                : 0.0;
        }

        /// <summary>
        /// A lower weight places a segment earlier in the list.
        /// </summary>
        private static readonly Dictionary<MarketSegmentOption, double> _marketSegmentDisplayWeights = new Dictionary<MarketSegmentOption, double>
        {
            {MarketSegmentOption.Measure, .4 }
            , {MarketSegmentOption.ProductionTest, .2 }
            , {MarketSegmentOption.SmartMachines, .3 }
            , {MarketSegmentOption.Teach, .5 }
            , {MarketSegmentOption.Validate, .1 }
            , {MarketSegmentOption.Wireless, 0.0 }
        };
    }
}
