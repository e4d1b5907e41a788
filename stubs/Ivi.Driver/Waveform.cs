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

    /// <summary>
    /// A waveform of samples taken <see cref="IntervalPerPoint"/> apart. It carries no scaling, so its scaled values
    /// are its samples.
    /// </summary>
    public class Waveform<T> : IWaveform<T>
        where T : struct
    {
        private T[] _elements;

        public Waveform(PrecisionTimeSpan intervalPerPoint)
            : this(intervalPerPoint, 0)
        {
        }

        public Waveform(PrecisionTimeSpan intervalPerPoint, int numberSamples)
        {
            IntervalPerPoint = intervalPerPoint;
            _elements = new T[numberSamples];
        }

        /// <summary>The time between two samples.</summary>
        public PrecisionTimeSpan IntervalPerPoint { get; }

        /// <summary>Replaces the samples with a copy of <paramref name="data"/>.</summary>
        public void PutElements(T[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException(nameof(data));
            }

            _elements = (T[])data.Clone();
        }

        public T[] GetAllElements()
        {
            return (T[])_elements.Clone();
        }

        public double[] GetScaled(int offset, int count)
        {
            if (offset < 0 || count < 0 || offset + count > _elements.Length)
            {
                throw new System.ArgumentOutOfRangeException(nameof(count));
            }

            var scaled = new double[count];
            for (int i = 0; i < count; i++)
            {
                scaled[i] = System.Convert.ToDouble(_elements[offset + i], System.Globalization.CultureInfo.InvariantCulture);
            }

            return scaled;
        }
    }
}
