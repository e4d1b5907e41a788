using System;

namespace NationalInstruments.Design.UI
{
	internal sealed class SampleDataGenerator
	{
		private SampleDataGenerator()
		{
		}

		/// <summary>
		/// Returns a double array calculated using 
		///		y = amplitude * sin(2*PI*t*frequency/samplingRate + phase)
		/// </summary>
		public static double[] GenerateSineWaveSampleData(int numberOfSamples, double amplitude, double frequency, 
			double samplingRate, double phase)
		{
			double[] data = new double[numberOfSamples];
			// The integer step truncates; for example 1000 samples per second over 11 samples
			// gives a step of 100, and t runs from 0 to 1000. Fewer than two samples divides by
			// zero or less.
			int interval = (int)(samplingRate/(numberOfSamples-1));
			int t = 0;
			for (int i = 0; i < numberOfSamples; i++)
			{
				data[i] = amplitude * Math.Sin((2*Math.PI*t*frequency/samplingRate) + phase);
				t += interval;
			}

			return data;
		}
	}
}
