using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Resources;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel
{
    // Written new (declared in no file; the calculated channels' models name their group through it).
    /// <summary>
    /// The group the calculated channels are listed under in the I/O table.
    /// </summary>
    public static class CalculatedChannelsGroupStyleProvider
    {
        public static GroupPathData GroupPath { get; } = new GroupPathData(LocalizedStrings.AddCalculationGroupTitle);
    }
}
