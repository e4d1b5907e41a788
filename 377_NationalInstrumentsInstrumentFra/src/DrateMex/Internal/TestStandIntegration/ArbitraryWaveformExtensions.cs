/*
 * Converts an import/export ArbitraryWaveform into its TestStand form by copying its handle, file
 * name, byte order and file type into a new TestStandArbitraryWaveform.
 */
using NationalInstruments.InstrumentFramework.DrateMex.Internal.ImportExport;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal.TestStandIntegration
{
    /// <summary>
    ///     Extension method(s) for TestStand conversions.
    /// </summary>
    internal static class ArbitraryWaveformExtensions
    {
        public static TestStandArbitraryWaveform ToTestStand(this ArbitraryWaveform arbitraryWaveform)
        {
            return new TestStandArbitraryWaveform(arbitraryWaveform.Handle, arbitraryWaveform.FileName, arbitraryWaveform.ByteOrder, arbitraryWaveform.FileType);
        }
    }
}
