using WaveFormat = global::NAudio.Wave.WaveFormat;

namespace NationalInstruments.X3.Plugins.SoundEditor.NAudio
{
    /// <summary>
    /// Provides a stream of bytes
    /// </summary>
    public interface IWaveProvider
    {
        /// <summary>
        /// Gets the WaveFormat of this Wave provider.
        /// </summary>
        WaveFormat WaveFormat { get; }
        
        /// <summary>
        /// Fills the byte array with themost recent available buffer 
        /// </summary>
        int Read(byte[] buffer, int offset, int count);
    }
}
