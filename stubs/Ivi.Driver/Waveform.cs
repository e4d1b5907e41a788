// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the waveform the class interfaces take.
namespace Ivi.Driver
{
    /// <summary>A waveform of raw samples and the scaling that turns them into values.</summary>
    public interface IWaveform<T>
    {
        /// <summary>Every raw sample of the waveform.</summary>
        T[] GetAllElements();

        /// <summary><paramref name="count"/> scaled samples from <paramref name="offset"/> on.</summary>
        double[] GetScaled(int offset, int count);
    }
}
