/*
 * Detects compressed digital waveforms from the array of transition indices stored under an
 * extended property.
 */
namespace NationalInstruments.Conversion.Classic.Heap
{
    public static class DigitalWaveformExtensions
    {
        /// <summary>
        /// IsCompressedDigital determines if DigitalWaveform is actually Compressed data
        /// </summary>
        public static bool IsCompressedDigital(this DigitalWaveform digitalWaveform)
        {
            if (!digitalWaveform.ExtendedProperties.Contains("NI.TransitionsToCompressData"))
            {
                return false;
            }
            // The stored value must be a uint[] or null, or the cast throws.
            var transitionsToCompress = (uint[])digitalWaveform.ExtendedProperties["NI.TransitionsToCompressData"];
            if (transitionsToCompress == null || transitionsToCompress.Length == 0)
            {
                return false;
            }
            var count = (uint)transitionsToCompress.Length;
            // Only the last entry is tested. For [0,1,2] the last entry is 2 and the count minus
            // one is 2, so the result is false. For [0,5] the last entry is 5, which is not 1, so
            // the result is true.
            return transitionsToCompress[count - 1] != count - 1u; // lastindex != count - 1 means Compressed
        }
    }
}
