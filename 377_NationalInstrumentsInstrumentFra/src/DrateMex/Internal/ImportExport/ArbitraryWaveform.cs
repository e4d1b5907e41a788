/*
 * Immutable record of one arbitrary waveform entry read from driver configuration JSON.
 */
namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.ImportExport
{
    internal record ArbitraryWaveform(
        int Handle,
        string Channel,
        string FileName,
        int ByteOrder,
        int FileType
    );
}
