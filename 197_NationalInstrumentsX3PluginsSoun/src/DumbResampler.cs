/*
 * Downsamples a byte stream by dropping samples: each value read adds the factor to a running sum,
 * and the value is written to the sink only when the sum's integer part changes. Reading stops
 * when the source returns -1.
 */
using System;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    public class DumbResampler : Resampler
    {
         public void Resample(SampleSource source, SampleSink sink, double factor)
        {
            double errorAccumulator = 0;

            if (factor > 1)
            {
                throw new ArgumentException("factor must be <= 1");
            }

            while (true)
            {
                int curr = source();

                if (curr == -1)
                {
                    return;
                }

                double newError = errorAccumulator + factor;

                // With factor 0.5 the sum goes 0.5, 1.0, 1.5, 2.0, so every second sample is
                // written; with factor 1 every sample is written.
                if (((int)newError) != ((int) errorAccumulator))
                {
                    sink((byte)curr);
                }

                errorAccumulator = newError;
            }
        }
    }
}
