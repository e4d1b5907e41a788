using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Launcher;

namespace NationalInstruments.Restricted.LabVIEW.Launcher
{
    /// <summary>
    /// A market segment as the chooser and the user account preference page list it (written new: declared in no part):
    /// the segment (the preference page's combo box selects by it), its localized name, and the command that selects it
    /// (the chooser's; none on the preference page).
    /// </summary>
    internal sealed class MarketSegmentDisplayInfo
    {
        public MarketSegmentDisplayInfo(MarketSegmentOption marketSegment, ICommandEx selectCommand)
        {
            MarketSegment = marketSegment;
            SelectCommand = selectCommand;
        }

        public MarketSegmentOption MarketSegment { get; }

        public string DisplayName => MarketSegment.ToLocalizedString();

        public ICommandEx SelectCommand { get; }

        public override string ToString() => DisplayName;
    }
}
