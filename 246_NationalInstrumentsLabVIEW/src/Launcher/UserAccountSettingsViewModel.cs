/*
 * Supplies the settings page with its selectable market segments and the current selection. The
 * selection starts from the stored preference, and Unspecified (which the list never contains)
 * stands in when no preference exists.
 */
using NationalInstruments.Composition;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Launcher;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.LabVIEW.Launcher
{
    internal class UserAccountSettingsViewModel : ViewModelBase
    {
        public UserAccountSettingsViewModel(ICompositionHost host)
        {
            // Each option gets display info with a null second argument, and the list keeps the
            // helper's weighted order.
            MarketSegments = MarketSegmentOptionHelper.GetUserSelectableValues()
                .Select(x => new MarketSegmentDisplayInfo(x, null))
                .ToList();
            SelectedMarketSegment = MarketSegmentPreference.GetFrom(host)?.MarketSegment
                ?? MarketSegmentOption.Unspecified;
        }

        public IEnumerable<MarketSegmentDisplayInfo> MarketSegments { get; }

        public MarketSegmentOption SelectedMarketSegment { get; set; }
    }
}
