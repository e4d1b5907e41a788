using System;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// X values for a digital plot plus a cached clipped view; xData is never modified after
    /// filling, while clippedData is rebuilt only when the device cache reports a domain change.
    /// </summary>
    internal abstract class DigitalXData
    {
		double[] xData;						// base data -- never clipped
		DigitalDataValue[] clippedData;		// always after X values are clipped first
		double max;
		double min;
		double increment;
		DigitalDeviceCache deviceCache;

        // factory methods
        public static DigitalXData CreateXDataSample(DigitalWaveformPlotElement waveformElement, double start, double increment, int count)
        {
            DigitalXData xData = new DigitalXDataSample(increment, count);
            xData.FillXData(waveformElement, start);
            return xData;
        }

        /// <summary>
        /// Returns a new empty instance each call, with zero increment and no samples, so Min and
        /// Max stay 0.
        /// </summary>
        public static DigitalXData Empty
        {
            get { return new DigitalXDataSample(0.0, 0); }
        }

		protected abstract DigitalDeviceCache CreateDeviceCache();
		
		/// <summary>
		/// CreateDeviceCache is a virtual call made from the base constructor, so overrides must
		/// not rely on derived fields.
		/// </summary>
		protected DigitalXData(double increment, int length)
		{
			this.xData = new double[length];
			this.increment = increment;
			this.max = 0;
			this.min = 0;
			this.deviceCache = this.CreateDeviceCache();
		}

		public DigitalDeviceCache DeviceCache { get { return this.deviceCache; } }

        public double[] GetXData()
        {
            return xData;
        }

        public double Increment { get { return increment; } }
        public double Max { get { return max; } }
        public double Min { get { return min; } }
        
        // bounds
        /// <summary>
        /// MinMax is Edge-aware, so if the Plot is edge, it extends the
        /// Max of the XData an extra increment.
        /// </summary>
        /// <param name="plotElement"></param>
        /// <param name="xData"></param>
        private void MinMaxAware(DigitalWaveformPlotElement plotElement, double[] xData, double increment)
        {
            // Requires at least one element; FillXData guards this with its length check.
            this.min			= xData[0];
            this.max			= xData[xData.Length - 1];

            // An edge-style plot, or any edge-style subsignal, adds one increment so the last
            // sample gets a drawn width; e.g. start 0, increment 1, 10 samples gives Max 10
            // instead of 9.
            if (plotElement.IsEdge)
            {
                this.max			+= increment;
            }
            else
            {
                // scan subsignals
                int subSignals = plotElement.GetNumberDataSignals();
                for (int i = 0; i < subSignals; i++)
                {
                    DigitalSignalPlotElement signalElement = plotElement.SignalPlots[i] as DigitalSignalPlotElement;
                    if (signalElement.IsEdge)
                    {
                        this.max += increment;
                        break;
                    }
                }
            }
        }

        private void FillXData(DigitalWaveformPlotElement plotElement, double start)
        {
            // fill xData up with x values then fill max/min values
            for (int i = 0; i < xData.Length; i++)
            {
                // Values are built by repeated addition, so rounding error accumulates across long
                // arrays.
                xData[i] = start;
                start += this.increment;
            }

            if (xData.Length > 0)
                MinMaxAware(plotElement, xData, this.increment);
        }

        /// <summary>
        /// Binary Searches the double[] for fromXDomain.Start and fromXDomain.End
        /// so that you know how arrays to intialize and how to fill them.
        /// </summary>
        /// <param name="xData"></param>
        /// <param name="fromXDomain"></param>
        /// <param name="start"></param>
        private static int BinarySearchForDomain(double[] xData, Domain fromXDomain, out int start)
        {
            // throw away data not within the global xData.domain that is being fromded
            start = Array.BinarySearch(xData, fromXDomain.Start);
            // A miss returns the complement of the insertion point, which is recovered here.
            if (start < 0)
            {
                start = ~start;
            }
            // Steps back one sample so the point before the visible start is included for drawing
            // into the left edge.
            if (start != 0) start -= 1;

            // first ensure there are at least two points to interpolate between
            // before finding out how many points to interpolate between ... 
            // this guarantees that if we hit two points on an axis exactly, 
            // then we will have enough data to draw an interpolation
            int end = Array.BinarySearch(xData, fromXDomain.End);
            if (end < 0)
            {
                end = ~end;
            }
            // A domain end past the last sample clamps to the last index.
            if (end == xData.Length) end--;

            // Widens a one-point result to two points when possible; e.g. start 0 end 0 becomes
            // 0..1, length 2.
            if (end == start && xData.Length > 1)
            {
                if (start == 0)
                {
                    end = 1;
                }
                else if (start == (xData.Length - 1))
                {
                    --start;
                }
            }

            int length;
            if (end != start)
            {
                length = end - start + 1;
            }
            else
            {
                // A single-sample array (start == end) yields length 0, so nothing is clipped or
                // drawn.
                length = 0;
            }

            return length;
        }

        // getters
        public DigitalDataValue[] GetClippedData(Domain fromXDomain, Domain toXDomain)
        {
            // Clipping is recomputed only on a domain change; otherwise the previous array is
            // returned, and it is shared rather than copied.
            if (this.DeviceCache.IsDirty(fromXDomain, toXDomain))
            {
				int start;
                int length = BinarySearchForDomain(this.xData, fromXDomain, out start);

                this.clippedData = this.GetClippedData(this.xData, toXDomain, start, length);
            }
			
			return this.clippedData;
        }

		protected abstract DigitalDataValue[] GetClippedData(double[] xData, Domain toXDomain, int startSample, int length);

        private class DigitalXDataSample : DigitalXData
        {
            public DigitalXDataSample(double increment, int length)
                : base(increment, length)
            {}

			protected override DigitalDeviceCache CreateDeviceCache()
			{
				return DigitalDeviceCache.CreateSample();
			}
			
			protected override DigitalDataValue[] GetClippedData(double[] xData, Domain toXDomain, int startSample, int length)
			{
                DigitalDataValue[] newClippedData;
                // Samples per device unit; e.g. 1000 samples over a 200-pixel domain gives 5, so
                // about every fifth sample is kept.
                double sampleStep = length / toXDomain.Delta;
                // If more than one data point trust graph with decimation.
				if (sampleStep > 1)
				{
					// Produces one point per rounded domain unit plus a final point, so the last
					// sample is always kept.
					int cCount = (int)MathInternal.Round(toXDomain.Delta);
					newClippedData = new DigitalDataValue[cCount + 1];
					double i = startSample;
					
					int z;
					
					for (int n = 0; n < cCount; n++)
					{
						// Positions are rounded to the nearest sample index, so a step can skip
						// states that change within it.
						z = (int) MathInternal.Round(i);

						newClippedData[n] = new DigitalDataValue(z, xData[z]);
						i += sampleStep;
					}
					// The final entry is always the last sample of the range, even if the stepping
					// did not land on it.
					newClippedData[cCount] = new DigitalDataValue(startSample + length - 1, xData[startSample + length - 1]);
				}
                    // There are not enough samples, do old way.
				else
				{
					// When there are no more samples than device units, every sample in the range
					// is kept.
					newClippedData = new DigitalDataValue[length];
					
					for (int i = 0; i < length; i++)
					{
						newClippedData[i] = new DigitalDataValue(startSample, xData[startSample]);
						startSample++;
					}
				}
				return newClippedData;
			}
        }
    }

}
