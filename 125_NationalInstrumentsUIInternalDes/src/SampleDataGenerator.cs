/*
 * Static helpers that fill arrays with made-up data for design-time previews: a sampled sine wave
 * and a two-dimensional ramp of intensity values.
 */
using System;

namespace NationalInstruments.UI.Internal.Design
{
    internal sealed class SampleDataGenerator
    {
        private SampleDataGenerator()
        {
        }

        #region Generate Waveform Sample Data

        public static double[] GenerateSineWaveSampleData(
            int numberOfSamples,
            double amplitude,
            double frequency,
            double samplingRate,
            double phase)
        {
            double[] data = new double[numberOfSamples];            // Data Array of the 1D Sine Wave
            /* Generate the Sine Samples in 1D Buffer                                               **/
            int gain = (int)(samplingRate / (numberOfSamples - 1));
            // The sample index advances by gain, which is samplingRate / (numberOfSamples - 1)
            // truncated to an int. For 11 samples at rate 100, gain is 10, so sample i is
            // amplitude * sin(10 * i * frequency * 2π / 100 + phase).
            int index = 0;
            for (int i = 0; i < numberOfSamples; i++)
            {
                data[i] = amplitude * Math.Sin(index * frequency * 2 * Math.PI / samplingRate + phase);
                index += gain;
            }
            return data;
        }

        public static double[,] GenerateSampleIntensityData(
            int sizeX,
            int sizeY,
            Range range)
        {
            double[,] sampleData = new double[sizeX, sizeY];
            double temp = range.Minimum;
            // Each step is the range's interval divided by twice the array size. An interval of 10
            // with sizeX 5 gives stepX 1, which is added once per cell as a row fills.
            double stepX = (double)range.Interval / (2.0 * sizeX);
            double stepY = (double)range.Interval / (2.0 * sizeY);

            for (int i = 0; i < sizeX; i++)
            {
                for (int j = 0; j < sizeY; j++)
                {
                    temp += stepX;
                    sampleData[i, j] = temp;
                }
                // Each later row restarts from range.Minimum plus i * stepY.
                temp = range.Minimum + i * stepY;
            }
            return sampleData;
        }

        #endregion
    }
}
